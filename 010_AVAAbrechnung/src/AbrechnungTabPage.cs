/*
 * Double-buffered tab page that continues its AbrechnungTabControl's background image behind its
 * content, sampling the image where the control's own drawing leaves off.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AVAAbrechnung
{
    public class AbrechnungTabPage : TabPage
    {
        public AbrechnungTabPage()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (Parent is AbrechnungTabControl tabControl)
            {
                var bgImage = tabControl.GetBackgroundImage();
                if (bgImage != null)
                {
                    var sourceOrigin = tabControl.BackgroundOrigin;
                    // For example, origin (10,40) and a page at (4,25) give source (14,65).
                    sourceOrigin.Offset(Location);

                    e.Graphics.DrawImage(
                        bgImage,
                        ClientRectangle,
                        new Rectangle(sourceOrigin, ClientSize),
                        GraphicsUnit.Pixel
                    );
                }
            }
        }
    }
}
