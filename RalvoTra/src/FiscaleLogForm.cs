using System;
using System.Drawing;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    /// <summary>
    /// Журнал игр (conf\hl\fl.bin, Classes.FiscaleLog): дата, длительность, события, игроки; итог внизу
    /// </summary>
    public class FiscaleLogForm : Form
    {
        public DataGridView dataGridView_fl;
        public Label label_total;
        Language LangConf = new Language();

        public FiscaleLogForm()
        {
            dataGridView_fl = new DataGridView();
            label_total = new Label();
            SuspendLayout();
            dataGridView_fl.Dock = DockStyle.Fill;
            dataGridView_fl.ReadOnly = true;
            dataGridView_fl.AllowUserToAddRows = false;
            dataGridView_fl.AllowUserToDeleteRows = false;
            dataGridView_fl.RowHeadersVisible = false;
            dataGridView_fl.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView_fl.BackgroundColor = Color.FromArgb(220, 230, 240);
            label_total.Dock = DockStyle.Bottom;
            label_total.Height = 30;
            label_total.TextAlign = ContentAlignment.MiddleLeft;
            label_total.BackColor = Color.FromArgb(38, 82, 128);
            label_total.ForeColor = Color.White;
            Controls.Add(dataGridView_fl);
            Controls.Add(label_total);
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            Text = LangConf.GetOr("FiscaleLogToolStripMenuItem", "Журнал игр");
            ResumeLayout(false);
            LoadFiscaleLog();
        }

        public void LoadFiscaleLog()
        {
            try
            {
                dataGridView_fl.Columns.Clear();
                dataGridView_fl.Columns.Add("date_game", LangConf.GetOr("FiscaleLog1", "Дата игры"));
                dataGridView_fl.Columns.Add("game_duration", LangConf.GetOr("FiscaleLog2", "Время игры, мин"));
                dataGridView_fl.Columns.Add("events", LangConf.GetOr("FiscaleLog3", "Игровых событий"));
                dataGridView_fl.Columns.Add("players", LangConf.GetOr("FiscaleLog4", "Игроков"));
                FiscaleLog fl = new FiscaleLog(Application.StartupPath);
                int minutes = 0, events = 0, players = 0;
                for (int i = 0; i < fl.flm.Count; i++)
                {
                    FiscaleLog.FiscaleLogElement el = fl.flm[i];
                    dataGridView_fl.Rows.Add(el.date_game.ToString("dd.MM.yyyy HH:mm"), el.game_duration, el.total_number_of_game_events, el.total_number_of_players);
                    minutes += el.game_duration;
                    events += el.total_number_of_game_events;
                    players += el.total_number_of_players;
                }
                label_total.Text = LangConf.GetOr("FiscaleLog5", "Всего игр") + ": " + fl.flm.Count + "; "
                    + LangConf.GetOr("FiscaleLog2", "Время игры, мин") + ": " + minutes + "; "
                    + LangConf.GetOr("FiscaleLog3", "Игровых событий") + ": " + events + "; "
                    + LangConf.GetOr("FiscaleLog4", "Игроков") + ": " + players;
            }
            catch (Exception ex)
            {
                ErrorLog errlog = new ErrorLog();
                errlog.startpath = Application.StartupPath;
                errlog.AddError("Ошибка FiscaleLogForm", "", ex.Message);
                LangReplace tr = new LangReplace(LangConf);
                MessageBox.Show(tr.replace("Ошибка C-36"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
