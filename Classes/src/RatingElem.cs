using System;

namespace Classes
{
    //класс для хранения одного элемента рейтинга
    public class RatingElem
    {
        public int Value;//значение по убыванию
        public double ValueD;//значение по убыванию с дабл
        public Object Element;//сам элемента рейтинга

        public RatingElem()
        {
        }
    }
}
