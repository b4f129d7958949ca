using System;
using System.Collections.Generic;

namespace LanbeVio.Config.Settings;

/// <summary>
/// Class for the states and selections of the Lb browser.
/// </summary>
[Serializable]
public class LbBrowserState
{
    /// <summary>
    /// Normal browsing and template browsing each keep their own selection; every accessor picks
    /// one by the templateActive flag.
    /// </summary>
    public LbBrowserSelection Selection = new();
    public LbBrowserSelection SelectionTemplate = new();


    //File States
    public string TemplateProjectPath;
    public string TemplateLvName;
    public string TemplateProjectName;
    public bool CheckedShowDifferentLbs;
    public bool CheckedInsertPosFromDifferentLb;
    public bool CheckedOnlyZPositions;

    /// <summary>
    /// Sets the selected Lb / LbNode.
    /// </summary>
    public void SelectLb(string lb, string lbNode, bool templateActive)
    {
        var selectionObj = GetSelectionObject(templateActive);
        selectionObj.SelectedLb = lb;
        selectionObj.SelectedLbNode = lbNode;
    }

    /// <summary>
    /// Set the selected Lg/Ulg.
    /// (null if Lb is selected)
    /// </summary>
    public void SelectGroup(string lg, string ulg, bool templateActive)
    {
        GetSelectionObject(templateActive).SelectGroup(lg, ulg);
    }

    /// <summary>
    /// Reset the marking / selection.
    /// </summary>
    public void ClearSelection(bool templateActive)
    {
        // Only the marked text indexes are cleared; the Lb, group, active index and scroll row
        // stay.
        GetSelectionObject(templateActive).SelectedTextindexes.Clear();
    }


    /// <summary>
    /// Set the active / highlighted text idx.
    /// </summary>
    /// <param name="textIndex">idx</param>
    /// <param name="scrollingRow">Row to scroll to</param>
    public void SetActiveTextIndex(string textIndex, int scrollingRow, bool templateActive)
    {
        var selectionObj = GetSelectionObject(templateActive);
        selectionObj.ActiveTextIndex = textIndex;
        selectionObj.ScrollingRows = scrollingRow;
    }

    /// <summary>
    /// Remove idx from selection (used for removing or including text blocks for/from template selection).
    /// </summary>
    public void RemoveTextIndexFormSelection(string textIndex, bool templateActive)
    {
        // Removing an index that is not selected leaves the list unchanged.
        GetSelectionObject(templateActive).SelectedTextindexes.Remove(textIndex);
    }

    private LbBrowserSelection GetSelectionObject(bool templateActive)
    {
        // true reads and writes the template selection, false the normal one.
        return templateActive ? SelectionTemplate : Selection;
    }


    /// <summary>
    /// Applies given mark / selection to own internal state.
    /// </summary>
    /// <param name="selectedTextindexes">New marking / selection</param>
    public void SelectTextIndexes(List<string> selectedTextindexes, bool templateActive)
    {
        var selectionObj = GetSelectionObject(templateActive);
        // The caller's list is stored, not copied, so later changes to that list change the
        // selection too.
        selectionObj.SelectedTextindexes = selectedTextindexes;
    }

    public string GetActiveTextIndex(bool templateActive)
    {
        return GetSelectionObject(templateActive).ActiveTextIndex;
    }

    public string GetLb(bool templateActive)
    {
        return GetSelectionObject(templateActive).SelectedLb;
    }

    public string GetLbNode(bool templateActive)
    {
        return GetSelectionObject(templateActive).SelectedLbNode;
    }

    public string GetLg(bool templateActive)
    {
        return GetSelectionObject(templateActive).SelectedLg;
    }

    public string GetUlg(bool templateActive)
    {
        return GetSelectionObject(templateActive).SelectedUlg;
    }

    public List<string> GetSelectedTextindexes(bool templateActive)
    {
        // The live list is returned, so callers that modify it change the stored selection
        // directly.
        return GetSelectionObject(templateActive).SelectedTextindexes;
    }

    public int GetScrollingRows(bool isTemplateActive)
    {
        return GetSelectionObject(isTemplateActive).ScrollingRows;
    }

    public void ClearTemplate()
    {
        // A fresh object replaces the template selection, so references held to the old one no
        // longer affect the state.
        SelectionTemplate = new LbBrowserSelection();
    }
}

/// <summary>
/// One browser selection: chosen Lb and node, optional Lg/Ulg, marked text indexes, the active
/// index and the row to scroll to.
/// </summary>
[Serializable]
public class LbBrowserSelection
{
    public string SelectedLb;
    public string SelectedLbNode;
    /// <summary>
    /// Lg and Ulg stay null while only an Lb is selected.
    /// </summary>
    public string? SelectedLg;
    public string? SelectedUlg;
    public List<string> SelectedTextindexes = new();
    public string ActiveTextIndex;
    public int ScrollingRows;

    /// <summary>
    /// Select Lg/Ulg.
    /// </summary>
    public void SelectGroup(string lg, string ulg)
    {
        SelectedLg = lg;
        SelectedUlg = ulg;
    }
}
