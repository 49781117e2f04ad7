using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoTra
{
    /// <summary>
    /// Выход из окна игры: Yes - в главное меню, OK - выход из программы, остальное - остаться.
    /// </summary>
    public class ExitForm : Form
    {
        private Label label_exitquestion;
        private Button button_mainmenu;
        private Button button_exitprogram;
        private Button button_cancel;
        private Classes.Language LangConf = new Classes.Language();

        public ExitForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label_exitquestion = new Label();
            button_mainmenu = new Button();
            button_exitprogram = new Button();
            button_cancel = new Button();
            SuspendLayout();

            label_exitquestion.Location = new Point(12, 12);
            label_exitquestion.Size = new Size(396, 40);
            label_exitquestion.TextAlign = ContentAlignment.MiddleCenter;
            label_exitquestion.Text = LangConf.GetOr("ExitForm_question", "Выйти из режима игры?");

            button_mainmenu.Location = new Point(12, 64);
            button_mainmenu.Size = new Size(128, 32);
            button_mainmenu.Text = LangConf.GetOr("ExitForm_mainmenu", "В главное меню");
            button_mainmenu.DialogResult = DialogResult.Yes;

            button_exitprogram.Location = new Point(146, 64);
            button_exitprogram.Size = new Size(128, 32);
            button_exitprogram.Text = LangConf.GetOr("ExitForm_exit", "Выход из программы");
            button_exitprogram.DialogResult = DialogResult.OK;

            button_cancel.Location = new Point(280, 64);
            button_cancel.Size = new Size(128, 32);
            button_cancel.Text = LangConf.GetOr("ExitForm_cancel", "Отмена");
            button_cancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(420, 108);
            Controls.Add(label_exitquestion);
            Controls.Add(button_mainmenu);
            Controls.Add(button_exitprogram);
            Controls.Add(button_cancel);
            AcceptButton = button_mainmenu;
            CancelButton = button_cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = LangConf.GetOr("ExitForm_caption", "Выход");
            ResumeLayout(false);
        }
    }
}
