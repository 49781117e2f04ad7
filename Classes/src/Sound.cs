/*
 * Plays Sounds\click.wav, resolved against the current directory, and blocks the caller until it
 * finishes.
 */
using System.Windows.Forms;
using System.Media;

namespace Classes
{
    public static class Sound
    {
        //проигрывание звука нажатия на кнопку
        public static void PlayClick()
        {
            SoundPlayer spClick = new SoundPlayer(@"Sounds\click.wav");

            spClick.PlaySync();
        }
    }
}
