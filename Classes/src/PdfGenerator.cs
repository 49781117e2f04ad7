/*
 * Builds a PDF with one landscape page per image path set through AddImagesForGenerate, stretches
 * each image to fill an 823×549-point page, and saves the file.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;



namespace Classes
{
    public class PdfGenerator
    {
        public String[] MasImages;
        public PdfGenerator()
        {

        }

        public void AddImagesForGenerate(String[] MasImagesIn)
        {
            MasImages = MasImagesIn;
        }


        /// <summary>
        /// AddImagesForGenerate must be called first; otherwise MasImages is null and the loop
        /// throws.
        /// </summary>
        public void Generate(string pathsave)
        {
            int width = 823;
            int height = 549;

            PdfDocument document = new PdfDocument();
            for (var i = 0; i < MasImages.Length; i++)
            {
                document.Pages.Add(new PdfPage());
                document.Pages[i].Orientation = PdfSharp.PageOrientation.Landscape;
                document.Pages[i].Width = PdfSharp.Drawing.XUnit.FromPoint(width);
                document.Pages[i].Height = PdfSharp.Drawing.XUnit.FromPoint(height);

                XGraphics gfx = XGraphics.FromPdfPage(document.Pages[i]);
                XImage img = XImage.FromFile(MasImages[i]);
                // The image is drawn at the full page size whatever its own proportions, so any
                // image not near 3:2 is distorted.
                gfx.DrawImage(img, 0, 0, width, height);
                gfx.Dispose();
                img.Dispose();
            }
            document.Save(pathsave);
            document.Close();

        }

    }
}
