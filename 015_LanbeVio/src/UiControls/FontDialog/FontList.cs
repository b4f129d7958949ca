/*
 * Shows font family names in a list box, with the recently used families first. The items are
 * plain name strings, which SelectedFontFamily converts to and from FontFamily objects.
 * AddFontToRecent rebuilds the whole list and keeps the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls.FontDialog;

/// <summary>
/// List of the installed font families for <see cref="AvaFontDialog"/>; the recently used ones
/// come first.
/// </summary>
public class FontList : ListBox
{
    /// <summary>
    /// Most recent first; AddFontToRecent removes any entry of the same name before inserting, so
    /// each name appears once.
    /// </summary>
    private readonly List<FontFamily> _recent = new();

    public event EventHandler SelectedFontFamilyChanged;

    public FontList()
    {
        FillList();
    }

    public FontFamily SelectedFontFamily
    {
        get => SelectedItem is string name ? FindFamily(name) : null;
        // A family whose name is not in the list gives IndexOf -1, which clears the selection.
        set => SelectedIndex = value == null ? -1 : Items.IndexOf(value.Name);
    }

    /// <summary>Puts <paramref name="family"/> at the top of the list.</summary>
    public void AddFontToRecent(FontFamily family)
    {
        if (family == null) return;
        _recent.RemoveAll(f => f.Name == family.Name);
        _recent.Insert(0, family);
        // FillList clears Items and with them the selection, so the selected family is read before
        // the rebuild and set again after it.
        var selected = SelectedFontFamily;
        FillList();
        SelectedFontFamily = selected;
    }

    public void AddSelectedFontToRecent() => AddFontToRecent(SelectedFontFamily);

    private void FillList()
    {
        BeginUpdate();
        Items.Clear();
        // Recent names come first in their own order, then the installed names that are not among
        // them.
        foreach (var name in _recent.Select(f => f.Name)
                     .Concat(FontFamily.Families.Select(f => f.Name).Where(n => _recent.All(r => r.Name != n))))
            Items.Add(name);
        EndUpdate();
    }

    private static FontFamily FindFamily(string name) =>
        FontFamily.Families.FirstOrDefault(f => f.Name == name);

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        SelectedFontFamilyChanged?.Invoke(this, EventArgs.Empty);
    }
}
