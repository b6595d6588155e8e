// Stand-in for Bornander.IconMenu, an outside UI control: a small working replacement. Icons sit in slots of
// SlotWidth x SlotHeight, row by row, each drawn with its image and label; a click on a slot raises that icon's Launch.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bornander.IconMenu
{
    public delegate void IconLaunchHandler(Icon icon);

    public class Icon
    {
        public Icon(Image image, bool deletable, string label, byte menuId)
        {
            Image = image;
            ImageName = label;
            MenuId = menuId;
        }

        public Image Image { get; private set; }
        public string ImageName { get; private set; }
        public byte MenuId { get; private set; }
        public event IconLaunchHandler Launch;

        internal void OnLaunch()
        {
            if (Launch != null)
                Launch(this);
        }
    }

    public class IconMenu : UserControl
    {
        private readonly List<Icon> icons = new List<Icon>();

        public int SlotWidth { get; set; }
        public int SlotHeight { get; set; }
        public Image DeleteMarker { get; set; }

        public void AddIcon(Icon icon)
        {
            icons.Add(icon);
            AutoScrollMinSize = new Size(0, (icons.Count + Columns - 1) / Columns * SlotHeight);
            Invalidate();
        }

        public void KillIcon()
        {
            icons.Clear();
            AutoScrollMinSize = Size.Empty;
            Invalidate();
        }

        private int Columns { get { return System.Math.Max(1, ClientSize.Width / System.Math.Max(1, SlotWidth)); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            for (int i = 0; i < icons.Count; i++)
            {
                Rectangle slot = new Rectangle(i % Columns * SlotWidth, i / Columns * SlotHeight, SlotWidth, SlotHeight);
                if (icons[i].Image != null)
                    e.Graphics.DrawImage(icons[i].Image, slot.X + (SlotWidth - 32) / 2, slot.Y + 4, 32, 32);
                TextRenderer.DrawText(e.Graphics, icons[i].ImageName, Font, new Rectangle(slot.X, slot.Y + 38, SlotWidth, SlotHeight - 38),
                    Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int index = (e.Y - AutoScrollPosition.Y) / SlotHeight * Columns + e.X / SlotWidth;
            if (e.X < Columns * SlotWidth && index < icons.Count)
                icons[index].OnLaunch();
        }
    }
}
