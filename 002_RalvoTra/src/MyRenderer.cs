using System.Drawing;
using System.Windows.Forms;

namespace RalvoTra
{
    /// <summary>
    /// Отрисовка меню игрового окна: меню сохраняют свой тёмно-синий цвет
    /// при наведении и выборе пункта (вместо стандартной подсветки)
    /// </summary>
    public class MyRenderer : ToolStripProfessionalRenderer
    {
        public MyRenderer() : base(new MyColors()) { }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // светлый текст на тёмно-синем и в полосе меню, и в выпадающих списках
            e.TextColor = e.Item.Enabled ? Color.FromArgb(250, 250, 250) : Color.FromArgb(160, 170, 185);
            base.OnRenderItemText(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = Color.FromArgb(250, 250, 250);
            base.OnRenderArrow(e);
        }

        class MyColors : ProfessionalColorTable
        {
            static readonly Color blue = Color.FromArgb(38, 82, 128);
            static readonly Color blueLight = Color.FromArgb(87, 131, 177);
            static readonly Color border = Color.FromArgb(82, 125, 170);

            public override Color MenuItemSelected { get { return blueLight; } }
            public override Color MenuItemSelectedGradientBegin { get { return blueLight; } }
            public override Color MenuItemSelectedGradientEnd { get { return blueLight; } }
            public override Color MenuItemPressedGradientBegin { get { return blue; } }
            public override Color MenuItemPressedGradientMiddle { get { return blue; } }
            public override Color MenuItemPressedGradientEnd { get { return blue; } }
            public override Color MenuItemBorder { get { return border; } }
            public override Color MenuBorder { get { return border; } }
            public override Color ToolStripDropDownBackground { get { return blue; } }
            public override Color ImageMarginGradientBegin { get { return blue; } }
            public override Color ImageMarginGradientMiddle { get { return blue; } }
            public override Color ImageMarginGradientEnd { get { return blue; } }
            public override Color MenuStripGradientBegin { get { return blue; } }
            public override Color MenuStripGradientEnd { get { return blue; } }
            public override Color SeparatorDark { get { return border; } }
            public override Color SeparatorLight { get { return blueLight; } }
            public override Color CheckBackground { get { return blueLight; } }
            public override Color CheckSelectedBackground { get { return blueLight; } }
            public override Color CheckPressedBackground { get { return blueLight; } }
        }
    }
}
