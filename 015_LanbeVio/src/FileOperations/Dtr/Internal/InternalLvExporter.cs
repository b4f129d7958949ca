/*
 * Exports the positions of a bill of quantities as one record per position. LvExporterRi walks the
 * project's positions and turns each LeistungsPosition into a PositionReIt with a running Id. It
 * passes each record to an ILvExporterRi writer and then calls Finish. There are three writers:
 * JSON with one object per line, XML with one serialized document per record on the same stream,
 * and semicolon-separated CSV with a header row. This exporter constructs the JSON writer. Each
 * writer opens its file in its constructor and keeps it until Finish closes it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using System.Text.Json;

namespace LanbeVio.FileOperations.Dtr.Internal
{
    #region Output Data
    [Serializable]
    public class InfoReit
    {
        public int FileVersion { get; set; }
        public string ProjectName { get; set; }
        public string LvName { get; set; }
        public DateTime Bearbeitungsstand { get; set; }
        public string SelectedVariante { get; set; }

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor, and the serializers fill
        /// properties through the setters.
        /// </summary>
        public InfoReit() { }

        public InfoReit(LvProjectData project)
        {
            FileVersion = 1; //Please increment if PositionReIt changed!
            ProjectName = project.Id.Name;
            LvName = project.Id.LeistungsverzeichnisName;
            Bearbeitungsstand = project.Kenndaten.BearbeitungsstandDate.ToDateTime();
            // Becomes an empty string when no variant group is selected, so it is never null.
            SelectedVariante = project.CurrentVariantengruppe != null ? project.CurrentVariantengruppe.Nummer : "";
        }
    }

    /// <summary>
    /// One record per position. The CSV writer builds its columns by reflection over these public
    /// properties, so adding a property adds a column.
    /// </summary>
    [Serializable]
    public class PositionReIt
    {
        public int Id { get; set; }
        public string PosIdSydanix { get; set; }
        public string PosNumber { get; set; }
        public string Kurztext { get; set; }
        public string Langtext { get; set; }
        public string LangtextPlain { get; set; }
        public string Einheit { get; set; }
        public bool Eventual { get; set; }
        public bool Regie { get; set; }
        public bool GarantierteMenge { get; set; }
        public bool WesentlichePosition { get; set; }
        public decimal MengeIst { get; set; }
        public decimal MengeSoll { get; set; }
        public decimal Einheitspreis { get; set; }

        public PositionReIt() { }

        /// <summary>
        /// Id is not set here; the caller assigns it with an object initializer.
        /// </summary>
        public PositionReIt(LeistungsPosition lp, Positionstext pt, Variantengruppe vg,
            CalculatedLeistungsverzeichnisProjekt clv, ParseParamsDevX ppd, SettingsMengenRounding mro)
        {
            //Fix infos
            PosIdSydanix = lp.PosIndex;
            PosNumber = lp.PrintPosNumber(false, "Z", false);
            Einheit = lp.Einheit?.ToString();

            //Mutable infos
            Eventual = lp.Art != DataTypes.Pos.Enums.PosArt.Normalposition;
            Regie = lp.IsRegiePosition;
            GarantierteMenge = lp.IsGarantiePosition;
            WesentlichePosition = lp.IsWesentlichePosition;
            Kurztext = lp.Stichwort;
            Einheit = EinheitClass.ToString(lp.Einheit, false);
            // Without a position text, Langtext and LangtextPlain stay null.
            if (pt != null)
            {
                // The parse parameters are shared across all positions, so the mode and gap list
                // are reset before each conversion to use this position's gaps.
                ppd.Lpm = LueckenParseMode.Text;
                ppd.ListLuecken = lp.Positionsluecken;
                Langtext = AvaText.Global.InternalToView(pt.GetLangtext(lp.ContentId), ppd);
                LangtextPlain = AvaText.Global.InternalToPlainText(pt.GetLangtext(lp.ContentId), ppd);
            }

            //Menge
            MengeIst = 0;
            // Summed from the quantity using the unit, the rounding settings and the variant
            // group. The result is 0 when the position has no quantity.
            MengeSoll = lp.Menge?.GetSum(lp.Einheit, mro, vg) ?? 0;

            //Einheitspreis
            if (clv != null)
            {
                PositionPreis pp = clv.GetPreis(lp, true, false);
                Einheitspreis = pp.Gesamtpreis;
            }
        }
    }
    #endregion

    public class LvExporterRi : LvExporter
    {
        /// <summary>
        /// Created in the constructor, which creates or truncates the output file before Run is
        /// called.
        /// </summary>
        readonly ILvExporterRi _exporter1;

        #region Construction

        public LvExporterRi(DataControl dc, LvProjectData project, CalculatedLeistungsverzeichnisProjekt clv,
                            ExportParamsLv ep, AvaError ae) : base(dc, project, clv, ep, ae)
        {
            _exporter1 = new LvExportOutRiJson(ep.FilePath);
        }

        #endregion

        public override void Run(LvType lvType)
        {
            var ppd = new ParseParamsDevX(Dc.ConfigPrg, new IRefItem("Export Record-IT"), Ae);
            // Ids count only exported LeistungsPositions, so they have no gaps. For example,
            // positions [LP, other, LP] get Ids 0 and 1.
            int id = 0;
            foreach (var p in Project.Positions)
            {
                // A non-LeistungsPosition gives null here and is skipped.
                var lp = p as LeistungsPosition;
                if (lp == null) continue;
                var pt = Dc.Ptm.GetPositionstext(Project, p, Ae, false);
                var pri = new PositionReIt(lp, pt, Project.CurrentVariantengruppe, Clv, ppd, Dc.Config.Mro) { Id = id };
                id++;
                _exporter1.ExportLine(pri);
            }

            // Closing the writer flushes the buffered lines to the file.
            _exporter1.Finish();
        }
    }

    #region Incoming Data

    public class LvExportOutRiJson : ILvExporterRi
    {
        public StreamWriter Sw;
        public LvExportOutRiJson(string path)
        {
            // FileMode.Create overwrites any existing file at the path.
            var fs = new FileStream(path, FileMode.Create);
            Sw = new StreamWriter(fs);
        }

        public void ExportInfo(InfoReit ire)
        {
            // JsonSerializer.Serialize with default options writes unindented JSON, so each record
            // fits on exactly one line.
            Sw.WriteLine(JsonSerializer.Serialize(ire));
        }

        public void ExportLine(PositionReIt pri)
        {
            Sw.WriteLine(JsonSerializer.Serialize(pri));
        }

        public void Finish()
        {
            Sw.Close();
        }
    }

    public class LvExportOutRiXml : ILvExporterRi
    {
        public StreamWriter Sw;
        readonly XmlSerializer _serializerLine;
        public LvExportOutRiXml(string path)
        {
            var fs = new FileStream(path, FileMode.Create);
            Sw = new StreamWriter(fs);
            // The line serializer is built once and reused for every record, while the info
            // serializer is built per call.
            _serializerLine = new XmlSerializer(typeof(PositionReIt));
        }

        public void ExportInfo(InfoReit ire)
        {
            var serializerInfo = new XmlSerializer(typeof(InfoReit));
            serializerInfo.Serialize(Sw, ire);
        }

        public void ExportLine(PositionReIt pri)
        {
            // Each Serialize call writes a complete XML document with its own declaration, so the
            // file is a sequence of documents.
            _serializerLine.Serialize(Sw, pri);
        }

        public void Finish()
        {
            Sw.Close();
        }
    }

    public class LvExportOutRiCsv : ILvExporterRi
    {
        public StreamWriter Sw;
        bool _isFirstLine;
        const char SeperationChar = ';';
        public LvExportOutRiCsv(string path)
        {
            var fs = new FileStream(path, FileMode.Create);
            Sw = new StreamWriter(fs);
            _isFirstLine = true;
        }

        /// <summary>
        /// Writes one "Name;Value" line per property. Values use their ToString form, so a DateTime
        /// appears in the current culture's format.
        /// </summary>
        public void ExportInfo(InfoReit ire)
        {
            var pinfos = ire.GetType().GetProperties();
            foreach (PropertyInfo pinfo in pinfos)
            {
                var line = new StringBuilder();
                line.Append(pinfo.Name);
                line.Append(SeperationChar);
                line.Append(pinfo.GetValue(ire));
                Sw.WriteLine(line);
            }
        }

        public void ExportLine(PositionReIt pri)
        {
            // The header is written lazily with the first record, so an export without positions
            // has no header row.
            if (_isFirstLine) //Exportiere Propertynamen als erste Linie
            {
                var headerLine = new StringBuilder();
                var headerProperties = pri.GetType().GetProperties();
                foreach (PropertyInfo pinfo in headerProperties)
                {
                    // Langtext and LangtextPlain are skipped by name both here and in the data
                    // rows, which keeps header and value columns aligned.
                    if (pinfo.Name == "Langtext" || pinfo.Name == "LangtextPlain") continue;
                    if (headerLine.Length > 0) headerLine.Append(SeperationChar);
                    headerLine.Append(pinfo.Name);
                }
                Sw.WriteLine(headerLine);
                _isFirstLine = false;
            }
            var line = new StringBuilder();
            var pinfos = pri.GetType().GetProperties();
            foreach (PropertyInfo pinfo in pinfos)
            {
                if (pinfo.Name == "Langtext" || pinfo.Name == "LangtextPlain") continue;
                if (line.Length > 0) line.Append(SeperationChar);
                // A null value appends nothing, which leaves an empty field between separators.
                line.Append(pinfo.GetValue(pri));
            }
            Sw.WriteLine(line);
        }

        public void Finish()
        {
            Sw.Close();
        }
    }

    #endregion
}
