using System;
using System.Windows.Forms;

namespace RenveRio
{
    /// <summary>
    /// Окно переименования доп.устройства: OK оставляет введённое имя, "Сбросить имя" ставит
    /// "=== reset name ===", закрытие окна оставляет имя прежним (остальное делает вызывающий)
    /// </summary>
    public partial class RenameForm : Form
    {
        private string OldName;

        public RenameForm(string currentName)
        {
            InitializeComponent();
            OldName = currentName;
            textBox_name.Text = currentName;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_reset_Click(object sender, EventArgs e)
        {
            textBox_name.Text = "=== reset name ===";
            DialogResult = DialogResult.OK;
            Close();
        }

        private void RenameForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                textBox_name.Text = OldName;
        }
    }
}
