using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    /// <summary>
    /// Выбор команд, участвующих в игре (TeamInfo.IsActive), в переданном списке команд.
    /// </summary>
    public class SelectTeams : Form
    {
        private ArrayList MassTeams;
        private CheckedListBox checkedListBox_teams;
        private Button button_ok;
        private Button button_cancel;

        public SelectTeams(ArrayList Teams)
        {
            MassTeams = Teams;
            InitializeComponent();
            foreach (TeamInfo team in MassTeams)
                checkedListBox_teams.Items.Add(team.TeamName, team.IsActive);
        }

        private void InitializeComponent()
        {
            checkedListBox_teams = new CheckedListBox();
            button_ok = new Button();
            button_cancel = new Button();
            SuspendLayout();
            checkedListBox_teams.Location = new Point(12, 12);
            checkedListBox_teams.Size = new Size(260, 200);
            checkedListBox_teams.CheckOnClick = true;
            button_ok.Location = new Point(12, 220);
            button_ok.Size = new Size(125, 28);
            button_ok.Text = "OK";
            button_ok.Click += button_ok_Click;
            button_cancel.Location = new Point(147, 220);
            button_cancel.Size = new Size(125, 28);
            button_cancel.Text = "Отмена";
            button_cancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(284, 260);
            Controls.Add(checkedListBox_teams);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            AcceptButton = button_ok;
            CancelButton = button_cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Команды";
            ResumeLayout(false);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < MassTeams.Count; i++)
                (MassTeams[i] as TeamInfo).IsActive = checkedListBox_teams.GetItemChecked(i);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
