namespace Classes
{
    public static class Consts
    {
        public static string CursorAK = @"Resourses\ak.cur";
        public static string CursorButtet = @"Resourses\ak.cur";
        //звук появления страницы
        public static string SoundPS = @"Sounds\ps.wav";
        //звук клика
        public static string SoundClick = @"Sounds\click.wav";
        //картинка "звук включен"
        public static string ImageSoundOn = @"Resourses\Sound_on.jpg";
        //картинка "звук выключен"
        public static string ImageSoundOff = @"Resourses\Sound_off.jpg";
        //стрелка 1 на панели окна игровой приставки
        public static string Strelka_1 = @"Resourses\strelka-right.png";
        //стрелка 2 на панели окна игровой приставки
        public static string Strelka_2 = @"Resourses\strelka-left.png";
        //кнопка свернуть
        public static string Svernut = @"Resourses\svernut.png";
    }
}
