/*
 * Gathers the options an export needs: target format, file path, price-share mode and names,
 * currency, validator settings, and A2063 and GAEB versions. The constructor seeds the price data
 * from the project configuration and the free-structure flag from the program configuration.
 * Format and validator fields stay at their type defaults until a subclass or caller sets them.
 */
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project.Export;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Schema;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics.Validator;

using Def = LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB.Schema;
using Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version;

namespace LanbeVio.Config.Settings
{
    public class ExportParams
    {
        public DataExchangeFileFormat FileFormat;
        public bool ForceSchema;

        public string FilePath;

        public bool OgUnited;

        public PreisanteileMode Preisanteile;
        public PreisanteilNames PreisanteilNames;
        public string Currency;

        public ValidatorType ValType;
        public ValidatorMode ValMode;

        public Version A2063Version;
        public bool A2063FreeStructure;

        public bool AllowFreeStructure;

        public DP GaebType;
        public Def.Version GaebVersion;

        public ExportParams(ProgramConfig prgConfig, ProjectConfig prjConfig)
        {
            FilePath = "";

            Preisanteile = prjConfig.Preisanteile;
            PreisanteilNames = new PreisanteilNames(prjConfig.PreisanteilNames);
            Currency = prjConfig.Currency;

            // Fixed starting versions: E20090601 for A2063 and E3_3 for GAEB.
            A2063Version = Version.E20090601;
            AllowFreeStructure = prgConfig.AllowFreeStructure;

            GaebVersion = Def.Version.E3_3;
        }

        /// <summary>
        /// Virtual hooks that answer false unless a subclass overrides them.
        /// </summary>
        public virtual bool IsOgZusammenVisible()
        {
            return false;
        }

        public virtual bool IsOgZusammenAvailable(DataControl dc)
        {
            return false;
        }
    }
}
