using System;

namespace Classes
{
    //класс для обработки мерцания в любом интерфейсе
    public class Blinking
    {
        public int[] ColorBase;//основной цвет в гистограмме
        public int IndexRow;//номер строки гистограммы в индексе гистограммы
        public int CountPastBlink;//количество исполнов мерцания
        public DateTime addDateTime;//время добавления записи в мерцающий список

        public Blinking()
        {
            ColorBase = new int[3];
            addDateTime = new DateTime();
            addDateTime = DateTime.Now;
        }
    }
}
