/*
 * Two independent helpers: one picks one of three noun forms for a count from its last two digits,
 * and one redraws an image onto a new bitmap with its alpha scaled by a factor.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;



namespace Classes
{
    public class AdditionalTools
    {
        /// <summary>
        /// Only the last two digits of the absolute value count. 11 to 19 give form5, a last digit
        /// of 2 to 4 gives form2, 1 gives form1, and anything else gives form5. For example, 21
        /// gives form1, 112 gives form5 because 12 is in the teen range, and -3 gives form2.
        /// </summary>
        public string Decline(int num, string form1, string form2, string form5)
        {
            num = Math.Abs(num) % 100;
            var n1 = num % 10;
            if (num > 10 && num < 20) return form5;
            if (n1 > 1 && n1 < 5) return form2;
            if (n1 == 1) return form1;
            return form5;
        }


        public Image SetImgOpacity(Image imgPic, double imgOpac)
        {
            Bitmap bmpPic = new Bitmap(imgPic.Width, imgPic.Height);
            Graphics gfxPic = Graphics.FromImage(bmpPic);
            System.Drawing.Imaging.ImageAttributes iaPic = null;
            try
            {
                System.Drawing.Imaging.ColorMatrix cmxPic = new System.Drawing.Imaging.ColorMatrix();
                // On an otherwise identity matrix, Matrix33 multiplies alpha, so 1 keeps it, 0.5
                // halves it and 0 makes the picture fully transparent.
                cmxPic.Matrix33 = (float)imgOpac;
                iaPic = new System.Drawing.Imaging.ImageAttributes();
                iaPic.SetColorMatrix(cmxPic, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                gfxPic.DrawImage(imgPic, new Rectangle(0, 0, bmpPic.Width, bmpPic.Height), 0, 0, imgPic.Width, imgPic.Height, GraphicsUnit.Pixel, iaPic);
            }
            finally
            {
                if (iaPic != null) iaPic.Dispose();
                gfxPic.Dispose();
            }
            // The bitmap is new and the caller must dispose it.
            return bmpPic;
        }

    }
}
