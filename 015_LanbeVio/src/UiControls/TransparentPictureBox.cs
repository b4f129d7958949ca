using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Picture box laid over other controls (the price comparison shows it while it recalculates);
/// with a transparent back colour the controls beneath it stay visible around its picture.
/// </summary>
public class TransparentPictureBox : PictureBox
{
    public TransparentPictureBox()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
    }
}
