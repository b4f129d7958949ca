using LanbeVio.Reporting.DataTypes;

namespace LanbeVio.Reporting.MainReports;

/// <summary>
/// Field names and texts of the table-of-contents entries: the entry text is bound to the
/// caption; the link and the page number are filled in when the report is finalised, through the
/// Link_/Page_ tags of the entries.
/// </summary>
internal static class R
{
    public const string Title = nameof(TableOfContentsData.Caption);
    public const string TableLink = "";
    public const string PageNr = "";
}
