/*
 * Price-table backup entries. The abstract base loads the backup into a price table of the kind
 * chosen by Type, then records the table's price count and name; errors go to ae. The two
 * subclasses only fix Type and create their own kind in NewInstance.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal.Prices;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public abstract class BackupFilePriceTable : BackupFile
    {
        public string Name;

        protected BackupFilePriceTable(string file, DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
        }

        public override string CountHeaderText => "Preisanz.";

        public override void InitAdditionalInfoFromFile(DataControl dc, AvaError ae)
        {
            try
            {
                Preistabelle pt = null;
                // The loader receives the file path and an empty project built from a null
                // Leistungsbuch collection; the table to fill is passed separately to Run.
                var pr = new PreistabellenLoader(dc, new LvProjectData((LanbeVio.DataTypes.Lb.LeistungsbuchCollection)null, false), FilePath, ae);
                // Type picks the table class: PriceTablesCalc loads a PreistabelleCalc and
                // PriceTablesEst a PreistabelleEst. Any other Type leaves pt null, so Count and
                // Name stay unset.
                if (Type == BackupType.PriceTablesCalc)
                {
                    pt = new PreistabelleCalc(dc.ConfigSys.PathPrices, "dummy");
                    pr.Run(pt);
                }
                else if (Type == BackupType.PriceTablesEst)
                {
                    pt = new PreistabelleEst(dc.ConfigSys.PathPrices, "dummy");
                    pr.Run(pt);
                }

                if (pt != null)
                {
                    // Count and Name are read from the table as Run filled it.
                    pt.IsLoaded = true;
                    Count       = pt.PreisCount;
                    Name        = pt.Name;
                }
            }
            catch (Exception ex)
            {
                ae.OnErrorFile(FilePath, ErrorType.Error, ex.Message);
            }
        }
    }

    /// <summary>
    /// Estimate variant whose constructor fixes Type to PriceTablesEst, which selects
    /// PreistabelleEst in the shared loader.
    /// </summary>
    public class BackupFilePriceTableEst : BackupFilePriceTable
    {
        public BackupFilePriceTableEst(string file, DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
            Type = BackupType.PriceTablesEst;
        }

        public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
        {
            return new BackupFilePriceTableEst(file, dt, timeDiff);
        }
    }

    /// <summary>
    /// Calculation variant whose constructor fixes Type to PriceTablesCalc, which selects
    /// PreistabelleCalc in the shared loader.
    /// </summary>
    public class BackupFilePriceTableCalc : BackupFilePriceTable
    {
        public BackupFilePriceTableCalc(string file, DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
            Type = BackupType.PriceTablesCalc;
        }

        public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
        {
            return new BackupFilePriceTableCalc(file, dt, timeDiff);
        }
    }
}
