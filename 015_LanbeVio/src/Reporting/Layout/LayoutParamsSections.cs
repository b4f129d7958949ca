/*
 * Describes a sectioned report layout: nested lists of column widths for the header and body rows,
 * fonts for the title and table header, and a header colour. The constructor creates an empty
 * ColumnInfo, leaves ColumnInfoHeader null and sets HeaderColor to light blue.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout
{
    /// <summary>
    /// Describes the layout for a report with major and theme sections (path 06 statistics, 07 comparision with prior price)
    /// </summary>
    public class LayoutParamsSections : LayoutParams
    {
        public List<List<SectionColumnInfo>> ColumnInfoHeader, ColumnInfo;
        public PrintFormatObject FontInfoTitle, FontInfoTableHeader;

        public Color HeaderColor;

        public LayoutParamsSections(DruckParamsSections dp, AvaResource resource) : base(dp, resource)
        {
            ColumnInfo = new List<List<SectionColumnInfo>>();
            FontInfoTitle = dp.FTitle;
            FontInfoTableHeader = dp.FTableHeader;
            HeaderColor = Color.LightBlue;
        }
    }

    /// <summary>
    /// Carries one column width, set at construction.
    /// </summary>
    public class SectionColumnInfo
    {
        public int Width;

        public SectionColumnInfo(int width)
        {
            Width = width;
        }
    }
}
