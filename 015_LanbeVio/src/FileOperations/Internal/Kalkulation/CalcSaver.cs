/*
 * Writes a KalkulationData object as XML and can compute a hash of that same XML.
 * WriteCalcElements lays down the CALCDATA root and then each segment in the order CalcLoader
 * reads them back. It delegates K2, K3, K4, K6, Bm and K7 to their own savers, which all write
 * through this saver's writer. Run frames that output as a full document, while ComputeHash
 * renders it into memory instead.
 */
using System.IO;
using System.Xml;
using LanbeVio.DataTypes.Kalkulation;

namespace LanbeVio.FileOperations.Internal.Kalkulation;

public class CalcSaver : XmlSaver
{
    public CalcSaver(string path, XmlWriter writer) : base(path, writer)
    {
    }

    /// <summary>
    /// Runs this instance.
    /// </summary>
    public void Run(KalkulationData kalkulationData)
    {
        this.WriteStartDocument();
        this.WriteCalcElements(kalkulationData);
        this.WriteEndDocument();
    }

    /// <summary>
    /// Renders the data to an in-memory XML stream with the same element order as a saved file. It
    /// returns the MD5 of those bytes as an uppercase hex string, so two objects that serialize
    /// identically get the same hash.
    /// </summary>
    public static string ComputeHash(KalkulationData data)
    {
        using var memoryStream = new MemoryStream();
        using (var innerWriter = XmlWriter.Create(memoryStream, CreateXmlSettings()))
        using (var saver = new CalcSaver(null, innerWriter))
        {
            innerWriter.WriteStartDocument();
            saver.WriteCalcElements(data);
            innerWriter.WriteEndDocument();
            // Flush must come before the stream is read, otherwise buffered output would be
            // missing from the hashed bytes.
            innerWriter.Flush();

            // GetBuffer can be longer than the written data, so the span is cut to Length to hash
            // only the bytes actually written.
            var bytes = memoryStream.GetBuffer().AsSpan(0, (int)memoryStream.Length);
            return Convert.ToHexString(System.Security.Cryptography.MD5.HashData(bytes));
        }
    }

    private void WriteCalcElements(KalkulationData kalkulationData)
    {
        this.WriteStartElementWithProgramVersion("CALCDATA", "Version", "1.1");
        this.WritePrintHeader(kalkulationData.PrintHeader);
        this.WriteK2Data(kalkulationData.K2);
        this.WriteK3DataCol(kalkulationData.K3Col);
        // SelectedK3 is written after all K3 sheets, because the loader resolves it by
        // FileBezeichnung against sheets already read.
        if (kalkulationData.SelectedK3 != null)
        {
            this.WriteString("SelectedK3", kalkulationData.SelectedK3.FileBezeichnung);
        }

        this.WriteK4Data(kalkulationData.K4);
        this.WriteK6Data(kalkulationData.K6);
        this.WriteBmData(kalkulationData.Bm);
        this.WriteK7DataCol(kalkulationData.K7Col);
        this.WriteEndElement();
    }

    private void WritePrintHeader(CalcPrintHeaderData cp)
    {
        this.WriteStartElement("PrintHeader");
        this.WriteString("Projekt", cp.Projekt);
        this.WriteMultilineString("Unternehmen", cp.Unternehmen);
        this.WriteMultilineString("GzUn", cp.GzUn);
        this.WriteMultilineString("GzAg", cp.GzAg);
        this.WriteAvaDateTime("Druckdatum", cp.Druckdatum);
        this.WriteString("Preisinformation", cp.Preisinformation);
        this.WriteEndElement();
    }

    private void WriteK2Data(K2Data k2Data)
    {
        this.WriteStartElement("K2");
        // The sub-saver shares this saver's writer, so its elements land inside the K2 element
        // opened just before.
        var writer = new K2Saver(this.FilePath, this.GetWriter());
        writer.WriteK2(k2Data);
        this.WriteEndElement();
    }

    private void WriteK3DataCol(K3DataCol k3Data)
    {
        // No enclosing element is opened here, unlike the other segments. Sheets are written in
        // sort-id order, each through K3Saver.WriteK3Elements.
        var k3W = new K3Saver(this.FilePath, this.GetWriter());
        foreach (var data in k3Data.GetListBySortId())
        {
            k3W.WriteK3Elements(data);
        }
    }

    private void WriteK4Data(K4Data k4Data)
    {
        this.WriteStartElement("K4");
        var writer = new K4Saver(this.FilePath, this.GetWriter());
        writer.WriteK4(k4Data);
        this.WriteEndElement();
    }

    private void WriteK6Data(K6Data k6Data)
    {
        this.WriteStartElement("K6");
        var writer = new K6Saver(this.FilePath, this.GetWriter());
        writer.WriteK6(k6Data);
        this.WriteEndElement();
    }

    private void WriteBmData(BmData bmData)
    {
        this.WriteStartElement("Bm");
        var writer = new BmSaver(this.FilePath, this.GetWriter());
        // The four referenced-data arguments are null here. SaveBmFile, by contrast, passes the
        // referenced K2, K3, K4 and K6 data for a standalone Bm file.
        writer.WriteBmData(bmData, null, null, null, null);
        this.WriteEndElement();
    }

    private void WriteK7DataCol(K7DataCol k7DataCol)
    {
        this.WriteStartElement("K7Col");
        foreach (var k7 in k7DataCol)
        {
            // Entries without a PosIndex are skipped and do not appear in the file.
            if (!String.IsNullOrEmpty(k7.PosIndex))
            {
                this.WriteStartElement("K7");
                this.WriteK7Calc(k7);
                this.WriteEndElement();
            }
        }

        this.WriteEndElement();
    }

    private void WriteK7Calc(K7Data k7)
    {
        var writer = new K7Saver(string.Empty, this.GetWriter());
        writer.WriteK7Data(k7);
    }
}
