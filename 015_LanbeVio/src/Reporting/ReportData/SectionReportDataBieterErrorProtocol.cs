/*
 * Builds the printable error protocol for one bidder from a BieterProtocol. The constructor checks
 * each error list of the protocol in a fixed order, and that order is the print order. For each
 * non-empty list it appends a titled SectionData table with translated header cells to the
 * inherited Sections list. Every Sections.Add is followed by exactly one
 * LayoutSection.ColumnInfo.Add, so the two lists stay paired entry by entry. Check-sum errors can
 * add follow-up sections for the overall calculation error and for deviations above two percent.
 * All texts come from Resource strings in the first print language.
 */
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using System;
using System.Linq;
using System.Text;

namespace LanbeVio.Reporting.ReportData
{
    /// <summary>
    /// Report data for one bidder's protocol; all content is produced in the constructor, and
    /// nothing is added afterwards.
    /// </summary>
    public class SectionReportDataBieterErrorProtocol : SectionReportData
    {
        /// <summary>
        /// The base receives an empty name, because Name is set below once the bidder is known. It
        /// also gets section parameters that carry only dp's page settings, plus the project's
        /// header/footer, the error sink ae and false.
        /// </summary>
        public SectionReportDataBieterErrorProtocol(DataControl dc, ProjectConfig pConfig, BieterProtocol protocol, DruckParamsPositionLvProtokoll dp, AvaError ae) : base(dc, "", new DruckParamsSections() { Page = dp.Page }, pConfig.HeaderFooter, ae, false)
        {
            // The as-cast yields null when the protocol's bidder is not a BieterSpiegel; the name
            // format below then leaves out the number and uses the project's local bidder name.
            var bieter = protocol.Bieter as LanbeVio.DataTypes.Project.Spiegel.BieterSpiegel;
            // Placeholder {4}, the report title, comes first. Example with a BieterSpiegel
            // numbered 3 named X: "<title>-<heading> 3: X". Without one the result is
            // "<title>-<heading>: <local bidder name>", since the space and the number both become
            // empty.
            Name = string.Format("{4}-{0}{1}{2}: {3}", Resource.GetString("Heading_Bieter", PrintResourceLanguage.First), bieter != null ? " " : "", bieter != null ? bieter.BieterNumber.ToString() : "", bieter != null ? bieter.Name : Dc.Project.LocalBieter.Name, Resource.GetString("ProtocolBieter_TitleReport", PrintResourceLanguage.First));

            // Each block runs only for a non-empty list, so a report contains just the tables that
            // have rows.
            if (protocol.DtrImportErrors.Count > 0)
            {
                // Header cells are resource keys mapped through Resource.GetString. ColumnContent
                // starts empty and gets one list of cells per error.
                var dtrImportSection = new SectionData()
                {
                    Title = Resource.GetString("ProtocolBieter_TitleDtrImport", PrintResourceLanguage.First),
                    HeaderRow = new[] { "ProtocolBieter_ColArt", "ProtocolBieter_ColOrt", "ProtocolBieter_ColFehler" }
                    .Select(x => new TextContent(Resource.GetString(x, PrintResourceLanguage.First)))
                    .ToList(),
                    ColumnContent = []
                };

                foreach (var ie in protocol.DtrImportErrors)
                {
                    // Each row has type, prefix and message. The message cell also carries the
                    // error's IsXml flag in its format info.
                    dtrImportSection.ColumnContent.Add([
                        new TextContent(ie.Type.ToString()),
                        new TextContent(ie.Prefix),
                        new TextContent(ie.Message) {
                            Format = new TextContent.FormatInfo() { 
                                IsXml = ie.IsXml
                            }
                        }
                    ]);
                }

                // The table is added only after all rows are filled.
                Sections.Add(dtrImportSection);

                // One width per header column, in the same order; the message column gets twice
                // the width of the other two.
                LayoutSection.ColumnInfo.Add([
                    new SectionColumnInfo(100),
                    new SectionColumnInfo(100),
                    new SectionColumnInfo(200)
                ]);
            }

            if (protocol.PreisInputErrors.Count > 0)
            {
                var preisInputSection = new SectionData()
                {
                    Title = Resource.GetString("ProtocolBieter_TitlePriceInput", PrintResourceLanguage.First),
                    HeaderRow = new[] { "ProtocolBieter_ColPosition", "ProtocolBieter_ColStichwort", "ProtocolBieter_ColInputPrice", "ProtocolBieter_ColCorrectedPrice" }
                    .Select(x => new TextContent(Resource.GetString(x, PrintResourceLanguage.First)))
                    .ToList(),
                    ColumnContent = []
                };

                foreach (var pe in protocol.PreisInputErrors)
                {
                    // The position number comes from the entered price's reference position. The
                    // entered and corrected prices are both formatted with the configured
                    // price-part names and dp.NfpPreise, so they can be compared side by side.
                    preisInputSection.ColumnContent.Add([
                        new TextContent(pe.EnteredPrice.ReferencePos.PrintPosNumber(false, "Z", false)),
                        new TextContent(pe.EnteredPrice.ReferencePos.Stichwort),
                        new TextContent(pe.EnteredPrice.ToString(Dc.Config.PreisanteilNames, dp.NfpPreise)),
                        new TextContent(pe.CorrectedPrice.ToString(Dc.Config.PreisanteilNames, dp.NfpPreise))
                    ]);
                }

                Sections.Add(preisInputSection);

                // The narrow first column holds the position number; the four widths match the
                // four header cells.
                LayoutSection.ColumnInfo.Add([
                    new SectionColumnInfo(50),
                    new SectionColumnInfo(150),
                    new SectionColumnInfo(100),
                    new SectionColumnInfo(100)
                ]);
            }

            if (protocol.EmptyBieterlueckenLuecken.Count > 0)
            {
                // Lists positions with unfilled bidder gaps; the third cell shows each entry's
                // ExtraInfo text.
                var emptyBieterLuckenLuckenSection = new SectionData()
                {
                    Title = Resource.GetString("ProtocolBieter_TitleNotFilledBl", PrintResourceLanguage.First),
                    HeaderRow = new[] { "ProtocolBieter_ColPosition", "ProtocolBieter_ColStichwort", "ProtocolBieter_ColLuecke" }
                    .Select(x => new TextContent(Resource.GetString(x, PrintResourceLanguage.First)))
                    .ToList(),
                    ColumnContent = []
                };

                foreach (var lp in protocol.EmptyBieterlueckenLuecken)
                {
                    emptyBieterLuckenLuckenSection.ColumnContent.Add([
                        new TextContent(lp.LpRef.PrintPrefix(false, "Z")),
                        new TextContent(lp.LpRef.Stichwort),
                        new TextContent(lp.ExtraInfo)
                    ]);
                }

                Sections.Add(emptyBieterLuckenLuckenSection);

                LayoutSection.ColumnInfo.Add([
                    new SectionColumnInfo(100),
                    new SectionColumnInfo(200),
                    new SectionColumnInfo(100)
                ]);
            }

            if (protocol.EmptyPreisPositions.Count > 0)
            {
                // Same three-column shape as the gap table, but the third column shows the
                // position's unit.
                var emptyPricesSection = new SectionData()
                {
                    Title = Resource.GetString("ProtocolBieter_TitleNullPrices", PrintResourceLanguage.First),
                    HeaderRow = new[] { "ProtocolBieter_ColPosition", "ProtocolBieter_ColStichwort", "ProtocolBieter_ColEinheit" }
                    .Select(x => new TextContent(Resource.GetString(x, PrintResourceLanguage.First)))
                    .ToList(),
                    ColumnContent = []
                };

                foreach (var lp in protocol.EmptyPreisPositions)
                {
                    emptyPricesSection.ColumnContent.Add([
                        new TextContent(lp.LpRef.PrintPrefix(false, "Z")),
                        new TextContent(lp.LpRef.Stichwort),
                        new TextContent(LanbeVio.DataTypes.Pos.Attributes.EinheitClass.ToString(lp.LpRef.Einheit, false))
                    ]);
                }

                Sections.Add(emptyPricesSection);

                LayoutSection.ColumnInfo.Add([
                    new SectionColumnInfo(100),
                    new SectionColumnInfo(200),
                    new SectionColumnInfo(100)
                ]);
            }

            if (protocol.EmptyMengePositions.Count > 0)
            {
                // Built exactly like the null-price table; only the source list and the title
                // differ.
                var emptyAmountsSection = new SectionData()
                {
                    Title = Resource.GetString("ProtocolBieter_TitleEmptyAmounts", PrintResourceLanguage.First),
                    HeaderRow = new[] { "ProtocolBieter_ColPosition", "ProtocolBieter_ColStichwort", "ProtocolBieter_ColEinheit" }
                    .Select(x => new TextContent(Resource.GetString(x, PrintResourceLanguage.First)))
                    .ToList(),
                    ColumnContent = []
                };

                foreach (var lp in protocol.EmptyMengePositions)
                {
                    emptyAmountsSection.ColumnContent.Add([
                        new TextContent(lp.LpRef.PrintPrefix(false, "Z")),
                        new TextContent(lp.LpRef.Stichwort),
                        new TextContent(LanbeVio.DataTypes.Pos.Attributes.EinheitClass.ToString(lp.LpRef.Einheit, false))
                    ]);
                }

                Sections.Add(emptyAmountsSection);

                LayoutSection.ColumnInfo.Add([
                    new SectionColumnInfo(100),
                    new SectionColumnInfo(200),
                    new SectionColumnInfo(100)
                ]);
            }

            if (protocol.PreisCheckErrors.Count > 0)
            {
                // Check-sum table: for each position, the calculated sum next to the check sum.
                var preisChecksSection = new SectionData()
                {
                    Title = Resource.GetString("ProtocolBieter_TitleCheckSums", PrintResourceLanguage.First),
                    HeaderRow = new[] { "ProtocolBieter_ColPosition", "ProtocolBieter_ColStichwort", "ProtocolBieter_ColCalcSum", "ProtocolBieter_ColCheckSum" }
                    .Select(x => new TextContent(Resource.GetString(x, PrintResourceLanguage.First)))
                    .ToList(),
                    ColumnContent = []
                };

                foreach (var lp in protocol.PreisCheckErrors)
                {
                    preisChecksSection.ColumnContent.Add([
                        new TextContent(lp.Prefix),
                        new TextContent(lp.Stichwort),
                        new TextContent(ConvertUtils.DecimalToString(lp.CalculatedSum, dp.NfpPreise)),
                        new TextContent(ConvertUtils.DecimalToString(lp.CheckSum, dp.NfpPreise))
                    ]);
                }

                Sections.Add(preisChecksSection);

                LayoutSection.ColumnInfo.Add([
                    new SectionColumnInfo(50),
                    new SectionColumnInfo(150),
                    new SectionColumnInfo(100),
                    new SectionColumnInfo(100)
                ]);

                // Nested inside the check-sum block, so the calculation-error section appears only
                // when PreisCheckErrors has entries and at least one of the two error totals is
                // non-zero.
                if (protocol.TotalError != 0M || protocol.AccumulatedError != 0M)
                {
                    // This section has no header row; each row is two cells of formatted
                    // sentences.
                    var positionListErrSection = new SectionData()
                    {
                        Title = Resource.GetString("ProtocolBieter_TitleCalcError", PrintResourceLanguage.First),
                        ColumnContent = []
                    };
                    // The total-error row is added only when TotalError is non-zero. The absolute
                    // value uses the price format, and the percentage uses the quantity format
                    // with 4 as its third argument.
                    if (protocol.TotalError != 0M)
                        positionListErrSection.ColumnContent.Add([
                            new TextContent(string.Format(Resource.GetString("ProtocolBieter_AbsolutError_X", PrintResourceLanguage.First), ConvertUtils.DecimalToString(protocol.TotalError, dp.NfpPreise))),
                            new TextContent(string.Format(Resource.GetString("ProtocolBieter_RelativeError_X_Percent", PrintResourceLanguage.First), ConvertUtils.DecimalToString(protocol.TotalErrorPercentage, dp.NfpMengen, 4)))
                        ]);
                    // The accumulated-input row follows the same rule; here the absolute value
                    // passes 2 as the third formatting argument.
                    if (protocol.AccumulatedError != 0M)
                        positionListErrSection.ColumnContent.Add([
                            new TextContent(string.Format(Resource.GetString("ProtocolBieter_AccumulatedInputError", PrintResourceLanguage.First), ConvertUtils.DecimalToString(protocol.AccumulatedError, dp.NfpPreise, 2))),
                            new TextContent(string.Format(Resource.GetString("ProtocolBieter_AccumulatedInputErrorPercent", PrintResourceLanguage.First), ConvertUtils.DecimalToString(protocol.AccumulatedErrorPercentage, dp.NfpMengen, 4)))
                        ]);
                    Sections.Add(positionListErrSection);

                    // Two widths of 50 match the two cells in each row.
                    LayoutSection.ColumnInfo.Add([
                        new SectionColumnInfo(50),
                        new SectionColumnInfo(50),
                    ]);

                    // Math.Abs lets negative deviations count as well. For example, -2.5 becomes
                    // 2.5, which is above 2, so the section is added; exactly 2 adds nothing. The
                    // section has only a title and no rows, yet it still gets one width entry to
                    // keep the lists paired.
                    if (Math.Abs(protocol.TotalErrorPercentage) > 2M)
                    {
                        var massiveErrOverTwoPercentSection = new SectionData()
                        {
                            Title = Resource.GetString("ProtocolBieter_TitleErrorOverTwoPercent", PrintResourceLanguage.First),
                            ColumnContent = []
                        };

                        Sections.Add(massiveErrOverTwoPercentSection);

                        LayoutSection.ColumnInfo.Add([
                            new SectionColumnInfo(100),
                        ]);
                    }

                    // The same two-percent test, applied to the accumulated input error
                    // percentage; it uses its own title.
                    if (Math.Abs(protocol.AccumulatedErrorPercentage) > 2M)
                    {
                        var massiveErrOverTwoPercentSection = new SectionData()
                        {
                            Title = Resource.GetString("ProtocolBieter_TitleErrorOverTwoPercentInput", PrintResourceLanguage.First),
                            ColumnContent = []
                        };

                        Sections.Add(massiveErrOverTwoPercentSection);

                        LayoutSection.ColumnInfo.Add([
                            new SectionColumnInfo(100),
                        ]);
                    }
                }
            }

            // When protocol.IsEmpty() is true, a section with only a title is added and paired
            // with one width entry.
            if (protocol.IsEmpty())
            {
                var protocolEmptyInfoSection = new SectionData()
                {
                    Title = Resource.GetString("ProtocolBieter_TitleEverythingFine", PrintResourceLanguage.First),
                    ColumnContent = []
                };

                Sections.Add(protocolEmptyInfoSection);

                LayoutSection.ColumnInfo.Add([
                            new SectionColumnInfo(100),
                        ]);
            }
        }
    }
}
