/*
 * Draws the footer of the generated screen image onto the given Graphics: two text lines read from
 * a config file on the left, then a localized caption and a fixed credit line on the right, all in
 * one translucent colour, with any exception sent to the error log.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Classes;


namespace RalvoTra
{
    public partial class GameForm : Form
    {
		private void BottomGen(Graphics graphics, Color[] mascolors, Font font2, Font font4, PrivateFontCollection f, string[] templang)
		{
			try
			{
				// A missing file, or one with fewer than two lines, throws here and goes to the
				// catch block.
				string[] array = File.ReadAllLines(Application.StartupPath + "/conf/clubconf/clubinfo.txt", Encoding.UTF8);
				string text = array[0];
				string text2 = array[1];
				// Alpha 100 of 255 keeps the colour's RGB but makes the text partly see-through.
				Color color = Color.FromArgb(100, (int)mascolors[0].R, (int)mascolors[0].G, (int)mascolors[0].B);
				SizeF sizeF = graphics.MeasureString(text, font2);
				int num = 1036;
				using (Font font5 = new Font(f.Families[0], 14f, FontStyle.Bold, GraphicsUnit.Pixel))
				using (Font font6 = new Font(f.Families[0], 12f, FontStyle.Bold, GraphicsUnit.Pixel))
				using (SolidBrush brush = new SolidBrush(color))
				{
				// The y value is the baseline minus the text height plus 10, so a 20-pixel-high
				// string is drawn at y 743.
				graphics.DrawString(text, font2, brush, 628f, (float)(753 - getHeightStringText(graphics, text, font2) + 10));
				graphics.DrawString(text2, font2, brush, 628f, (float)(779 - getHeightStringText(graphics, text2, font2) + 10));
				// templang must have at least 13 entries, or this throws.
				graphics.DrawString(templang[12], font4, brush, (float)num, (float)(753 - getHeightStringText(graphics, templang[12], font4) + 10));
				graphics.DrawString("DRADELOR Electronics", font2, brush, (float)num, (float)(779 - getHeightStringText(graphics, "DRADELOR Electronics", font2) + 10));
				}
			}
			catch (Exception ex)
			{
				// Only the exception message is logged, and nothing is rethrown.
				ErrorLog errorLog = new ErrorLog();
				errorLog.startpath = Application.StartupPath;
				errorLog.AddError("Ошибка BottomGen", "", ex.Message);
			}
		}
	}
}
