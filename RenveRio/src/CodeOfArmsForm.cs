using System;
using System.Collections;
using System.Windows.Forms;

namespace RenveRio
{
    /// <summary>
    /// Выбор модели оружия (кода) из conf-guns.ini
    /// </summary>
    public class CodeOfArmsForm : Form
    {
        /// <summary>
        /// Выбранный код оружия, -1 - отмена
        /// </summary>
        public int code = -1;

        private ListBox listBoxGuns;
        private Button buttonOk;
        private Button buttonCancel;
        private PictureBox pictureBoxGun;
        private SortedList Guns;

        public CodeOfArmsForm(int current)
        {
            listBoxGuns = new ListBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            pictureBoxGun = new PictureBox();
            listBoxGuns.Location = new System.Drawing.Point(8, 8);
            listBoxGuns.Size = new System.Drawing.Size(260, 300);
            listBoxGuns.SelectedIndexChanged += new EventHandler(listBoxGuns_SelectedIndexChanged);
            listBoxGuns.DoubleClick += new EventHandler(buttonOk_Click);
            pictureBoxGun.Location = new System.Drawing.Point(276, 8);
            pictureBoxGun.Size = new System.Drawing.Size(200, 120);
            pictureBoxGun.SizeMode = PictureBoxSizeMode.Zoom;
            buttonOk.Location = new System.Drawing.Point(276, 250);
            buttonOk.Size = new System.Drawing.Size(95, 27);
            buttonOk.Text = "OK";
            buttonOk.Click += new EventHandler(buttonOk_Click);
            buttonCancel.Location = new System.Drawing.Point(381, 250);
            buttonCancel.Size = new System.Drawing.Size(95, 27);
            buttonCancel.Text = "Отмена";
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            Controls.Add(listBoxGuns);
            Controls.Add(pictureBoxGun);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            ClientSize = new System.Drawing.Size(484, 316);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Text = "Модель оружия";

            Guns = new Classes.FileClass().LoadConfGuns();
            foreach (DictionaryEntry g in Guns)
            {
                Classes.GunConf gun = g.Value as Classes.GunConf;
                listBoxGuns.Items.Add(gun.id + " - " + gun.name);
                if (gun.id == current)
                    listBoxGuns.SelectedIndex = listBoxGuns.Items.Count - 1;
            }
        }

        private void listBoxGuns_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Classes.GunConf gun = Guns.GetByIndex(listBoxGuns.SelectedIndex) as Classes.GunConf;
                pictureBoxGun.ImageLocation = Application.StartupPath + "/img/" + gun.id + ".jpg";
            }
            catch (Exception)
            {
                pictureBoxGun.Image = null;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (listBoxGuns.SelectedIndex < 0)
                return;
            code = (Guns.GetByIndex(listBoxGuns.SelectedIndex) as Classes.GunConf).id;
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            code = -1;
            DialogResult = DialogResult.Cancel;
        }
    }
}
