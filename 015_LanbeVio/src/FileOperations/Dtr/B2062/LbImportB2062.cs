/*
 * Runs the LB reader on the import file, exposes its position text collection as LbTexte and
 * returns the reader's result code.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;

namespace LanbeVio.FileOperations.Dtr.B2062;

public class LbImportB2062(DataControl dc, Leistungsbuch lb, ImportParamsLb ip, AvaError ae)
    : LbImporter(dc, lb, ip, ae)
{
    public override int Run()
    {
        ReadB2062Lb readB2061Lb = new(Dc, Ip.FilePath, Lb, Ae);
        LbTexte = readB2061Lb.LocalPosDic;
        return readB2061Lb.Run();
    }
}
