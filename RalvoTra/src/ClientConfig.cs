using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    /// <summary>
    /// Управление командами: переименование команд и игроков, участие игрока (State) -
    /// изменения вносятся в переданный список команд.
    /// </summary>
    public class ClientConfig : Form
    {
        private ArrayList MassTeams;
        private ListBox listBox_teams;
        private CheckedListBox checkedListBox_players;
        private TextBox textBox_name;
        private Button button_renameteam;
        private Button button_renameplayer;
        private Button button_close;

        public ClientConfig(ArrayList Teams)
        {
            MassTeams = Teams;
            InitializeComponent();
            foreach (TeamInfo team in MassTeams)
                listBox_teams.Items.Add(team.TeamName);
        }

        private void InitializeComponent()
        {
            listBox_teams = new ListBox();
            checkedListBox_players = new CheckedListBox();
            textBox_name = new TextBox();
            button_renameteam = new Button();
            button_renameplayer = new Button();
            button_close = new Button();
            SuspendLayout();
            listBox_teams.Location = new Point(12, 12);
            listBox_teams.Size = new Size(180, 220);
            listBox_teams.SelectedIndexChanged += listBox_teams_SelectedIndexChanged;
            checkedListBox_players.Location = new Point(200, 12);
            checkedListBox_players.Size = new Size(220, 220);
            checkedListBox_players.CheckOnClick = true;
            checkedListBox_players.ItemCheck += checkedListBox_players_ItemCheck;
            checkedListBox_players.SelectedIndexChanged += checkedListBox_players_SelectedIndexChanged;
            textBox_name.Location = new Point(12, 240);
            textBox_name.Size = new Size(408, 22);
            button_renameteam.Location = new Point(12, 270);
            button_renameteam.Size = new Size(130, 28);
            button_renameteam.Text = "Имя команды";
            button_renameteam.Click += button_renameteam_Click;
            button_renameplayer.Location = new Point(150, 270);
            button_renameplayer.Size = new Size(130, 28);
            button_renameplayer.Text = "Имя игрока";
            button_renameplayer.Click += button_renameplayer_Click;
            button_close.Location = new Point(290, 270);
            button_close.Size = new Size(130, 28);
            button_close.Text = "Закрыть";
            button_close.DialogResult = DialogResult.OK;
            ClientSize = new Size(432, 310);
            Controls.Add(listBox_teams);
            Controls.Add(checkedListBox_players);
            Controls.Add(textBox_name);
            Controls.Add(button_renameteam);
            Controls.Add(button_renameplayer);
            Controls.Add(button_close);
            CancelButton = button_close;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Управление командами";
            ResumeLayout(false);
        }

        private TeamInfo CurrTeam()
        {
            if (listBox_teams.SelectedIndex < 0) return null;
            return MassTeams[listBox_teams.SelectedIndex] as TeamInfo;
        }

        private void listBox_teams_SelectedIndexChanged(object sender, EventArgs e)
        {
            TeamInfo team = CurrTeam();
            checkedListBox_players.Items.Clear();
            if (team == null) return;
            textBox_name.Text = team.TeamName;
            foreach (PlayerInfo pl in team.MassPlayers)
                checkedListBox_players.Items.Add(pl.Name, pl.State != 0);
        }

        private void checkedListBox_players_SelectedIndexChanged(object sender, EventArgs e)
        {
            TeamInfo team = CurrTeam();
            if (team == null || checkedListBox_players.SelectedIndex < 0) return;
            textBox_name.Text = (team.MassPlayers[checkedListBox_players.SelectedIndex] as PlayerInfo).Name;
        }

        private void checkedListBox_players_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            TeamInfo team = CurrTeam();
            if (team == null) return;
            (team.MassPlayers[e.Index] as PlayerInfo).State = e.NewValue == CheckState.Checked ? 1 : 0;
        }

        private void button_renameteam_Click(object sender, EventArgs e)
        {
            TeamInfo team = CurrTeam();
            if (team == null || textBox_name.Text.Trim().Length == 0) return;
            team.TeamName = textBox_name.Text.Trim();
            foreach (PlayerInfo pl in team.MassPlayers)
                pl.TeamName = team.TeamName;
            listBox_teams.Items[listBox_teams.SelectedIndex] = team.TeamName;
        }

        private void button_renameplayer_Click(object sender, EventArgs e)
        {
            TeamInfo team = CurrTeam();
            int i = checkedListBox_players.SelectedIndex;
            if (team == null || i < 0 || textBox_name.Text.Trim().Length == 0) return;
            (team.MassPlayers[i] as PlayerInfo).Name = textBox_name.Text.Trim();
            checkedListBox_players.Items[i] = textBox_name.Text.Trim();
        }
    }
}
