/*
 * Provides the static entry points and the abstract base for writing a project's LV to an exchange
 * file. ArrangeProjectForExport builds a separate export copy of the project. It sets that copy's
 * bidder prices, applies an optional position restriction and merges Obergruppen on request.
 * ValidateLv runs the validator, optionally in correction mode, and records each finding in the
 * AvaError. ExportLv calculates the LV when the type needs prices. It then hands the result to the
 * exporter that InitializeLvExporter picks by file format, and that exporter's Run does the
 * writing. The AvaError is shared by all steps and also carries the cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Licensing.AccessControlClass;
using LanbeVio.AvaText;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.B2062;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using LanbeVio.FileOperations.Dtr.Internal;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Config;
using LanbeVio.Logics.Validator;
using LanbeVio.Properties;

namespace LanbeVio.FileOperations.Dtr
{
    public abstract class LvExporter
    {
        protected AvaError Ae;
        protected DataControl Dc;

        /// <summary>
        /// This is null when the LV type is Ausschreibung or Entwurf, because ExportLv skips the
        /// calculation for those types.
        /// </summary>
        protected CalculatedLeistungsverzeichnisProjekt Clv;

        protected ExportParamsLv Ep;

        protected string FilePath;

        protected LvProjectData Project;

        protected ParseParams ParseParams;

        public abstract void Run(LvType lvType);

        protected LvExporter(DataControl dc, LvProjectData project, CalculatedLeistungsverzeichnisProjekt clv, ExportParamsLv ep, AvaError ae)
        {
            Ae = ae;
            Dc = dc;
            Clv = clv;
            Ep = ep;
            // FilePath is taken once at construction; later changes to ep.FilePath do not reach
            // it.
            FilePath = ep.FilePath;
            Project = project;
            ParseParams = new ParseParams(new IRefItem(Resources.LvExporter_TitleLvExport), ae);        
        }

        /// <summary>
        /// throws OperationCanceledException if user cancels export process
        /// </summary>
        protected void CheckCancellationPending()
        {
            // Ae.Ct is the token checked throughout the export; exporters call this between steps
            // so that a cancel stops the work with an exception.
            Ae.Ct.ThrowIfCancellationRequested();
        }

        public static void ValidateLv(Validator validator, LvProjectData project, ExportParamsLv exportParamsLv, AvaError ae, bool doAutoCorrect)
        {
            ErrorDataCollection errDc;
            // Correction runs only if the existing error list is flagged as auto-correctable and
            // the caller asks for it. Otherwise the project is just checked.
            if (ae.ErrorList.IsAutoCorrectable && doAutoCorrect)
            {
                errDc = AutoCorrectLv(validator, project, exportParamsLv);
            }
            else
            {
                errDc = validator.CheckProject(project, exportParamsLv);
            }
            // Every finding is both reported as progress text and recorded as an error in ae, so
            // the auto-correction dialog can list it.
            foreach (ErrorData ed in errDc)
            {
                ae.Report(ed.Prefix, AvaError.ErrorTypeToProgressMessage(ed.Type), ed.Message);
                ae.OnError(ed);
            }
            // The Ordnungszahl check from the GAEB XML exporter runs additionally for the Gaeb90
            // and Gaeb2000 formats.
            if (exportParamsLv.FileFormat is DataExchangeFileFormat.Gaeb90 or DataExchangeFileFormat.Gaeb2000)
                LvExportGaebXml32.CheckOrdnungszahl(project, exportParamsLv, ae);
        }

        private static ErrorDataCollection AutoCorrectLv(Validator validator, LvProjectData project, ExportParamsLv ep)
        {
            // This changes the caller's ExportParamsLv, so ValMode stays at Correction after this
            // call returns.
            ep.ValMode = ValidatorMode.Correction;
            return validator.CheckProject(project, ep);
        }

        public static void ExportLv(DataControl dc, LvProjectData project, ExportParamsLv exportParamsLv, AvaError ae)
        {
            CalculatedLeistungsverzeichnisProjekt? clvp = null;
            // Discounts are calculated in summarized mode, and the OgUnited setting follows the
            // export parameters.
            SettingsCalculation sc = new SettingsCalculation(exportParamsLv.Taxes, exportParamsLv.Mro, exportParamsLv.Currency)
            {
                OgUnited = exportParamsLv.OgUnited,
                DiscountCalcMode = NachlassCalcMode.Summarized
            };

            // Ausschreibung and Entwurf carry no prices, so no calculation is done and clvp stays
            // null.
            if (exportParamsLv.LvType is not (LvType.Ausschreibung or LvType.Entwurf))
            {
                clvp = new CalculatedLeistungsverzeichnisProjekt();
                clvp.CalculateLeistungsverzeichnis(dc, project, sc);
            }

            LvExporter lvExporter = InitializeLvExporter(dc, project, clvp, exportParamsLv, ae);
            lvExporter.Run(exportParamsLv.LvType);
        }

        public static LvProjectData ArrangeProjectForExport(LizenzMode lizMode, LvProjectData project, ProjectConfig prjConfig, ExportParamsLv exportParamsLv, AvaError ae)
        {
            return ArrangeProjectForExport(lizMode, project, prjConfig, exportParamsLv, ae, null);
        }

        /// <summary>
        /// Cancellation is checked before the copy, after it and at the end. Each traced step is
        /// measured in a scope that is disposed in finally, so the timing ends even if the step
        /// throws. With no trace, spTask is null and nothing is measured.
        /// </summary>
        public static LvProjectData ArrangeProjectForExport(LizenzMode lizMode, LvProjectData project, ProjectConfig prjConfig, ExportParamsLv exportParamsLv, AvaError ae, LvExportTrace? trace)
        {
            ae.Ct.ThrowIfCancellationRequested();
            IDisposable? spTask = trace?.Measure("CopyProjectForExport");
            LvProjectData pro;
            try
            {
                pro = LogicProject.CopyProjectForExport(lizMode, project, exportParamsLv.GetCgList(), exportParamsLv.CurrentBieter, exportParamsLv.Mro, exportParamsLv.RemoveUnusedPositions, exportParamsLv.IgnoreVariantengruppen, exportParamsLv.WriteNullmengen, ae);
            }
            finally { spTask?.Dispose(); }
            ae.Ct.ThrowIfCancellationRequested();
            pro.CurrentVariantengruppe = exportParamsLv.CurrentVg;
            pro.LvType = exportParamsLv.LvType;
            PositionPreisCollection ppc;
            // A virtual bidder gets prices aggregated from the real bidders. Any other bidder's
            // prices are taken and adjusted with its Angebot data, which may replace ppc through
            // the ref parameter.
            if (exportParamsLv.CurrentBieter is BieterSpiegel { IsVirtualBieter: true } virtualBieter)
            {
                ppc = ComputeVirtualBieterPreise(project, virtualBieter);
            }
            else
            {
                ppc = (PositionPreisCollection)exportParamsLv.CurrentBieter.ProjectPreise.ItemCopy();
                LogicProject.ApplyCalcAngebotData(exportParamsLv.CurrentBieter, pro.Positions, ref ppc);
            }
            // With a restriction, prices, discounts, Hauptgruppen and positions all come from
            // ApplyPosRestriction, which restricts ppc from above and the bidder's discounts.
            if (!String.IsNullOrEmpty(exportParamsLv.PosRestrictionGroupIndex))
            {
                PositionsIndexClass pic = new PositionsIndexClass(pro, exportParamsLv.PosRestrictionGroupIndex, ae);
                // The restriction returns new Hauptgruppen, positions, prices and discounts, and
                // these replace those of the copy.
                LogicProject.ApplyPosRestriction(pro, new BieterClass { ProjectPreise = ppc, Discounts = exportParamsLv.CurrentBieter.Discounts }, pic, false, out HauptgruppeCollection hc, out PositionCollection posColl, out PositionPreisCollection ppc2, out NachlassCollection nc, out DataTypes.Preis.Kostenschaetzung.SchaetzDatenPreisCollection _);

                pro.LocalBieter.ProjectPreise = ppc2;
                pro.LocalBieter.Discounts = nc;

                pro.Hauptgruppen = hc;
                // If the restriction index type comes after PosTyp.Og in the enum, all Obergruppen
                // are removed.
                if (pic.Typ > PosTyp.Og)
                {
                    pro.Obergruppen.Clear();                    
                }
                // With no Hauptgruppen left, the Obergruppen lose their parent link and their
                // index is rebuilt.
                if (pro.Hauptgruppen.Count == 0)
                {
                    foreach (Obergruppe og in pro.Obergruppen)
                    {
                        og.HauptgruppeParent = null;
                    }

                    pro.Obergruppen.UpdateIndex();
                }
                pro.Positions = posColl;
            }
            else
            {
                pro.LocalBieter.ProjectPreise = ppc;
            }

            switch (exportParamsLv.LvType)
            {
                // These types replace LocalBieter with an empty bidder, which discards the prices
                // and discounts set above.
                case LvType.Ausschreibung:
                case LvType.Entwurf:
                    pro.LocalBieter = new BieterClass();
                    break;
            }
            if (exportParamsLv.OgUnited)
            {
                spTask = trace?.Measure("UniteObergruppenForExport");
                try
                {
                    // pro is passed by ref, so the merge may replace the copy with a new instance.
                    LogicProject.UniteObergruppenForExport(prjConfig, ref pro, exportParamsLv.Mro, ae);
                }
                finally { spTask?.Dispose(); }
            }
            ae.Ct.ThrowIfCancellationRequested();
            return pro;
        }

        /// <summary>
        /// Bidder number 99 takes each position's cheapest price by Gesamtpreis; any other virtual
        /// bidder takes the average. Only active, non-virtual bidders count. Positions that are not
        /// LeistungsPosition, or that have no non-empty price, are left out, and a project with no
        /// Spiegel gives an empty collection. For example, three prices with Gesamtpreis 100, 110
        /// and 130 give 100 for the minimum. For the average, each price is multiplied by 1/3 and
        /// the results are summed to about 113.33, then rounded.
        /// </summary>
        private static PositionPreisCollection ComputeVirtualBieterPreise(LvProjectData project, BieterSpiegel virtualBieter)
        {
            bool isMinimum = virtualBieter.BieterNumber == 99;
            List<BieterSpiegel> realBieter = project.Spiegel?
                .BieterDictionary.Values
                .Where(b => b.IsActive && !b.IsVirtualBieter)
                .ToList() ?? [];

            PositionPreisCollection ppc = [];
            if (realBieter.Count == 0)
            {
                return ppc;
            }

            foreach (Position pos in project.Positions)
            {
                if (pos is not LeistungsPosition lp) continue;

                List<PositionPreis> prices = realBieter
                    .Where(b => b.ProjectPreise.Contains(lp.PosIndex))
                    .Select(b => b.ProjectPreise[lp.PosIndex])
                    .Where(p => !p.IsEmpty())
                    .ToList();

                if (prices.Count == 0) continue;

                PreisClass aggregatedPreis;
                if (isMinimum)
                {
                    aggregatedPreis = prices.MinBy(p => p.Gesamtpreis)!;
                }
                else
                {
                    aggregatedPreis = new PreisClass();
                    foreach (PositionPreis pp in prices)
                    {
                        // The divisor is the number of bidders that actually priced this position,
                        // not the number of active bidders.
                        decimal factor = 1.0m / prices.Count;
                        aggregatedPreis = PreisClass.AddPreis(
                            PreisClass.MultiplyPreis(pp, factor), aggregatedPreis);
                    }

                    aggregatedPreis.Round();
                }

                ppc.Add(new PositionPreis(aggregatedPreis, lp));
            }

            return ppc;
        }

        public static LvExporter? InitializeLvExporter(DataControl dc, LvProjectData project, CalculatedLeistungsverzeichnisProjekt? clv, ExportParamsLv exportParamsLv, AvaError ae)
        {
            // A format that is not listed here gives null.
            LvExporter? exporter = exportParamsLv.FileFormat switch
            {
                DataExchangeFileFormat.A2063 => new LvExportA2063(dc, project, clv, exportParamsLv, ae),
                DataExchangeFileFormat.B2063 => new LvExportB2063(dc, project, clv, exportParamsLv, ae),
                DataExchangeFileFormat.AbisExcel or DataExchangeFileFormat.Excel => new LvAbisExcelExport(dc, project, clv, exportParamsLv, ae),
                DataExchangeFileFormat.GaebXml => new LvExportGaebXml32(dc, project, clv, exportParamsLv, ae),
                DataExchangeFileFormat.Gaeb2000 => new LvExportGaeb2000(dc, project, clv, exportParamsLv, ae),
                DataExchangeFileFormat.Gaeb90 => new LvExportGaeb90(dc, project, clv, exportParamsLv, ae),
                DataExchangeFileFormat.RecordIt => new LvExporterRi(dc, project, clv, exportParamsLv, ae),
                _ => null
            };

            return exporter;
        }


    }
}
