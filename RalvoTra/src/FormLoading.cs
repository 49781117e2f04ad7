using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoTra
{
    /// <summary>
    /// Заставка загрузки окна игры: полоса panelIn растёт внутри panelOut (её ширину меняет вызывающий).
    /// </summary>
    public class FormLoading : Form
    {
        private Panel panelOut;
        private Label labelLoading;
        public Panel panelIn;

        public FormLoading()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelOut = new Panel();
            this.panelIn = new Panel();
            this.labelLoading = new Label();
            this.panelOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLoading
            // 
            this.labelLoading.ForeColor = Color.White;
            this.labelLoading.Location = new Point(20, 20);
            this.labelLoading.Size = new Size(643, 20);
            this.labelLoading.Text = "...";
            this.labelLoading.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelOut
            // 
            this.panelOut.BackColor = Color.FromArgb(48, 48, 48);
            this.panelOut.Location = new Point(20, 50);
            this.panelOut.Size = new Size(643, 14);
            this.panelOut.Controls.Add(this.panelIn);
            // 
            // panelIn
            // 
            this.panelIn.BackColor = Color.FromArgb(244, 66, 54);
            this.panelIn.Location = new Point(2, 2);
            this.panelIn.Size = new Size(0, 10);
            // 
            // FormLoading
            // 
            this.BackColor = Color.Black;
            this.ClientSize = new Size(683, 84);
            this.Controls.Add(this.labelLoading);
            this.Controls.Add(this.panelOut);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormLoading";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.panelOut.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
