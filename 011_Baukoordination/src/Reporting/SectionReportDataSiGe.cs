/*
 * Builds the data for one SiGe position's side table, either the Fristenliste of construction
 * times or the Betroffenheitsliste of affected trades. The layout keeps a header row plus one list
 * of cell contents per data row. LayoutSection.ColumnInfo holds one width list per row: index 0
 * for the header, index n for data row n. Each optional column is added to the header and to every
 * row under the same width check, so the rows stay aligned with the header. The page width is the
 * sum of the first row's widths, and the margins are zero, so the table is exactly as wide as its
 * columns.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using static LanbeVio.Reporting.ReportData.SectionReportData;

namespace Baukoordination.Reporting
{
    internal class SectionReportDataSiGe : SectionReportData
    {
        /// <summary>
        /// Any content value other than the two handled cases leaves ColumnInfo empty and
        /// ColumnContent null, so the result is one section with an empty header and a page width
        /// of 0.
        /// </summary>
        public SectionReportDataSiGe(HeaderData hd, PositionDataSiGe ods, LayoutParamsPositionSiGeMassnahmen layout, Content content) : base(hd)
        {
            Sections = new List<SectionData>();
            LayoutSection = new LayoutParamsSections(new DruckParamsSections(), Resource);

            Header1 = "";
            Header2 = "";
            SectionData sectionData = new()
            {
                HeaderRow = new List<TextContent>()
            };
            switch (content)
            {
                case Content.Fristenliste:
                    {
                        // The whole time table depends on a positive date width; if it is 0, the
                        // section has no columns and no rows.
                        if (layout.LengthTimeTableDate > 0)
                        {
                            LayoutSection.ColumnInfo.Add(new List<SectionColumnInfo>());
                            sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_DateTitle")));
                            sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_DateFrom")));
                            sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_DateTo")));

                            // Index 0 is safe because the header's width list was added just above
                            // as the first entry.
                            LayoutSection.ColumnInfo[0].AddRange(new[]
                            { 
                                new SectionColumnInfo(layout.LengthTimeTableTitle),
                                new SectionColumnInfo(layout.LengthTimeTableDate),
                                new SectionColumnInfo(layout.LengthTimeTableDate)
                            });
                            if (layout.LengthTimeTableDays > 0)
                            {
                                sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_Days")));
                                LayoutSection.ColumnInfo[0].Add(new SectionColumnInfo(layout.LengthTimeTableDays));
                            }
                            if (layout.LengthTimeTableComment > 0)
                            {
                                sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_DateComment")));
                                LayoutSection.ColumnInfo[0].Add(new SectionColumnInfo(layout.LengthTimeTableComment));
                            }
                        }

                        sectionData.ColumnContent = new List<List<TextContent>>();
                        // The first data row is the overall period, so ods.ZeitGesamt must be set,
                        // which only happens for main project items.
                        if (layout.LengthTimeTableDate > 0)
                        {
                            List<TextContent> cols = new List<TextContent>();
                            LayoutSection.ColumnInfo.Add(new List<SectionColumnInfo>());
                            cols.Add(new TextContent(ods.ZeitGesamt.Bauteil));
                            cols.Add(new TextContent(ods.ZeitGesamt.Start));
                            cols.Add(new TextContent(ods.ZeitGesamt.Ende));
                            // Index 1 belongs to this total row; it follows the header, which was
                            // added under the same date-width condition.
                            LayoutSection.ColumnInfo[1].AddRange(new[]
                            {
                                new SectionColumnInfo(layout.LengthTimeTableTitle),
                                new SectionColumnInfo(layout.LengthTimeTableDate),
                                new SectionColumnInfo(layout.LengthTimeTableDate)
                            });
                            if (layout.LengthTimeTableDays > 0)
                            {
                                cols.Add(new TextContent(ods.ZeitGesamt.Tage));
                                LayoutSection.ColumnInfo[1].Add(new SectionColumnInfo(layout.LengthTimeTableDays));
                            }

                            if (layout.LengthTimeTableComment > 0)
                            {
                                cols.Add(new TextContent(ods.ZeitGesamt.Anmerkung));
                                LayoutSection.ColumnInfo[1].Add(new SectionColumnInfo(layout.LengthTimeTableComment));
                            }
                            sectionData.ColumnContent.Add(cols);

                            // Single periods are listed only when there are at least two, because
                            // one period is already the total. For example, three Bauzeiten give
                            // four data rows: the total at ColumnInfo[1] and the periods at 2, 3
                            // and 4.
                            if (ods.Zeiten.Count > 1)
                            {
                                // Counting starts at 2 because ColumnInfo[0] is the header and [1]
                                // is the total row.
                                int i = 2;
                                foreach (SiGeZeit zeit in ods.Zeiten)
                                {
                                    List<TextContent> zeitCols = new List<TextContent>();
                                    LayoutSection.ColumnInfo.Add(new List<SectionColumnInfo>());
                                    zeitCols.Add(new TextContent(zeit.Bauteil));
                                    zeitCols.Add(new TextContent(zeit.Start));
                                    zeitCols.Add(new TextContent(zeit.Ende));
                                    LayoutSection.ColumnInfo[i].AddRange(new[]
                                    { 
                                        new SectionColumnInfo(layout.LengthTimeTableTitle),
                                        new SectionColumnInfo(layout.LengthTimeTableDate),
                                        new SectionColumnInfo(layout.LengthTimeTableDate)
                                    });
                                    if (layout.LengthTimeTableDays > 0)
                                    {
                                        zeitCols.Add(new TextContent(zeit.Tage));
                                        LayoutSection.ColumnInfo[i].Add(new SectionColumnInfo(layout.LengthTimeTableDays));
                                    }

                                    if (layout.LengthTimeTableComment > 0)
                                    {
                                        zeitCols.Add(new TextContent(zeit.Anmerkung));
                                        LayoutSection.ColumnInfo[i].Add(new SectionColumnInfo(layout.LengthTimeTableComment));
                                    }
                                    sectionData.ColumnContent.Add(zeitCols);
                                    i += 1;
                                }
                            }
                        }
                    }
                    break;
                case Content.Betroffenheitsliste:
                    {
                        // The Betroffenheitsliste header is coloured orange to set it apart from
                        // the Fristenliste.
                        LayoutSection.HeaderColor = System.Drawing.Color.Orange;
                        // The header is built only when there is at least one trade; with an empty
                        // Gewerke list the loop below adds no rows either, so no column info
                        // exists.
                        if (layout.LengthTableBetroffenheit > 0 && ods.Gewerke.Count > 0)
                        {
                            LayoutSection.ColumnInfo.Add(new List<SectionColumnInfo>());
                            sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_Gewerke")));
                            LayoutSection.ColumnInfo[0].Add(new SectionColumnInfo(layout.LengthGewerke));

                            if (layout.LengthFirma > 0)
                            {
                                sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_Firma")));
                                LayoutSection.ColumnInfo[0].Add(new SectionColumnInfo(layout.LengthFirma));
                            }

                            if (layout.LengthBetroffenheit > 0)
                            {
                                sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_Betroffenheit")));
                                LayoutSection.ColumnInfo[0].Add(new SectionColumnInfo(layout.LengthBetroffenheit));
                            }
                        }
                        sectionData.ColumnContent = new List<List<TextContent>>();
                        if (layout.LengthTableBetroffenheit > 0)
                        {
                            // Row i uses ColumnInfo[i + 1] because index 0 is the header. That
                            // header exists here because Count > 0 under the same width check.
                            for (int i = 0; i < ods.Gewerke.Count; i++)
                            {
                                SiGePrintGewerk row = ods.Gewerke[i];
                                List<TextContent> cols = new List<TextContent>();
                                LayoutSection.ColumnInfo.Add(new List<SectionColumnInfo>());
                                // The trade column is always present; the company and
                                // Betroffenheit columns follow the same width checks as the
                                // header, so cells line up with their titles.
                                cols.Add(new TextContent(row.Leistung));
                                LayoutSection.ColumnInfo[i + 1].Add(new SectionColumnInfo(layout.LengthGewerke));

                                if (layout.LengthFirma > 0)
                                {
                                    cols.Add(new TextContent(row.Firma));
                                    LayoutSection.ColumnInfo[i + 1].Add(new SectionColumnInfo(layout.LengthFirma));
                                }

                                if (layout.LengthBetroffenheit > 0)
                                {
                                    cols.Add(new TextContent(row.Betroffenheit));
                                    LayoutSection.ColumnInfo[i + 1].Add(new SectionColumnInfo(layout.LengthBetroffenheit));
                                }
                                sectionData.ColumnContent.Add(cols);
                            }
                        }
                    }
                    break;
            }

            // The width comes from the first row only, because every row has the same column set
            // by construction. For example, widths of 60, 25, 25 and 15 give a page width of 125.
            int pageWidth = 0;
            if (LayoutSection.ColumnInfo.Count > 0)
            {
                foreach (SectionColumnInfo col in LayoutSection.ColumnInfo.First())
                {
                    pageWidth += col.Width;
                }
            }

            LayoutSection.PageWidth = pageWidth;
            // Zero side margins let the section fill exactly the summed column width.
            LayoutSection.MarginLeft = LayoutSection.MarginRight = 0;
            Sections.Add(sectionData);
        }
    }
}
