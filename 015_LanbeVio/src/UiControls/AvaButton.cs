using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Button of every AVA screen. Its <see cref="Role"/> picks the standard size from
/// <see cref="AvaLayout.GetButtonSize"/>; margin and size follow the form's DPI.
/// </summary>
public class AvaButton : Button
{
    private ButtonRole _role;

    public AvaButton()
    {
        UseVisualStyleBackColor = true;
    }

    /// <summary>Role of the button; setting it gives the button the role's standard size.</summary>
    [DefaultValue(ButtonRole.Command)]
    public ButtonRole Role
    {
        get => _role;
        set
        {
            _role = value;
            ResetSize();
        }
    }

    /// <summary>Virtual, so that a subclass can give the margin another default.</summary>
    public new virtual Padding Margin
    {
        get => base.Margin;
        set => base.Margin = value;
    }

    protected override Size DefaultSize => GetLogicalRoleSize();

    /// <summary>Size at 96 DPI; by default the standard size of the role.</summary>
    protected virtual Size GetLogicalRoleSize() => AvaLayout.GetButtonSize(_role);

    /// <summary>
    /// Margin at 96 DPI; <see cref="ApplyDpiLayout"/> scales it. A selector's button fills its
    /// cell (the selectors lay out a column of the selector button's width), so it has none.
    /// </summary>
    protected virtual Padding GetLogicalMargin() =>
        _role == ButtonRole.Selector ? Padding.Empty : AvaLayout.StandardMargin;

    /// <summary>Gives the button the standard size of its role at the current DPI.</summary>
    public void ResetSize()
    {
        Size size = GetLogicalRoleSize();
        Size = new Size(AvaLayout.Scale(size.Width, this), AvaLayout.Scale(size.Height, this));
    }

    /// <summary>Gives the button the standard margin of its kind at the current DPI.</summary>
    public void ResetMargin()
    {
        Margin = AvaLayout.Scale(GetLogicalMargin(), this);
    }

    /// <summary>Called by the form's DPI layout: scales the logical margin.</summary>
    internal virtual void ApplyDpiLayout()
    {
        Margin = AvaLayout.Scale(GetLogicalMargin(), this);
    }
}
