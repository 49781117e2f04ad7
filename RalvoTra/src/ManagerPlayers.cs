/*
 * Keeps an in-memory list of teams (Classes.GameCommand), each holding an ArrayList of
 * Classes.Gamer, loaded from conf\commands.dat under the startup folder and written back whole
 * after every change. The constructor loads the file and fills the team list. Selecting a team
 * shows its players, and the buttons and the shared context menu then add, delete or move entries.
 * Each edit changes MasCommands first, then calls WriteConfPlayers and rebuilds the affected
 * ListView from MasCommands. When LangConf.trueload is 1, labels and messages come from
 * LangConf.LanguageBase; otherwise built-in Russian text is used.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RalvoTra
{
    public class ManagerPlayers : Form
    {
        /// <summary>
        /// The one store of teams read by every handler and serialized by WriteConfPlayers.
        /// Handlers find teams and players by name, not by position.
        /// </summary>
        private ArrayList MasCommands;
        private System.ComponentModel.IContainer components;
        private ListView listViewCommands;
        private ColumnHeader columnCommand;
        private Button button_addCommand;
        private TextBox textBox_AddCommand;
        private ListView listView_Gamers;
        private ColumnHeader columnHeader_Gamer;
        private TextBox textBox_AddGamer;
        private Button button_AddGamer;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem DeleteCommandToolStripMenuItem;
        private ToolStripMenuItem DeleteGamerToolStripMenuItem;
        private ToolStripMenuItem ChangeCommandGamerToolStripMenuItem;
        private ToolStripComboBox toolStripComboBox_changeCommandGamer;
        private Label label_CurrCommand;
        private Label labelExit;
        private Label label_curcoml;
        /// <summary>
        /// Language source: trueload equal to 1 means LanguageBase entries are used instead of the
        /// built-in text.
        /// </summary>
        private Classes.Language LangConf = new Classes.Language();
        public ManagerPlayers()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because passing 0 makes the loader fill
            // listViewCommands and the move combo, which must already exist.
            MasCommands = GetMasCommandsFromFile(0);
        }

        private void ManagerPlayers_Load(object sender, EventArgs e)
        {
          // When trueload is not 1, the designer text set in InitializeComponent stays.
          if(LangConf.trueload==1)
          { 
            button_addCommand.Text = LangConf.LanguageBase["button_addCommand"] as string;
            button_AddGamer.Text = LangConf.LanguageBase["button_AddGamer"] as string;
            columnCommand.Text = LangConf.LanguageBase["columnCommand"] as string;
            columnHeader_Gamer.Text = LangConf.LanguageBase["columnHeader_Gamer"] as string;
            label_curcoml.Text = LangConf.LanguageBase["label_curcoml"] as string;
            DeleteCommandToolStripMenuItem.Text = LangConf.LanguageBase["DeleteCommandToolStripMenuItem"] as string;
            DeleteGamerToolStripMenuItem.Text = LangConf.LanguageBase["DeleteGamerToolStripMenuItem"] as string;
            ChangeCommandGamerToolStripMenuItem.Text = LangConf.LanguageBase["ChangeCommandGamerToolStripMenuItem"] as string;
           }
        }
        private void button_addCommand_Click(object sender, EventArgs e)
        {
            string input = textBox_AddCommand.Text;
            // Empty input is ignored without clearing the box, while all-space input below is
            // cleared.
            if (input == "")
                return;
            if (ProbelDetect(input) == 1)
            {
                textBox_AddCommand.Text = "";
                return;
            }
            // Slots 0 and 1 hold the duplicate-name message and caption; slots 2 and 3 hold the
            // reserved-name message and caption.
            string[] masCommands = new string[4];
            if (LangConf.trueload == 1)
            {
                masCommands[0] = LangConf.LanguageBase["messagesMP1"] as string;
                masCommands[1] = LangConf.LanguageBase["texterror"] as string;
                masCommands[2]=LangConf.LanguageBase["messagesMP2"] as string;
                masCommands[3]=LangConf.LanguageBase["texterror"] as string;
            }
            else
            {
                masCommands[0] = "Такая команда уже существует. Введите другое название!";
                masCommands[1] = "Ошибка";
                masCommands[2] = "Нельзя создавать команды с названиями, которые совпадают с базовыми названиями по умолчанию!";
                masCommands[3]="Ошибка";
            }
            // Exact, case-sensitive match against every existing team, including the no-team
            // bucket's full decorated name.
            for (int i = 0; i < MasCommands.Count; i++)
            {
                Classes.GameCommand Command = MasCommands[i] as Classes.GameCommand;
                if (input == Command.name)
                {
                    MessageBox.Show(masCommands[0], masCommands[1], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBox_AddCommand.Text = "";
                    return;
                }
            }
            // The four built-in team names, in the current language, are reserved and cannot be
            // used for new teams.
            string[] masbaseCommands = new string[4];
            if (LangConf.trueload == 1)
            {
                masbaseCommands[0] = LangConf.LanguageBase["red"] as string;
                masbaseCommands[1] = LangConf.LanguageBase["blue"] as string;
                masbaseCommands[2] = LangConf.LanguageBase["yellow"] as string;
                masbaseCommands[3] = LangConf.LanguageBase["green"] as string;
            }
            else
            {
                masbaseCommands[0] = "Красные";
                masbaseCommands[1] = "Синие";
                masbaseCommands[2] = "Жёлтые";
                masbaseCommands[3] = "Зелёные";
            }
            for (int i = 0; i < 4; i++)
            {
                if (input == masbaseCommands[i])
                {
                    MessageBox.Show(masCommands[2], masCommands[3], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBox_AddCommand.Text = "";
                    return;
                }
            }

            Classes.GameCommand NewCommand = new Classes.GameCommand();
            NewCommand.name = input;
            MasCommands.Add(NewCommand);
            // Saving before rebuilding keeps the file in step with MasCommands. Rebuilding also
            // clears the player list and the move combo, so no team stays selected.
            WriteConfPlayers();
            InitListViewCommands();
            textBox_AddCommand.Text = "";
        }
        /// <summary>
        /// Returns 1 when every character is a space and 0 otherwise: "   " gives 3 spaces for
        /// length 3, so 1, and "a b" gives 1 space for length 3, so 0. An empty string also yields
        /// 1, but both callers reject "" first.
        /// </summary>
        private int ProbelDetect(string input)
        {
            int result = 0;
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] == ' ')
                    result++;
            }
            if (input.Length == result)
                result = 1;
            else
                result = 0;
            return result;
        }

        /// <summary>
        /// Parses lines of the form "!Command!:name" and "Gamer:name", split on ':'. Each Gamer
        /// line joins the most recent team line above it. Lines with any other prefix are skipped.
        /// A type of 0 also refreshes the team list; any other value only loads. The loaded list is
        /// stored in MasCommands and returned.
        /// </summary>
        public ArrayList GetMasCommandsFromFile(int type)
        {
            string[] mas = File.ReadAllLines(Application.StartupPath + "\\conf\\commands.dat", Encoding.GetEncoding(1251));
            // Index of the last team added to result; -1 until the first team line appears.
            int iterator = -1;
            ArrayList result = new ArrayList();
            for (int i = 0; i < mas.Length; i++)
            {
                string[] str = mas[i].Split(new char[] { ':' }, 2);
                if (str[0] == "!Command!")
                {
                    Classes.GameCommand NewCommand = new Classes.GameCommand();
                    // A stored name containing "(no-commands)" is rebuilt as "-" + localized label
                    // + " (no-commands)-". The marker text survives a language change, and the
                    // delete code finds the bucket by that marker.
                    if (str[1].Contains("(no-commands)"))
                    {
                        string no_command_lang = "";
                        if (LangConf.trueload == 1)
                            no_command_lang = LangConf.LanguageBase["no_commands_lang"] as string;
                        else
                            no_command_lang = "без команды";
                        NewCommand.name = "-" + no_command_lang + " (no-commands)-";
                    }
                    else
                        NewCommand.name = str[1];
                    result.Add(NewCommand);
                    iterator++;
                }
                if (str[0] == "Gamer")
                {
                    Classes.Gamer NewGamer = new Classes.Gamer();
                    NewGamer.name = str[1];
                    // A Gamer line before any team line makes the whole load return null, and
                    // MasCommands is left unassigned by this call.
                    if (iterator == -1)
                        return null;
                    (result[iterator] as Classes.GameCommand).Gamers.Add(NewGamer);
                }
            }
            MasCommands = result;
            if (type == 0)
                InitListViewCommands();
            return MasCommands;
        }

        /// <summary>
        /// Clears the player list too, because after a rebuild no team is selected.
        /// </summary>
        private void InitListViewCommands()
        {
            listViewCommands.Items.Clear();
            listView_Gamers.Items.Clear();
            toolStripComboBox_changeCommandGamer.Items.Clear();
            for (int i = 0; i < MasCommands.Count; i++)
            {
                Classes.GameCommand Commands = MasCommands[i] as Classes.GameCommand;
                ListViewItem NewCommands = new ListViewItem(Commands.name);
                // Tag holds the GameCommand object from MasCommands, so selection handlers reach
                // the same instance that gets saved.
                NewCommands.Tag = Commands;
                listViewCommands.Items.Add(NewCommands);
                // The move combo lists team names in the same order as MasCommands; moving a
                // player matches teams by this name.
                toolStripComboBox_changeCommandGamer.Items.Add(Commands.name);
            }
        }

        private void listViewCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting a team empties the player pane and the current-team label.
            if (listViewCommands.SelectedItems.Count == 0)
            {
                listView_Gamers.Items.Clear();
                label_CurrCommand.Text = "";
                return;
            }
            Classes.GameCommand CurrCommand = listViewCommands.SelectedItems[0].Tag as Classes.GameCommand;
            label_CurrCommand.Text = CurrCommand.name;
            // One context menu serves both lists, so a team selection shows only the team-delete
            // item.
            DeleteCommandToolStripMenuItem.Visible = true;
            DeleteGamerToolStripMenuItem.Visible = false;
            ChangeCommandGamerToolStripMenuItem.Visible = false;
            InitListViewGamer(CurrCommand);
        }

        private void button_AddGamer_Click(object sender, EventArgs e)
        {
            string input = textBox_AddGamer.Text;
            if (input == "")
                return;
            if (listViewCommands.SelectedItems.Count == 0)
                return;
            // Players can only be added to the selected team; without a selection the click does
            // nothing and the text is kept.
            Classes.GameCommand CurrCommand = listViewCommands.SelectedItems[0].Tag as Classes.GameCommand;
            Classes.Gamer Gamer = new Classes.Gamer();
            Gamer.name = input;
            if (ProbelDetect(input) == 1)
            {
                textBox_AddGamer.Text = "";
                return;
            }
            string[] masGamer = new string[4];
            if (LangConf.trueload == 1)
            {
                masGamer[0] = LangConf.LanguageBase["messagesMP3"] as string;
                masGamer[1] = LangConf.LanguageBase["texterror"] as string;
            }
            else
            {
                masGamer[0] = "Такой игрок уже существует. Введите другое имя!";
                masGamer[1] = "Ошибка";
            }
            // Player names must be unique across all teams, not just within the selected one.
            for (int i = 0; i < MasCommands.Count; i++)
            {
                Classes.GameCommand CurrCommandSearchGamer = MasCommands[i] as Classes.GameCommand;
                for (int j = 0; j < CurrCommandSearchGamer.Gamers.Count; j++)
                {
                    Classes.Gamer GamerSearch = CurrCommandSearchGamer.Gamers[j] as Classes.Gamer;
                    if (Gamer.name == GamerSearch.name)
                    {
                        MessageBox.Show(masGamer[0], masGamer[1], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        textBox_AddGamer.Text = "";
                        return;
                    }
                }
            }
            // Looks the team up by name in MasCommands. Team names are kept unique by
            // button_addCommand_Click, so this finds the selected team.
            for (int i = 0; i < MasCommands.Count; i++)
            {
                Classes.GameCommand CurrCommand_AddGamer = MasCommands[i] as Classes.GameCommand;
                if (CurrCommand_AddGamer.name == CurrCommand.name)
                {
                    CurrCommand_AddGamer.Gamers.Add(Gamer);
                    InitListViewGamer(CurrCommand_AddGamer);
                    break;
                }
            }
            textBox_AddGamer.Text = "";
            // Saves even though the list was already refreshed above; the order of these two steps
            // does not matter.
            WriteConfPlayers();
        }

        private void InitListViewGamer(Classes.GameCommand CurrComand)
        {
            listView_Gamers.Items.Clear();
            for (int i = 0; i < CurrComand.Gamers.Count; i++)
            {
                Classes.Gamer AddGamer = CurrComand.Gamers[i] as Classes.Gamer;
                ListViewItem NewGamers = new ListViewItem(AddGamer.name);
                NewGamers.Tag = AddGamer;
                listView_Gamers.Items.Add(NewGamers);
            }
        }

        /// <summary>
        /// Two paths. Deleting the no-team bucket drops it together with all its players. Deleting
        /// any other team first copies its players into the bucket, creating the bucket at the end
        /// of the list if none exists.
        /// </summary>
        private void DeleteCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewCommands.SelectedItems.Count == 0)
                return;
            // Slots 0 and 1 are the bucket-delete question and caption. Slots 2 and 3 wrap the
            // team name in the normal delete question, and slot 4 is its caption.
            string[] masDelCommand = new string[5];
            if (LangConf.trueload == 1)
            {
                masDelCommand[0] = LangConf.LanguageBase["messagesMP4"] as string;
                masDelCommand[1] = LangConf.LanguageBase["textwarning"] as string;
                masDelCommand[2]=LangConf.LanguageBase["messagesMP5"] as string;
                masDelCommand[3]=LangConf.LanguageBase["messagesMP6"] as string;
                masDelCommand[4]=LangConf.LanguageBase["textwarning"] as string;
            }
            else
            {
                masDelCommand[0] = "Вы действительно хотите удалить всех игроков, которые не привязаны ни к одной из команд?";
                masDelCommand[1] = "Предупреждение";
                masDelCommand[2]="Вы действительно хотите удалить команду ";
                masDelCommand[3]="? Все игроки этой команды будут перенесены в категорию -без команды-";
                masDelCommand[4]="Предупреждение";
            }
            
            Classes.GameCommand CurrCommand = listViewCommands.SelectedItems[0].Tag as Classes.GameCommand;
            if (CurrCommand.name.Contains("(no-commands)"))
            {
                DialogResult result_quest1 = MessageBox.Show(masDelCommand[0], masDelCommand[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result_quest1 == DialogResult.No)
                    return;
                // Removes the first team whose name carries the marker, which is the selected
                // bucket.
                for (int i = 0; i < MasCommands.Count; i++)
                    if ((MasCommands[i] as Classes.GameCommand).name.Contains("(no-commands)"))
                    {
                        MasCommands.RemoveAt(i);
                        break;
                    }
                WriteConfPlayers();
                InitListViewCommands();
                return;
            }
            DialogResult result = MessageBox.Show(masDelCommand[2] + CurrCommand.name + masDelCommand[3], masDelCommand[4], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;
            int num_com = -1;
            for (int i = 0; i < MasCommands.Count; i++)
                if ((MasCommands[i] as Classes.GameCommand).name.Contains("(no-commands)"))
                {
                    num_com = i;
                    break;
                }
            if (num_com > -1)
            {
                Classes.GameCommand DestCommand = MasCommands[num_com] as Classes.GameCommand;
                // Players are copied as new Gamer objects with the same names; the old team and
                // its objects are then dropped from MasCommands.
                for (int i = 0; i < CurrCommand.Gamers.Count; i++)
                {
                    Classes.Gamer Gamer = new Classes.Gamer();
                    Gamer.name = (CurrCommand.Gamers[i] as Classes.Gamer).name;
                    DestCommand.Gamers.Add(Gamer);
                }
            }
            else
            {
                Classes.GameCommand DestCommand = new Classes.GameCommand();
               
                if (LangConf.trueload == 1)
                {
                    // Uses the same decorated form as the loader, so the marker is found again
                    // after saving and reloading.
                    DestCommand.name = "-" + LangConf.LanguageBase["no_commands_lang"] + " (no-commands)-";
                }
                else
                {
                    DestCommand.name = "-без команды (no-commands)-";
                }
                    for (int i = 0; i < CurrCommand.Gamers.Count; i++)
                    {
                        Classes.Gamer Gamer = new Classes.Gamer();
                        Gamer.name = (CurrCommand.Gamers[i] as Classes.Gamer).name;
                        DestCommand.Gamers.Add(Gamer);
                    }
                MasCommands.Add(DestCommand);
            }
            // Removal happens after the bucket may have been appended, and it searches by name, so
            // the index shift from the append does not matter.
            for (int i = 0; i < MasCommands.Count; i++)
            {
                if ((MasCommands[i] as Classes.GameCommand).name == CurrCommand.name)
                {
                    MasCommands.RemoveAt(i);
                    break;
                }
            }
            WriteConfPlayers();
            InitListViewCommands();
        }

        private void listView_Gamers_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeleteCommandToolStripMenuItem.Visible = false;
            // Player actions need both a player and its team selected, because their handlers read
            // both selections.
            if (listView_Gamers.SelectedItems.Count > 0 && listViewCommands.SelectedItems.Count > 0)
            {
                DeleteGamerToolStripMenuItem.Visible = true;
                ChangeCommandGamerToolStripMenuItem.Visible = true;
                return;
            }
            DeleteGamerToolStripMenuItem.Visible = false;
            ChangeCommandGamerToolStripMenuItem.Visible = false;
        }

        private void DeleteGamerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_Gamers.SelectedItems.Count == 0)
                return;
            if (listViewCommands.SelectedItems.Count == 0)
                return;
            Classes.Gamer Gamer = listView_Gamers.SelectedItems[0].Tag as Classes.Gamer;
            Classes.GameCommand Commands = listViewCommands.SelectedItems[0].Tag as Classes.GameCommand;
            // Set once a player is removed, so the outer team loop stops too.
            int flag = 0;
            for (int i = 0; i < MasCommands.Count; i++)
            {
                Classes.GameCommand Commands_Delete = MasCommands[i] as Classes.GameCommand;
                if (Commands_Delete.name == Commands.name)
                {
                    for (int j = 0; j < Commands_Delete.Gamers.Count; j++)
                    {
                        if ((Commands_Delete.Gamers[j] as Classes.Gamer).name == Gamer.name)
                        {
                            Commands_Delete.Gamers.RemoveAt(j);
                            InitListViewGamer(Commands_Delete);
                            flag = 1;
                            break;
                        }
                    }
                    if (flag == 1)
                        break;
                }
            }
            // Saves even when no matching player was found.
            WriteConfPlayers();
        }

        /// <summary>
        /// Writes one "!Command!:" line per team, followed by its "Gamer:" lines, in the format
        /// GetMasCommandsFromFile reads, using code page 1251 on both sides.
        /// </summary>
        public void WriteConfPlayers()
        {
            try
            {
                // The buffer holds one line per team and player. Any exception in this block,
                // including failing to write the file, is caught and shown to the user, and the
                // file stays as it was.
                int total = 0;
                for (int i = 0; i < MasCommands.Count; i++)
                    total += 1 + (MasCommands[i] as Classes.GameCommand).Gamers.Count;
                string[] allinfo = new string[total];
                int iterator = 0;
                for (int i = 0; i < MasCommands.Count; i++)
                {
                    Classes.GameCommand Commands = MasCommands[i] as Classes.GameCommand;
                    allinfo[iterator] = "!Command!:" + Commands.name;
                    iterator++;
                    for (int j = 0; j < Commands.Gamers.Count; j++)
                    {
                        Classes.Gamer gm = Commands.Gamers[j] as Classes.Gamer;
                        allinfo[iterator] = "Gamer:" + gm.name;
                        iterator++;
                    }
                }
                // Only the filled lines are copied, so the file gets one line per entry instead of
                // 10000.
                string[] allinfocopy = new string[iterator];
                for (int i = 0; i < iterator; i++)
                {
                    allinfocopy[i] = allinfo[i];
                }
                File.WriteAllLines(Application.StartupPath + "\\conf\\commands.dat", allinfocopy, Encoding.GetEncoding(1251));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangConf.trueload == 1 ? LangConf.LanguageBase["texterror"] as string : "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripComboBox_changeCommandGamer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripComboBox_changeCommandGamer.SelectedIndex < 0)
                return;
            if (listView_Gamers.SelectedItems.Count == 0)
                return;
            if (listViewCommands.SelectedItems.Count == 0)
                return;
            Classes.Gamer CurrGamer = listView_Gamers.SelectedItems[0].Tag as Classes.Gamer;
            Classes.GameCommand CurrCommands = listViewCommands.SelectedItems[0].Tag as Classes.GameCommand;
            // The chosen team is read by name from the combo, which InitListViewCommands fills in
            // MasCommands order.
            string NewCommands = toolStripComboBox_changeCommandGamer.Items[toolStripComboBox_changeCommandGamer.SelectedIndex].ToString();
            for (int i = 0; i < MasCommands.Count; i++)
            {
                Classes.GameCommand Commandfornewgamer = MasCommands[i] as Classes.GameCommand;
                if (NewCommands == Commandfornewgamer.name)
                {
                    // The same Gamer object is added to the target before it is removed from the
                    // current team by name. If the target is the current team, the first copy is
                    // removed and the player ends up last in that team.
                    Commandfornewgamer.Gamers.Add(CurrGamer);
                    break;
                }
            }
            for (int i = 0; i < CurrCommands.Gamers.Count; i++)
            {
                Classes.Gamer Gamers = CurrCommands.Gamers[i] as Classes.Gamer;
                if (Gamers.name == CurrGamer.name)
                {
                    CurrCommands.Gamers.RemoveAt(i);
                    break;
                }
            }
            WriteConfPlayers();
            // Only the current team's player list is redrawn; the moved player shows up in the
            // target team when it is selected next.
            InitListViewGamer(CurrCommands);
            toolStripComboBox_changeCommandGamer.SelectedIndex = -1;
        }

        private void labelExit_Click(object sender, EventArgs e)
        {
            // The form has no border (FormBorderStyle.None), so this image label is the only close
            // control in the window.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Both ListViews share contextMenuStrip, and MultiSelect is off, so
        /// handlers read only SelectedItems[0]. Event handlers are wired here, and the Russian
        /// texts set here stay in place when no language file is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagerPlayers));
            this.listViewCommands = new ListView();
            this.columnCommand = new ColumnHeader();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.DeleteCommandToolStripMenuItem = new ToolStripMenuItem();
            this.DeleteGamerToolStripMenuItem = new ToolStripMenuItem();
            this.ChangeCommandGamerToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripComboBox_changeCommandGamer = new ToolStripComboBox();
            this.button_addCommand = new Button();
            this.textBox_AddCommand = new TextBox();
            this.listView_Gamers = new ListView();
            this.columnHeader_Gamer = new ColumnHeader();
            this.textBox_AddGamer = new TextBox();
            this.button_AddGamer = new Button();
            this.label_CurrCommand = new Label();
            this.labelExit = new Label();
            this.label_curcoml = new Label();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewCommands
            // 
            this.listViewCommands.BackColor = System.Drawing.Color.Gainsboro;
            this.listViewCommands.Columns.AddRange(new ColumnHeader[] { this.columnCommand });
            this.listViewCommands.ContextMenuStrip = this.contextMenuStrip;
            this.listViewCommands.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewCommands.FullRowSelect = true;
            this.listViewCommands.Location = new System.Drawing.Point(12, 103);
            this.listViewCommands.MultiSelect = false;
            this.listViewCommands.Name = "listViewCommands";
            this.listViewCommands.Size = new System.Drawing.Size(249, 363);
            this.listViewCommands.TabIndex = 3;
            this.listViewCommands.UseCompatibleStateImageBehavior = false;
            this.listViewCommands.View = View.Details;
            this.listViewCommands.SelectedIndexChanged += new EventHandler(this.listViewCommands_SelectedIndexChanged);
            // 
            // columnCommand
            // 
            this.columnCommand.Text = "Команда";
            this.columnCommand.Width = 240;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.DeleteCommandToolStripMenuItem,
            this.DeleteGamerToolStripMenuItem,
            this.ChangeCommandGamerToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(249, 92);
            // 
            // DeleteCommandToolStripMenuItem
            // 
            this.DeleteCommandToolStripMenuItem.Name = "DeleteCommandToolStripMenuItem";
            this.DeleteCommandToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.DeleteCommandToolStripMenuItem.Text = "Удалить команду";
            this.DeleteCommandToolStripMenuItem.Click += new EventHandler(this.DeleteCommandToolStripMenuItem_Click);
            // 
            // DeleteGamerToolStripMenuItem
            // 
            this.DeleteGamerToolStripMenuItem.Name = "DeleteGamerToolStripMenuItem";
            this.DeleteGamerToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.DeleteGamerToolStripMenuItem.Text = "Удалить игрока";
            this.DeleteGamerToolStripMenuItem.Click += new EventHandler(this.DeleteGamerToolStripMenuItem_Click);
            // 
            // ChangeCommandGamerToolStripMenuItem
            // 
            this.ChangeCommandGamerToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripComboBox_changeCommandGamer });
            this.ChangeCommandGamerToolStripMenuItem.Name = "ChangeCommandGamerToolStripMenuItem";
            this.ChangeCommandGamerToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.ChangeCommandGamerToolStripMenuItem.Text = "Переместить в другую команду";
            // 
            // toolStripComboBox_changeCommandGamer
            // 
            this.toolStripComboBox_changeCommandGamer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox_changeCommandGamer.Name = "toolStripComboBox_changeCommandGamer";
            this.toolStripComboBox_changeCommandGamer.Size = new System.Drawing.Size(121, 21);
            this.toolStripComboBox_changeCommandGamer.SelectedIndexChanged += new EventHandler(this.toolStripComboBox_changeCommandGamer_SelectedIndexChanged);
            // 
            // button_addCommand
            // 
            this.button_addCommand.Location = new System.Drawing.Point(56, 45);
            this.button_addCommand.Name = "button_addCommand";
            this.button_addCommand.Size = new System.Drawing.Size(161, 23);
            this.button_addCommand.TabIndex = 4;
            this.button_addCommand.Text = "Добавить команду";
            this.button_addCommand.UseVisualStyleBackColor = true;
            this.button_addCommand.Click += new EventHandler(this.button_addCommand_Click);
            // 
            // textBox_AddCommand
            // 
            this.textBox_AddCommand.Location = new System.Drawing.Point(12, 19);
            this.textBox_AddCommand.Name = "textBox_AddCommand";
            this.textBox_AddCommand.Size = new System.Drawing.Size(249, 20);
            this.textBox_AddCommand.TabIndex = 5;
            // 
            // listView_Gamers
            // 
            this.listView_Gamers.BackColor = System.Drawing.Color.Gainsboro;
            this.listView_Gamers.Columns.AddRange(new ColumnHeader[] { this.columnHeader_Gamer });
            this.listView_Gamers.ContextMenuStrip = this.contextMenuStrip;
            this.listView_Gamers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listView_Gamers.FullRowSelect = true;
            this.listView_Gamers.Location = new System.Drawing.Point(267, 103);
            this.listView_Gamers.MultiSelect = false;
            this.listView_Gamers.Name = "listView_Gamers";
            this.listView_Gamers.Size = new System.Drawing.Size(249, 363);
            this.listView_Gamers.TabIndex = 6;
            this.listView_Gamers.UseCompatibleStateImageBehavior = false;
            this.listView_Gamers.View = View.Details;
            this.listView_Gamers.SelectedIndexChanged += new EventHandler(this.listView_Gamers_SelectedIndexChanged);
            // 
            // columnHeader_Gamer
            // 
            this.columnHeader_Gamer.Text = "Игрок";
            this.columnHeader_Gamer.Width = 240;
            // 
            // textBox_AddGamer
            // 
            this.textBox_AddGamer.Location = new System.Drawing.Point(267, 19);
            this.textBox_AddGamer.Name = "textBox_AddGamer";
            this.textBox_AddGamer.Size = new System.Drawing.Size(246, 20);
            this.textBox_AddGamer.TabIndex = 8;
            // 
            // button_AddGamer
            // 
            this.button_AddGamer.Location = new System.Drawing.Point(314, 45);
            this.button_AddGamer.Name = "button_AddGamer";
            this.button_AddGamer.Size = new System.Drawing.Size(161, 23);
            this.button_AddGamer.TabIndex = 7;
            this.button_AddGamer.Text = "Добавить игрока";
            this.button_AddGamer.UseVisualStyleBackColor = true;
            this.button_AddGamer.Click += new EventHandler(this.button_AddGamer_Click);
            // 
            // label_CurrCommand
            // 
            this.label_CurrCommand.AutoSize = true;
            this.label_CurrCommand.Location = new System.Drawing.Point(273, 85);
            this.label_CurrCommand.Name = "label_CurrCommand";
            this.label_CurrCommand.Size = new System.Drawing.Size(0, 13);
            this.label_CurrCommand.TabIndex = 9;
            // 
            // labelExit
            // 
            this.labelExit.BackColor = System.Drawing.Color.Transparent;
            this.labelExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelExit.Image = ((System.Drawing.Image)(resources.GetObject("labelExit.Image")));
            this.labelExit.Location = new System.Drawing.Point(508, 1);
            this.labelExit.Name = "labelExit";
            this.labelExit.Size = new System.Drawing.Size(15, 15);
            this.labelExit.TabIndex = 68;
            this.labelExit.Click += new EventHandler(this.labelExit_Click);
            // 
            // label_curcoml
            // 
            this.label_curcoml.AutoSize = true;
            this.label_curcoml.Location = new System.Drawing.Point(264, 72);
            this.label_curcoml.Name = "label_curcoml";
            this.label_curcoml.Size = new System.Drawing.Size(102, 13);
            this.label_curcoml.TabIndex = 69;
            this.label_curcoml.Text = "Текущая команда:";
            // 
            // ManagerPlayers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(525, 469);
            this.Controls.Add(this.label_curcoml);
            this.Controls.Add(this.labelExit);
            this.Controls.Add(this.button_AddGamer);
            this.Controls.Add(this.label_CurrCommand);
            this.Controls.Add(this.textBox_AddGamer);
            this.Controls.Add(this.textBox_AddCommand);
            this.Controls.Add(this.listView_Gamers);
            this.Controls.Add(this.listViewCommands);
            this.Controls.Add(this.button_addCommand);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ManagerPlayers";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Менеджер игроков";
            this.Load += new EventHandler(this.ManagerPlayers_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
