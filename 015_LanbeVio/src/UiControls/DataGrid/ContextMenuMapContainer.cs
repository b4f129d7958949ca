/*
 * Keeps an ordered list of context-menu mappings, each linking a name and a menu text to the
 * column names it applies to. Lookups return the first match in insertion order, and duplicates
 * are allowed.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.UiControls.DataGrid;

public class ContextMenuMapContainer
{
    private readonly List<ContextMenuMap> _cmmList = new();
    internal int Count => _cmmList.Count;
    internal IEnumerable<ContextMenuMap> Entries => _cmmList;
    public void Clear()
    {
        _cmmList.Clear();
    }
    public void Add(string name, string entry)
    {
        // The name becomes the only related column, or none at all when it is empty.
        _cmmList.Add(new ContextMenuMap(name, entry, name));
    }

    public void Add(string name, string entry, params string[] columns)
    {
        _cmmList.Add(new ContextMenuMap(name, entry, columns));
    }
    /// <summary>
    /// Matches on the menu text, not the name, and removes only the first match.
    /// </summary>
    public void Remove(string entry)
    {
        var item = _cmmList.FirstOrDefault(c => c.Text == entry);
        if (item != null)
        {
            _cmmList.Remove(item);
        }
    }
    internal ContextMenuMap? GetMenuEntry(string columnName)
    {
        // Matches either the entry's name or any related column, so an entry added with other
        // columns is still found by its own name.
        return _cmmList.FirstOrDefault(c => c.Name == columnName || c.RelatedColumns.Contains(columnName));
    }
    internal bool ContainsEntry(string entry)
    {
        return _cmmList.Any(cmm => cmm.Name == entry);
    }
    internal bool ContainsColumn(string columnName)
    {
        return _cmmList.Any(cmm => cmm.RelatedColumns.Contains(columnName));
    }
    internal class ContextMenuMap
    {
        internal readonly List<string> RelatedColumns;
        internal readonly string Name;
        internal readonly string Text;

        internal ContextMenuMap(string name, string text)
        {
            Name = name;
            Text = text;
            // This constructor stores the name unfiltered, even when it is null or empty.
            RelatedColumns = [name];
        }
        internal ContextMenuMap(string name, string text, params string[] columns)
        {
            Name = name;
            Text = text;
            // Null or empty column names are skipped.
            RelatedColumns = new List<string>();
            foreach (var c in columns)
            {
                if (!string.IsNullOrEmpty(c))
                {
                    RelatedColumns.Add(c);
                }
            }
        }
    }
}
