/*
 * A nested helper stores either any object or a single integer in a file with BinaryFormatter. The
 * reads return null or 0 when the file is missing, and the writes create the file or replace it.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Classes
{
    public class TehPO
    {
        public class WebStId
        {
            public Object GetObject(string path)
            {
                Object res = null;
                if (File.Exists(path))
                {
                    using (FileStream f = File.Open(path, FileMode.Open))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        res = bf.Deserialize(f);
                    }
                }
                return res;
            }
            public void SetObject(string path, Object o)
            {
                using (FileStream f = File.Open(path, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(f, o);
                }
            }

            /// <summary>
            /// Convert.ToInt32 accepts any convertible value that was serialized, so a file written
            /// by SetObject with a long or with a numeric string such as "42" also reads back. A
            /// value that cannot be converted throws.
            /// </summary>
            public Int32 GetId(string path)
            {
                Int32 res = 0;
                if (File.Exists(path))
                {
                    using (FileStream f = File.Open(path, FileMode.Open))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        res = Convert.ToInt32(bf.Deserialize(f));
                    }
                }
                return res;
            }
            public void SetId(string path, Int32 id)
            {
                // FileMode.Create empties an existing file before the new value is written.
                using (FileStream f = File.Open(path, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(f, id);
                }
            }
        }
    }
}
