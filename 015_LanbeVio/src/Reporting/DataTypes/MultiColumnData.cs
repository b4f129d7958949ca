/*
 * Holds one row of a multi-column print as a list of cell texts. Per-column alignment, alternate
 * font, images, word-wrap and background colour travel with the row but are left out of XML
 * serialization, so only `Data` is stored. `IsEqual` compares rows and row lists by cell text
 * alone.
 */
using LanbeVio.Config.Datatypes;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace LanbeVio.Reporting.DataTypes;

[Serializable]
public class MultiColumnData
{
    /// <summary>
    /// The dictionaries below are keyed by column index.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, TextAlignment>? AlignmentInfo;
    [XmlIgnore]
    public Dictionary<int, PrintFormatObject>? AlternativeFontInfo;
    [XmlIgnore]
    public List<int>? WordWrapEnable;
    [XmlIgnore]
    public Dictionary<int, Image>? Images;
    [XmlIgnore]
    public Color BgColor;

    public List<string> Data { get; set; }

    /// <summary>
    /// Parameterless constructor for serialization. `Data` stays null here.
    /// </summary>
    public MultiColumnData()
    {
        AlignmentInfo = new();
        AlternativeFontInfo = new();
        Images = new();
        WordWrapEnable = new();
        BgColor = Color.Empty;
    }

    /// <summary>
    /// A column with a single cell.
    /// </summary>
    public MultiColumnData(string data, bool reverse = false, Color? bgColor = null) : this([data], reverse, bgColor)
    {
    }

    public MultiColumnData(List<string> data, bool reverse = false, Color? bgColor = null)
    {
        if (reverse)
        {
            // Reverses the caller's list in place, and that same list becomes `Data`.
            data.Reverse();
        }
        Data = data;
        AlignmentInfo = new Dictionary<int, TextAlignment>();
        AlternativeFontInfo = new();
        Images = new();
        WordWrapEnable = new();
        BgColor = bgColor ?? Color.Empty;
    }

    public bool IsEqual(MultiColumnData? mcd)
    {
        // Compares only the cell texts, in order. Formatting and colour are ignored.
        return Data.SequenceEqual(mcd.Data);
    }
    /// <summary>
    /// Two null lists count as equal, and one null list as unequal. Otherwise the rows are compared
    /// pairwise in order.
    /// </summary>
    public static bool IsEqual(List<MultiColumnData>? m1, List<MultiColumnData>? m2)
    {
        if (m1 == null && m2 == null)
            return true;
        if (m1 == null || m2 == null)
            return false;
        if (m1.Count != m2.Count)
            return false;
        for (int index = 0; index < m1.Count; index++)
        {
            if (!m1[index].IsEqual(m2[index]))
                return false;
        }
        return true;
    }
}
