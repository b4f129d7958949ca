using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.UiControls;
using AVALibrary.Selectors;

using Translation = AVALibrary.Properties.Resources;

namespace AVALibrary.Selectors;

/// <summary>
/// Selector base class derived directly from <see cref="AvaUserControl"/>.
///
/// Forces all descendants to the same control height:
/// - The own width is kept (user resize or DPI scaling)
/// - The height is forced to 24px, scaled by DPI when hosted in an <see cref="AvaForm"/>
/// - Applied on every SetBoundsCore and after DPI adjustment
/// </summary>
public class AvaSelectorControl : AvaUserControl
{
  protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
  {
    // Any requested height is discarded so the designer, docking or user resizing cannot change
    // it; only position and width pass through.
    height = GetStandardHeight();
    // Height is flagged as specified so the forced value counts as explicitly set, even when the
    // caller only moved or widened the control.
    base.SetBoundsCore(x, y, width, height, specified | System.Windows.Forms.BoundsSpecified.Height);
  }

  /// <summary>
  /// Sealed so subclasses cannot skip the height reset; their own DPI work goes into
  /// ApplySelectorDpiLayout, which runs after it.
  /// </summary>
  protected override sealed void ApplyCustomDpiLayout()
  {
    Height = GetStandardHeight();
    ApplySelectorDpiLayout();
  }

  /// <summary>
  /// Override per Selector for control-specific DPI layout logic (optional).
  /// </summary>
  protected virtual void ApplySelectorDpiLayout()
  {
    /* Optional override per Selector */
  }

  /// <summary>
  /// Calculate standard height: 24px, DPI-scaled when the control sits on an AvaForm.
  /// </summary>
  private int GetStandardHeight()
  {
    // FindForm returns null until the control is on a form, so unparented or non-AvaForm hosts get
    // the unscaled 24.
    if (FindForm() is AvaForm)
      return DpiLayout.ScaleHeight(24);
    return 24;
  }
}
