/*
 * Tab control that adds no behavior beyond the standard TabControl.
 */
using System.Windows.Forms;

namespace LanbeVio.UiControls;

public class PelvivioTabControl : TabControl
{
    
    public PelvivioTabControl()
    {
    }
}
