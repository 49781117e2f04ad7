using System.Collections;

namespace Classes
{
    //класс для хранения вункционального состояния команды в игре
    public class GameCommand
    {
        public string name;//название команды 
        public ArrayList Gamers;//игроки команды
        public GameCommand()
        {
            Gamers = new ArrayList();
        }
    }

    //класс для хранения данных о игроке
    public class Gamer
    {
        public string name;//название игрока
        public Gamer()
        {
        }
    }
}
