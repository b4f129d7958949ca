/*
 * Both exporters inherit everything from LvExportGaebXml32 and override only WriteFile, which
 * receives the finished GAEB object: one writes it as GAEB 90 in code page 850, the other as GAEB
 * 2000 after forcing the ANSI charset.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.V90;
using LanbeVio.Logics.Calculations;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

internal class LvExportGaeb90(
    DataControl dc,
    LvProjectData project,
    CalculatedLeistungsverzeichnisProjekt? clv,
    ExportParamsLv ep,
    AvaError ae)
    : LvExportGaebXml32(dc, project, clv, ep, ae)
{
    protected override void WriteFile(GAEB gaeb)
    {
        // Passing false replaces any existing file instead of appending to it.
        using var writer = new StreamWriter(Ep.FilePath, false, System.Text.Encoding.GetEncoding(850));
        Export.WriteGaeb90(writer, Ae, gaeb);
    }
}

internal class LvExportGaeb2000(
    DataControl dc,
    LvProjectData project,
    CalculatedLeistungsverzeichnisProjekt? clv,
    ExportParamsLv ep,
    AvaError ae)
    : LvExportGaebXml32(dc, project, clv, ep, ae)
{
    protected override void WriteFile(GAEB gaeb)
    {
        // The charset is set first so the encoding derived from it matches what the GAEB header
        // declares.
        gaeb.gaebinfo.charset = Charset.ANSI;
        var enc = V2000.ReaderWriter.CharsetToEncoding(gaeb.gaebinfo.charset.Value);
        using var writer = new StreamWriter(Ep.FilePath, false, enc);
        V2000.Writer.WriteGAEB2000(writer, Ae, false, gaeb);
    }
}
