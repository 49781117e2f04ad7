using System.Drawing;
using System.Windows.Forms;

namespace RalvoTra
{
    /// <summary>
    /// Отрисовка меню игрового окна (menuStrip_action, menuStrip_setting, menuStrip_cg):
    /// полоса меню и её пункты сохраняют свой тёмно-синий цвет (BackColor полосы)
    /// и светлый текст при наведении и выборе; выпадающие списки рисуются как обычно
    /// </summary>
    public class MyRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is MenuStrip)
            {
                using (SolidBrush b = new SolidBrush(e.ToolStrip.BackColor))
                    e.Graphics.FillRectangle(b, e.AffectedBounds);
                return;
            }
            base.OnRenderToolStripBackground(e);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is MenuStrip)
                return;
            base.OnRenderToolStripBorder(e);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Owner is MenuStrip)
            {
                Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
                using (SolidBrush b = new SolidBrush(e.Item.Owner.BackColor))
                    e.Graphics.FillRectangle(b, r);
                // при наведении и выборе - только тонкая светлая рамка
                if (e.Item.Selected || e.Item.Pressed)
                {
                    using (Pen p = new Pen(e.Item.Owner.ForeColor))
                        e.Graphics.DrawRectangle(p, 0, 0, r.Width - 1, r.Height - 1);
                }
                return;
            }
            base.OnRenderMenuItemBackground(e);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item.Owner is MenuStrip)
                e.TextColor = e.Item.Enabled ? e.Item.Owner.ForeColor : Color.FromArgb(160, 170, 185);
            base.OnRenderItemText(e);
        }
    }
}
