/*
 * Paints this table layout panel double-buffered, with the background drawn inside the normal
 * paint pass to reduce flicker.
 */
using System.Windows.Forms;

namespace AVAAbrechnung
{
    internal sealed class AbreBackgroundPanel : TableLayoutPanel
    {
        public AbreBackgroundPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
