/*
 * Variant of ImportParams that InitImportParams creates for AbisInternal, adding four path fields
 * the constructor leaves unset.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project.Export;

namespace LanbeVio.FileOperations.Dtr
{
    public class ImportParamsInternal : ImportParams
    {
        public string ConfigPath;
        public string SpiegelPath;
        public string MbPath;
        public string AbrePath;
        public ImportParamsInternal(DataControl dc, PositionCollection positions)
            : base(dc, positions, DataExchangeFileFormat.AbisInternal)
        {
        }
    }
}
