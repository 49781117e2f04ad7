using System;
using System.Windows.Forms;

namespace Classes
{
    public class GameEvent
    {
        //тип события
        public int TypeEvent;
        //id устройства. 0 - консоль(или админ)
        public int IdDevice;
        //NameGamer - админ, командир или бО... можно ниже указать имя игрока(из списка клиента)
        public string NameGamer;
        //время события
        public DateTime DT_Event;
        //был ли сделан выстрел 0 - нет, 1 - да
        public int Hit;
        //смертельное ли ранение ставим после того как игрока убили 0 - нет, 1 - да
        public int HitToDeath;
        //урон от выстрела(если не было - то 0) <- при этом может быть сообщение замененяющее шаг
        public int Damage;
        //кто сделал выстрел? id устройства или 0, если Сonsole
        public int Killer;
        //сообщение события
        public string Message;
        //cообщение события(удалена часть для Uan, Pan...)
        public string MessageShort;
        //0 - не показывать, 1 - показывать
        public int is_showevent;
        ////id в статистике и он же id устройства = 0 , если админ
        public int id_in_stat;
        //дополнительный термин, когда нужно отправлять номер записи в БД... а у пользователя он может быть другим, 
        //мы его меняем, но после изменения действия, lb нужно отправить изменение...
        public String dop;

        public GameEvent()
        {
            DT_Event = DateTime.Now;
            Message = "Неизвестное событие";
            MessageShort = "Неизвестное событие";
            is_showevent = 0;
            //устанавливаем TypeEvent = -1, так как 0 - это вполне нормальное сообщения в попай клиенте 
            TypeEvent = -1;
        }


        public void AddEvent(int type_in, int IdDevice_in, string NameGamer_in, DateTime DT_Event_in, string Message_in, int is_showevent_in)
        {
            TypeEvent = type_in;
            id_in_stat = IdDevice_in;
            IdDevice = IdDevice_in;
            NameGamer = NameGamer_in;
            DT_Event = DT_Event_in;
            is_showevent = is_showevent_in;
            //если есть "#" то Message состоит из 2х частей, первая часть - для лога игрока,
            //а вторая для лога окна игрового приставки
            if (Message_in.Contains("#"))
            {
                string[] temp = Message_in.Split('#');
                MessageShort = temp[0];
                Message = temp[0] + " " + temp[1];
            }
            else
            {
                Message = Message_in;
                MessageShort = Message_in;
            }
        }

        public void AddEvent(int type_in, int IdDevice_in, string NameGamer_in, DateTime DT_Event_in, string Message_in, int is_showevent_in, string dop_in)
        {
            TypeEvent = type_in;
            id_in_stat = IdDevice_in;
            IdDevice = IdDevice_in;
            NameGamer = NameGamer_in;
            DT_Event = DT_Event_in;
            is_showevent = is_showevent_in;
            //если есть "#" то Message состоит из 2х частей, первая часть - для лога игрока,
            //а вторая для лога окна игрового приставки
            if (Message_in.Contains("#"))
            {
                string[] temp = Message_in.Split('#');
                MessageShort = temp[0];
                Message = temp[0] + " " + temp[1];
            }
            else
            {
                Message = Message_in;
                MessageShort = Message_in;
            }
            dop = dop_in;
        }

        public void AddEvent(int type_in, int IdDevice_in, string NameGamer_in, DateTime DT_Event_in, int Hit_in, int HitToDeath_in, int Damage_in, int Killer_in, string Message_in, int is_showevent_in)
        {
            TypeEvent = type_in;
            IdDevice = IdDevice_in;
            NameGamer = NameGamer_in;
            DT_Event = DT_Event_in;
            Hit = Hit_in;
            HitToDeath = HitToDeath_in;
            Damage = Damage_in;
            Killer = Killer_in;
            is_showevent = is_showevent_in;
            //если есть "#" то Message состоит из 2х частей, первая часть - для лога игрока,
            //а вторая для лога окна игрового приставки
            if (Message_in.Contains("#"))
            {
                string[] temp = Message_in.Split('#');
                MessageShort = temp[0];
                Message = temp[0] + " " + temp[1];
            }
            else
            {
                Message = Message_in;
                MessageShort = Message_in;
            }
        }
        public void AddEvent(int type_in, int IdDevice_in, string NameGamer_in, DateTime DT_Event_in, int Hit_in, int HitToDeath_in, int Damage_in, int Killer_in, string Message_in, int is_showevent_in, string dop_in)
        {
            TypeEvent = type_in;
            IdDevice = IdDevice_in;
            NameGamer = NameGamer_in;
            DT_Event = DT_Event_in;
            Hit = Hit_in;
            HitToDeath = HitToDeath_in;
            Damage = Damage_in;
            Killer = Killer_in;
            is_showevent = is_showevent_in;
            //если есть "#" то Message состоит из 2х частей, первая часть - для лога игрока,
            //а вторая для лога окна игрового приставки
            if (Message_in.Contains("#"))
            {
                string[] temp = Message_in.Split('#');
                MessageShort = temp[0];
                Message = temp[0] + " " + temp[1];
            }
            else
            {
                Message = Message_in;
                MessageShort = Message_in;
            }
            dop = dop_in;
        }
    }
}
