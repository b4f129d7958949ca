/*
 * Builds a single two-column table of key and formatted value from a KriterienData value table,
 * laid out with the fonts and widths of a LayoutParamsPositionPunkteBewertung. It replaces any
 * sections and layout set by the base constructor, fills at most one column-width list, then sets
 * the page width to the sum of those widths with zero margins, so the table spans the page
 * exactly.
 */
using System.Drawing;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;

namespace LanbeVio.Reporting.ReportData
{
    public class SectionReportDataPunkteValueTable : SectionReportData
    {
        public SectionReportDataPunkteValueTable(
            HeaderData hd,
            KriterienData kd,
            LayoutParamsPositionPunkteBewertung layout
        )
            : base(hd)
        {
            // Sections and LayoutSection are replaced here, so whatever the base constructor set
            // for them is discarded.
            Sections = [];
            LayoutSection = new(new DruckParamsSections(), Resource)
            {
                FontInfo = layout.FontInfoBewertung,
                FontInfoTableHeader = layout.FontInfoStichwort,
            };

            SectionData section = new()
            {
                HeaderRow = [],
                ColumnContent = [],
            };
            LayoutSection.HeaderColor = Color.LightBlue;

            //ValueTable
            if (layout.LengthTableValueTable > 0 && kd.ValueTable != null)
            {
                // Indexing with ColumnInfo[0] below assumes this list is the first entry in the
                // new layout's ColumnInfo.
                LayoutSection.ColumnInfo.Add([]);
                section.HeaderRow.Add(
                    new(Resource.GetString("ColHeader_PunkteTableKey", Config.Datatypes.PrintEnums.PrintResourceLanguage.First))
                );
                section.HeaderRow.Add(
                    new(Resource.GetString("ColHeader_PunkteTableValue", Config.Datatypes.PrintEnums.PrintResourceLanguage.First))
                );
                LayoutSection.ColumnInfo[0].Add(new(layout.LengthValueTableKey));
                LayoutSection.ColumnInfo[0].Add(new(layout.LengthValueTableValue));

                // Keys and formatted values are paired by index, which relies on the two
                // collections enumerating in matching order.
                var valKeys = kd.ValueTable.Keys.ToList();
                var valValues = kd.ValueTable.Values.Select(v =>
                    ConvertUtils.DecimalToString(v, Layout.NfpMengen)
                ).ToList();

                // When the table is disabled or ValueTable is null, this loop never runs, and the
                // section is still added with an empty header and no rows.
                for (var i = 0; i < kd.ValueTable.Count; i++)
                {
                    List<TextContent> row =
                    [
                        new(valKeys[i]),
                        new(valValues[i]),
                    ];
                    section.ColumnContent.Add(row);
                }
            }

            // Adds every column width of each layout list. Example: a key width of 40 and a value
            // width of 60 give a PageWidth of 100.
            int lengthRechenschritte = 0;

            foreach (var list in LayoutSection.ColumnInfo)
            {
                foreach (var col in list)
                {
                    lengthRechenschritte += col.Width;
                }
            }
            // With no column widths added, the sum stays 0 and PageWidth becomes 0.
            LayoutSection.PageWidth = lengthRechenschritte;
            LayoutSection.MarginLeft = LayoutSection.MarginRight = 0; //Dirty Hack, set no Margins

            // The section is always added, so Sections holds exactly one entry.
            Sections.Add(section);
        }
    }
}
