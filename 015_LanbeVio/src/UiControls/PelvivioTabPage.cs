/*
 * Tab page that paints double-buffered and entirely in WM_PAINT, reducing flicker.
 */
using System.Windows.Forms;

namespace LanbeVio.UiControls;

public class PelvivioTabPage : TabPage
{
    public PelvivioTabPage()
    {
        DoubleBuffered = true;
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    }
}
