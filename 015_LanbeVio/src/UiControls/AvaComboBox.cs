using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// ComboBox of every AVA screen; it can be made read-only, which a plain ComboBox can't.
/// </summary>
public class AvaComboBox : ComboBox, IAvaComboBox
{
    private const int WM_LBUTTONDOWN = 0x0201;
    private const int WM_LBUTTONDBLCLK = 0x0203;
    private const int WM_MOUSEWHEEL = 0x020A;

    /// <summary>While true, the user can't open the list or change the selection.</summary>
    [DefaultValue(false)]
    public bool ReadOnly { get; set; }

    /// <summary>Set by screens that want a read-only box to look like a plain field.</summary>
    [DefaultValue(false)]
    public bool HideArrowOnReadonly { get; set; }

    /// <summary>Text of the selected entry, or "" without a selection.</summary>
    public string ValueString => SelectedIndex >= 0 ? GetItemText(SelectedItem) : "";

    protected override void WndProc(ref Message m)
    {
        // A read-only box swallows clicks and the mouse wheel, so the list stays closed.
        if (ReadOnly && m.Msg is WM_LBUTTONDOWN or WM_LBUTTONDBLCLK or WM_MOUSEWHEEL)
        {
            Focus();
            return;
        }
        base.WndProc(ref m);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Tab still moves on; every other key is dropped while read-only.
        if (ReadOnly && e.KeyCode != Keys.Tab)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
            return;
        }
        base.OnKeyDown(e);
    }

    /// <summary>
    /// Screens set owner drawing and leave the entries to the box: each one's text is drawn here,
    /// then a screen's own DrawItem handler may draw over it.
    /// </summary>
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        e.DrawBackground();
        if (e.Index >= 0 && e.Index < Items.Count)
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        e.DrawFocusRectangle();
        base.OnDrawItem(e);
    }

    /// <summary>Gives the box the standard control height at the current DPI.</summary>
    public void ResetSize()
    {
        Height = AvaLayout.Scale(AvaLayout.ControlHeight, this);
    }

    /// <summary>Called by the form's DPI layout.</summary>
    internal void ApplyDpiLayout() => ResetSize();
}

/// <summary>
/// ComboBox for the values of <typeparamref name="T"/> (mostly an enum). <see cref="VocMap"/>
/// gives each value its caption; <see cref="InitializeComboBox"/> fills the list from it in its
/// order and selects a value.
/// </summary>
public class AvaComboBox<T> : AvaComboBox
{
    private readonly List<T> _values = new();
    private Dictionary<T, string> _vocMap = new();

    public event EventHandler<EventArgsTyped<T>> ValueChanged;

    /// <summary>Value and caption of each entry; takes effect at the next InitializeComboBox.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Dictionary<T, string> VocMap
    {
        get => _vocMap;
        set => _vocMap = value ?? new Dictionary<T, string>();
    }

    /// <summary>Selected value; default(T) without a selection. A value not in the list clears it.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public T Value
    {
        get => SelectedIndex >= 0 && SelectedIndex < _values.Count ? _values[SelectedIndex] : default;
        set => SelectedIndex = _values.IndexOf(value);
    }

    /// <summary>Replaces <see cref="VocMap"/> with the German captions; the base has none.</summary>
    public virtual void InitTranslation()
    {
    }

    /// <summary>
    /// Fills the list from <see cref="VocMap"/> and selects <paramref name="selectedValue"/>, or the
    /// first entry when it isn't listed. With <paramref name="showNone"/>, an empty entry for
    /// default(T) comes first unless VocMap has one. Returns the selected value.
    /// </summary>
    public T InitializeComboBox(T selectedValue, bool showNone = false)
    {
        BeginUpdate();
        Items.Clear();
        _values.Clear();
        if (showNone && default(T) is { } none && !VocMap.ContainsKey(none))
        {
            _values.Add(none);
            Items.Add("");
        }
        foreach (var entry in VocMap)
        {
            _values.Add(entry.Key);
            Items.Add(entry.Value ?? "");
        }
        EndUpdate();

        int index = _values.IndexOf(selectedValue);
        SelectedIndex = index >= 0 ? index : (Items.Count > 0 ? 0 : -1);
        return Value;
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        ValueChanged?.Invoke(this, new EventArgsTyped<T>(Value));
    }
}
