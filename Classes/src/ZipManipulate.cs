/*
 * Packs the contents of in_directory, recursing into subdirectories, into one zip archive at
 * out_file.
 */
using ICSharpCode.SharpZipLib.Zip;



namespace Classes
{
    public class ZipManipulate
    {
        public void ToZip ( string in_directory, string out_file)
        {            
            FastZip z1 = new FastZip();
            z1.CreateZip(out_file, in_directory, true, "");
        }       
    }
}
