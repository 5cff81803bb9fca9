using System.Drawing;
using System.Windows.Forms;

namespace Hirez.Launcher.Controls
{
    /// <summary>
    /// Draws BitmapOff over the whole control, then the left Value percent of BitmapOn over it;
    /// Value is a percentage.
    /// </summary>
    public class ImageProgressBar : Control
    {
        private double value;

        public Bitmap BitmapOff { get; set; }

        public Bitmap BitmapOn { get; set; }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (BitmapOff != null)
                e.Graphics.DrawImage(BitmapOff, ClientRectangle);
            if (BitmapOn != null)
            {
                // The same fraction of bitmap and control: Value 30 maps 30 pixels of a 100-pixel
                // bitmap onto 60 pixels of a 200-pixel control.
                var source = new RectangleF(0, 0, (float)(BitmapOn.Width * value / 100), BitmapOn.Height);
                var target = new RectangleF(0, 0, (float)(Width * value / 100), Height);
                e.Graphics.DrawImage(BitmapOn, target, source, GraphicsUnit.Pixel);
            }
            base.OnPaint(e);
        }
    }
}
