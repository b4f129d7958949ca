/*
 * Plain holder for importing a Leistungsbuch file: path, format and two flags.
 */
using LanbeVio.DataTypes.Project.Export;

namespace LanbeVio.FileOperations.Dtr
{
    public class ImportParamsLb
    {
        public string FilePath;
        public DataExchangeFileFormat FileFormat;
        public bool IsNewLb;
        public bool IsEntwurf;
    }
}
