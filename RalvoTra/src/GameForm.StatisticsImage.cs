/*
 * Renders the end-of-game statistics table for all teams and their players into an 800-pixel-wide
 * JPEG and returns it as an in-memory Image. The image height comes from a first pass over teams
 * and players. A second pass with the same visibility test draws one banded row per team, followed
 * by that team's visible players. Optional header, footer, logo and club text files under the
 * conf/clubconf folder decorate the top and bottom. The finished picture is saved as currgame.jpg
 * and read back; on any exception the user sees an error box, the failure is logged and null is
 * returned.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Classes;
namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region Формирование статистики по командам игрокам

        /// <summary>
        /// Builds the statistics picture in three layers drawn top to bottom: header and column
        /// titles, then team and player rows, then the footer. It reads the form's MassTeams,
        /// DamageShow and is_DisplayTheSecondaryWeapon, and overwrites conf/clubconf/currgame.jpg
        /// on every call. Callers must handle a null result, which means drawing or saving failed
        /// and the error was already reported.
        /// </summary>
        private Image GenerateImgStatistics(int is_accuracy)
        {
                // Progress marker advanced before each stage, so the error log records the last
                // stage reached before an exception.
                string errormetka = "#1";
            try
            {

                Image pic;

                // Counts the player rows that will be drawn, so the bitmap height can be fixed
                // before any drawing starts.
                int missplayers = 0;
                for (int t = 0; t < MassTeams.Count; t++)
                {
                    TeamInfo team = MassTeams[t] as TeamInfo;

                    for (int p = 0; p < team.MassPlayers.Count; p++)
                    {
                        PlayerInfo player = team.MassPlayers[p] as PlayerInfo;

                        // A player is shown when the device is marked active in statistics, or
                        // unconditionally when is_DisplayTheSecondaryWeapon is set; the drawing
                        // loop below repeats this exact test.
                        if (player.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                        {
                            missplayers += 1;
                        }
                    }
                }


                int MorePix = 30;
                int width = 800;
                // 270 pixels cover header, title rows and footer, plus one 30-pixel row per team
                // and per shown player; for example 2 teams and 8 shown players give 270 + 10 * 30
                // = 570.
                int height = 270 + (MassTeams.Count + missplayers) * MorePix;
                errormetka = "#2";
                Bitmap bmp = new Bitmap(width, height);
                // Sizes are in pixels, so text metrics match the pixel coordinates used everywhere
                // below, whatever the screen DPI.
                Font Bigfont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Font Smallfont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
                Font Smallfont_player = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                Graphics graph = Graphics.FromImage(bmp);
                graph.Clear(Color.White);
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // координаты колонок
                int[] MassWidthSectors = new int[7];
                // Only the name width is read, as the limit for truncating team and player names;
                // the numeric columns are placed by fixed centre coordinates 90 pixels apart.
                MassWidthSectors[0] = 260;//имя
                MassWidthSectors[1] = 90;//очки
                MassWidthSectors[2] = 90;//фраги
                MassWidthSectors[3] = 90;//Урон ->
                MassWidthSectors[4] = 90;//смерти
                MassWidthSectors[5] = 90;//Урон <-
                MassWidthSectors[6] = 90;//точность


                //координаты объектов
                int h_x = 10, h_y = 20;

                Color color = Color.FromArgb(41, 41, 41);
                //Заголовок

                    errormetka = "#3";
                // The header banner is optional and, when present, is stretched to fill 800 by 70
                // pixels at the very top.
                if (Directory.Exists(Application.StartupPath + "/conf/clubconf/") && File.Exists(Application.StartupPath + "/conf/clubconf/header.jpg"))
                {
                    Image pichead = Image.FromFile(Application.StartupPath + "/conf/clubconf/header.jpg");

                    h_y = 0;
                    h_x = 0;
                    graph.DrawImage(pichead, h_x, h_y, 800, 70);
                    pichead.Dispose();
                }
                errormetka = "#4";
                h_x = 10;
                h_y = 90;
                // The caption text comes from the form's text box and sits below the 70-pixel
                // banner area.
                graph.DrawString(textBox_captionpost.Text, Bigfont, new SolidBrush(color), h_x, h_y);

                h_y = 130;
                // Separator drawn 15 pixels above the column titles, at y = 115.
                Pen p1 = new Pen(Color.Black, 2);
                Point p1_c1 = new Point(5, h_y - 15);
                Point p1_c2 = new Point(790, h_y - 15);
                graph.DrawLine(p1, p1_c1, p1_c2);

                //прорисовка шапки
                errormetka = "#5";
                h_x = 10;
                graph.DrawString("Название команды / игрока", Bigfont, new SolidBrush(color), h_x, h_y);


                h_x = 360;
                // Centres the title on x = 360 by shifting left by half its measured width; a
                // 100-pixel-wide title starts at 310. Every numeric cell below is centred the same
                // way.
                h_x -= ((int)graph.MeasureString("Очки / Фраги", Bigfont).Width / 2);
                graph.DrawString("Очки / Фраги", Bigfont, new SolidBrush(color), h_x, h_y);

                h_x = 450;
                // DamageShow equal to 0 selects the damage-dealt and damage-received columns; any
                // other value shows hits and wounds in the same two positions.
                if (DamageShow == 0)
                {
                    h_x -= ((int)graph.MeasureString("Урон ->", Bigfont).Width / 2);
                    graph.DrawString("Урон ->", Bigfont, new SolidBrush(color), h_x, h_y);
                }
                else
                {
                    h_x -= ((int)graph.MeasureString("Попадания", Bigfont).Width / 2);

                    graph.DrawString("Попадания", Bigfont, new SolidBrush(color), h_x, h_y);
                }
                
                h_x = 540;
                h_x -= ((int)graph.MeasureString("Смерти", Bigfont).Width / 2);
                graph.DrawString("Смерти", Bigfont, new SolidBrush(color), h_x, h_y);


                h_x = 630;
                if (DamageShow == 0)
                {
                    h_x -= ((int)graph.MeasureString("Урон <-", Bigfont).Width / 2); ;
                    graph.DrawString("Урон <-", Bigfont, new SolidBrush(color), h_x, h_y);
                }
                else
                {
                    h_x -= ((int)graph.MeasureString("Ранения", Bigfont).Width / 2);
                    graph.DrawString("Ранения", Bigfont, new SolidBrush(color), h_x, h_y);
                }

                h_x = 720;
                h_x -= ((int)graph.MeasureString("Точность", Bigfont).Width / 2);
                graph.DrawString("Точность", Bigfont, new SolidBrush(color), h_x, h_y);

                //прорисовка команд и игроков
                    errormetka = "#6";
                // Team and player rows start at y = 170, leaving room for the header, caption and
                // column titles.
                h_y = 170;
                for (int t = 0; t < MassTeams.Count; t++)
                {
                    TeamInfo team = MassTeams[t] as TeamInfo;

                    //обрезание под нужный размер имени команды
                    string regname = team.TeamName;

                    // The truncation loop runs at most once per original character and stops as
                    // soon as the name fits inside the 260-pixel name column.
                    int StartSymbol = regname.Length;//число символов в начале
                    for (int s = 0; s < StartSymbol; s++)
                    {
                        if ((int)graph.MeasureString(regname,Bigfont).Width < MassWidthSectors[0])
                        {
                            break;
                        }
                        // Each pass keeps three fewer characters than the original length minus
                        // the pass index, then appends an ellipsis; a 20-character name becomes 17
                        // characters plus dots, then 16 plus dots, until it fits.
                        regname = regname.Substring(0, StartSymbol - 3 - s) + "...";
                    }


                    //добавление плашки под команды
                                    errormetka = "#7";
                    // Team ids 0 to 3 each get their own pale background tint, and any other id
                    // gets light grey.
                    switch (team.Id_team)
                    {
                        case 0 :
                            // A 30-pixel-thick pen centred at h_y + 10 fills the band from h_y - 5
                            // to h_y + 25, exactly between the team's top and bottom rules.
                            p1 = new Pen(Color.FromArgb(248, 231, 231), MorePix);
                            p1_c1 = new Point(5, h_y - 5 + MorePix / 2);
                            p1_c2 = new Point(790, h_y - 5 + MorePix / 2);
                            graph.DrawLine(p1, p1_c1, p1_c2);
                            break;
                        case 1:
                            p1 = new Pen(Color.FromArgb(231, 241,248 ), MorePix);
                            p1_c1 = new Point(5, h_y - 5 + MorePix / 2);
                            p1_c2 = new Point(790, h_y - 5 + MorePix / 2);
                            graph.DrawLine(p1, p1_c1, p1_c2);
                            break;
                        case 2:
                            p1 = new Pen(Color.FromArgb(248, 247,231), MorePix);
                            p1_c1 = new Point(5, h_y - 5 + MorePix/2);
                            p1_c2 = new Point(790, h_y - 5 + MorePix / 2);
                            graph.DrawLine(p1, p1_c1, p1_c2);
                            break;
                        case 3:
                            p1 = new Pen(Color.FromArgb(232, 248, 231), MorePix);
                            p1_c1 = new Point(5, h_y - 5 + MorePix / 2);
                            p1_c2 = new Point(790, h_y - 5 + MorePix / 2);
                            graph.DrawLine(p1, p1_c1, p1_c2);
                            break;
                        default:
                            p1 = new Pen(Color.FromArgb(244,244,244), MorePix);
                            p1_c1 = new Point(5, h_y - 5 + MorePix / 2);
                            p1_c2 = new Point(790, h_y - 5 + MorePix / 2);
                            graph.DrawLine(p1, p1_c1, p1_c2);
                            break;
                    }

                    //линии сверху и снизу команды
                                    errormetka = "#8";
                    // The top rule is drawn after the band so that the band does not paint over
                    // it.
                    p1 = new Pen(Color.FromArgb(40, 40 ,40), 2);
                    p1_c1 = new Point(5, h_y - 5);
                    p1_c2 = new Point(790, h_y - 5);
                    graph.DrawLine(p1, p1_c1, p1_c2);
                  


                 
                    h_x = 10;
                    graph.DrawString(regname, Bigfont, new SolidBrush(color), h_x, h_y);


                    h_x = 360;
                    // The team's Frags value is the single number shown under the combined points
                    // and frags title.
                    h_x -= ((int)graph.MeasureString(team.Frags.ToString(), Bigfont).Width / 2);
                    graph.DrawString(team.Frags.ToString(), Bigfont, new SolidBrush(color), h_x, h_y);

                    h_x = 450;
                    if (DamageShow == 0)
                    {
                        h_x -= ((int)graph.MeasureString(team.DamageDone.ToString(), Bigfont).Width / 2);
                        graph.DrawString(team.DamageDone.ToString(), Bigfont, new SolidBrush(color), h_x, h_y);
                    }
                    else
                    {
                        h_x -= ((int)graph.MeasureString(team.Hit.ToString(), Bigfont).Width / 2);

                        graph.DrawString(team.Hit.ToString(), Bigfont, new SolidBrush(color), h_x, h_y);
                    }
                

                    h_x = 540;
                    h_x -= ((int)graph.MeasureString(team.Deaths.ToString(), Bigfont).Width / 2);
                    graph.DrawString(team.Deaths.ToString(), Bigfont, new SolidBrush(color), h_x, h_y);


                    h_x = 630;
                    if (DamageShow == 0)
                    {
                        h_x -= ((int)graph.MeasureString(team.ReceivedDamage.ToString(), Bigfont).Width / 2); ;
                        graph.DrawString(team.ReceivedDamage.ToString(), Bigfont, new SolidBrush(color), h_x, h_y);
                    }
                    else
                    {
                        h_x -= ((int)graph.MeasureString(team.Injured.ToString(), Bigfont).Width / 2);
                        graph.DrawString(team.Injured.ToString(), Bigfont, new SolidBrush(color), h_x, h_y);
                    }

                    h_x = 720;
                    h_x -= ((int)graph.MeasureString(team.Accuracy.ToString(), Bigfont).Width / 2);
                    graph.DrawString(team.Accuracy.ToString(), Bigfont, new SolidBrush(color), h_x, h_y);
                                    errormetka = "#9";
                     // Bottom rule of the team band, at h_y + 25, matching the lower edge of the
                     // fill.
                     p1 = new Pen(Color.FromArgb(40, 40, 40), 2);
                    p1_c1 = new Point(5, h_y + MorePix - 5);
                    p1_c2 = new Point(790, h_y + MorePix - 5);
                    graph.DrawLine(p1, p1_c1, p1_c2);



                    // Moves down one 30-pixel row so the team's players are listed directly
                    // beneath it.
                    h_y = h_y + MorePix;

                                    errormetka = "#10";
                    //прорисовка игроков
                    for (int p = 0; p < team.MassPlayers.Count; p++)
                    {
                        PlayerInfo player = team.MassPlayers[p] as PlayerInfo;

                        // Must stay identical to the counting test at the top, or the drawn rows
                        // would no longer match the precomputed height and could overrun the
                        // footer area.
                        if (player.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                        {

                            //обрезание под нужный размер имени игрока
                            string regnameP = player.Name;
                            int StartSymbolP = regnameP.Length;//число символов в начале
                            for (int s = 0; s < StartSymbolP; s++)
                            {
                                // Player names are measured in the bold small font because that is
                                // the font they are drawn in.
                                if ((int)graph.MeasureString(regnameP, Smallfont).Width < MassWidthSectors[0])
                                {
                                    break;
                                }
                                regnameP = regnameP.Substring(0, StartSymbolP - 3 - s) + "...";
                            }




                                            errormetka = "#11";
                            h_x = 10;
                            graph.DrawString(regnameP, Smallfont, new SolidBrush(color), h_x, h_y);


                            h_x = 360;
                            // Player figures use the regular small font, which sets them apart
                            // from the bold team totals above them.
                            h_x -= ((int)graph.MeasureString(player.Frags.ToString(), Smallfont_player).Width / 2);
                            graph.DrawString(player.Frags.ToString(), Smallfont_player, new SolidBrush(color), h_x, h_y);

                            h_x = 450;
                            if (DamageShow == 0)
                            {
                                h_x -= ((int)graph.MeasureString(player.DamageDone.ToString(), Smallfont_player).Width / 2);
                                graph.DrawString(player.DamageDone.ToString(), Smallfont_player, new SolidBrush(color), h_x, h_y);
                            }
                            else
                            {
                                h_x -= ((int)graph.MeasureString(player.Hit.ToString(), Smallfont_player).Width / 2);

                                graph.DrawString(player.Hit.ToString(), Smallfont_player, new SolidBrush(color), h_x, h_y);
                            }


                            h_x = 540;
                            h_x -= ((int)graph.MeasureString(player.Deaths.ToString(), Smallfont_player).Width / 2);
                            graph.DrawString(player.Deaths.ToString(), Smallfont_player, new SolidBrush(color), h_x, h_y);


                            h_x = 630;
                            if (DamageShow == 0)
                            {
                                h_x -= ((int)graph.MeasureString(player.ReceivedDamage.ToString(), Smallfont_player).Width / 2); ;
                                graph.DrawString(player.ReceivedDamage.ToString(), Smallfont_player, new SolidBrush(color), h_x, h_y);
                            }
                            else
                            {
                                h_x -= ((int)graph.MeasureString(player.Injured.ToString(), Smallfont_player).Width / 2);
                                graph.DrawString(player.Injured.ToString(), Smallfont_player, new SolidBrush(color), h_x, h_y);
                            }

                            h_x = 720;
                            h_x -= ((int)graph.MeasureString(player.Accuracy.ToString(), Smallfont_player).Width / 2);
                            graph.DrawString(player.Accuracy.ToString(), Smallfont_player, new SolidBrush(color), h_x, h_y);

                                            errormetka = "#12";
                            // A thin grey rule separates player rows, lighter than the dark
                            // 2-pixel rules around teams.
                            p1 = new Pen(Color.Gray, 1);
                            p1_c1 = new Point(5, h_y + MorePix - 5);
                            p1_c2 = new Point(790, h_y + MorePix - 5);
                            graph.DrawLine(p1, p1_c1, p1_c2);



                            h_y = h_y + MorePix;
                        }
                    }
                }






                //подвал
                                errormetka = "#13";
                // The footer takes the last 70 pixels, so its position follows from the height
                // computed at the start.
                h_y = height - 70;

                if (Directory.Exists(Application.StartupPath + "/conf/clubconf/") && File.Exists(Application.StartupPath + "/conf/clubconf/footer.jpg"))
                {
                    Image picfoot = Image.FromFile(Application.StartupPath + "/conf/clubconf/footer.jpg");

                    h_x = 0;
                    graph.DrawImage(picfoot, h_x, h_y, 800, 70);
                    picfoot.Dispose();
                }


                //текст в подвале
                                errormetka = "#14";
                h_y = h_y + 3;

                // Empty defaults leave the three club text lines blank when the folder or file is
                // absent.
                string[] info = new string[3];
                info[0] = "";
                info[1] = "";
                info[2] = "";

                if (Directory.Exists(Application.StartupPath + "/conf/clubconf/"))
                {
                    if (File.Exists(Application.StartupPath + "/conf/clubconf/clublogo.jpg"))
                    {
                        Image piclogo = Image.FromFile(Application.StartupPath + "/conf/clubconf/clublogo.jpg");

                        h_x = 18;
                        graph.DrawImage(piclogo, h_x, h_y, 67, 67);
                        piclogo.Dispose();
                    }

                    if (File.Exists(Application.StartupPath + "/conf/clubconf/clubinfo.txt"))
                    {
                        string[] clubinfo = File.ReadAllLines(Application.StartupPath + "/conf/clubconf/clubinfo.txt");
                        // The club text is used only when the file has exactly three lines; any
                        // other line count leaves all three lines blank.
                        if (clubinfo.Length == 3)
                        {
                            info[0] = clubinfo[0];
                            info[1] = clubinfo[1];
                            info[2] = clubinfo[2];
                        }
                    }
                }

                // Each club line is cut to its first 35 characters plus an ellipsis, so it stays
                // inside the left part of the footer.
                if (info[0].Length > 35)
                {
                    info[0] = info[0].Substring(0, 35) + "...";
                }
                if (info[1].Length > 35)
                {
                    info[1] = info[1].Substring(0, 35) + "...";
                }
                if (info[2].Length > 35)
                {
                    info[2] = info[2].Substring(0, 35) + "...";
                }

                                errormetka = "#15";
                Color colorfooter = new Color();
                colorfooter = Color.FromArgb(13, 57, 84);


                // The three club lines start 8 pixels into the footer, at x = 100 to the right of
                // the 67-pixel logo, and are 20 pixels apart.
                h_y = height - 70 + 3 + 5;
                h_x = 100;
                graph.DrawString(info[0], Smallfont, new SolidBrush(colorfooter), h_x, h_y);

                h_y = h_y + 20;
                h_x = 100;
                graph.DrawString(info[1], Smallfont, new SolidBrush(colorfooter), h_x, h_y);

                h_y = h_y + 20;
                h_x = 100;
                graph.DrawString(info[2], Smallfont, new SolidBrush(colorfooter), h_x, h_y);








                // Fixed two-line text on the right side of the footer, drawn whether or not any
                // club files exist.
                h_y = height - 70 + 3 + 5 + 10;
                h_x = 500;
                graph.DrawString("Производитель лазертаг оборудования", Smallfont, new SolidBrush(colorfooter), h_x, h_y);
               
                h_y = h_y + 25;
                h_x = 570;
                graph.DrawString("equipment-vendor.example", Smallfont, new SolidBrush(colorfooter), h_x, h_y);

                errormetka = "#16";
                // Flushes pending drawing operations to the bitmap before it is encoded.
                graph.Flush();
                System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                // Quality 100 is the top value of the JPEG quality parameter, which ranges from 0
                // to 100.
                System.Drawing.Imaging.EncoderParameter myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 100L);
                myEncoderParameters.Param[0] = myEncoderParameter;
                errormetka = "#17";
                // The folder may not exist when no club files were supplied, so it is created
                // before the save.
                if (!Directory.Exists(Application.StartupPath + "/conf/clubconf/"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "/conf/clubconf/");
                }

                string curpath = "/conf/clubconf/currgame.jpg";

                System.Drawing.Imaging.ImageCodecInfo jpgEncoder = GetEncoder(System.Drawing.Imaging.ImageFormat.Jpeg);
                // GetEncoder supplies the JPEG codec that Save uses together with the quality
                // parameter.
                bmp.Save(Application.StartupPath + "/conf/clubconf/currgame.jpg", jpgEncoder, myEncoderParameters);
                // The saved file is read back, so the returned picture is the encoded JPEG rather
                // than the raw bitmap.
                Image bmp2 = Image.FromFile(Application.StartupPath + curpath);
                graph.Dispose();



                Application.DoEvents();
                // The caller receives a clone, and disposing the loaded image releases the file
                // that Image.FromFile keeps open, so the next call can overwrite currgame.jpg.
                pic = (Image)bmp2.Clone();
                bmp2.Dispose();
                bmp.Dispose();

                        errormetka = "#18";
                return pic;

            }
            catch (Exception ex)
            {
               // Shows a localised error message to the user, then writes the exception message
               // and the stage marker to the error log under the application start path.
               LangReplace lng = new  LangReplace(LangConf);
               MessageBox.Show(lng.replace("Ошибка C-58"), lng.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Classes.ErrorLog errlog = new Classes.ErrorLog();
                errlog.startpath = Application.StartupPath;
                errlog.AddError("Ошибка GenerateImgStatistics", "-1", ex.Message + "; ET: " + errormetka);

                // Null is the only failure signal; the error has already been shown and logged
                // here.
                return null;
            }
        }
                            /// <summary>
                            /// Returns the rendered height of the text in the given font, rounded
                            /// to a whole pixel count by Convert.ToInt32.
                            /// </summary>
                            int getHeightStringText(Graphics graphics, string text, Font font)
        {
            return Convert.ToInt32(graphics.MeasureString(text, font).Height);
        }
        # endregion
    }

}
