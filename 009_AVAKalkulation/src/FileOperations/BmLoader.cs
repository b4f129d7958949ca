/*
 * Reads Betriebsmittel data from XML, either from a file of its own or from an element inside a
 * larger calculation file. ReadBmData loads the document and hands its root to ReadBmElements.
 * ReadBmElements walks the root's children in document order: K2, K3, K4 and K6 entries are merged
 * into the shared CalcData, and the four Bm list segments are collected into the returned BmData.
 * ReadBetriebsmittel reads the fields that all entity types share, and each subtype reader handles
 * whatever element it hands back. References are resolved against the CalcData as it stands at
 * that moment, so referenced K entries must come earlier in the document.
 */
using System;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;

namespace AVAKalkulation.FileOperations
{
    /// <summary>
    /// 
    /// </summary>
    public class BmLoader : XmlLoader
    {
        /// <summary>
        /// 
        /// </summary>
        public BmLoader(AvaError ae) : base("", ae)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override decimal GetVersion()
        {
            // This is the version reported to the base class. BmSaver.WriteBmDataDocument writes
            // Version 1.1 on its root element, so the two agree.
            return 1.1m;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filePath">Path of file with XML data</param>
        /// <param name="cd"></param>
        /// <returns>Object containing the read data</returns>
        public BmData ReadBmData(string filePath, CalcData cd)
        {
            // FilePath must be set first. It is the path loaded below and also the path passed to
            // every RestoreKRef call while entities are read.
            FilePath = filePath;

            try
            {
                Doc = XDocument.Load(FilePath);

                // An empty root is turned into an exception so that it takes the same error path
                // as a load or parse failure.
                if (Doc.Root == null)
                {
                    throw new XmlException("Datei hat keinen Inhalt!");
                }

                VersionOkOrException();

                return ReadBmElements(Doc.Root, cd);
            }
            catch (Exception e)
            {
                // Every failure in the try is reported through SendError instead of reaching the
                // caller. This includes a parse error, the missing root and anything
                // VersionOkOrException throws.
                SendError(e.Message);
            }

            // On failure the caller gets an empty BmData, not null. K entries already merged into
            // cd before the failure stay there.
            return new BmData();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="el">Main XElement of the XML file</param>
        /// <param name="cd"></param>
        /// <returns>Object containing read data</returns>
        public BmData ReadBmElements(XElement el, CalcData cd)
        {
            // Only the four list segments end up in bm. The K2, K3, K4 and K6 cases write into the
            // shared cd instead, so this method changes cd even when the returned BmData stays
            // empty.
            var bm = new BmData();

            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "GesamtzuschlageEntity":
                        var k2Loader = new K2Loader(Ae);
                        var k2Line = k2Loader.ReadGesamtzuschlageEntity(e);
                        // A K2 line is skipped silently when it is empty or when cd already holds
                        // a line with the same BName, so the first line for a name wins. For
                        // example, an incoming line named X with ANr 3 is dropped if cd already
                        // has any line named X, whatever its number.
                        if (!k2Line.IsEmpty() && cd.K2.Lines.All(existinglines => k2Line.BName != existinglines.BName))
                        {
                            // A missing number (ANr 0), or a line that cd.K2.Lines.Contains
                            // already matches, is given the next free number before the line is
                            // added.
                            if (k2Line.ANr == 0 || cd.K2.Lines.Contains(k2Line))
                            {
                                k2Line.ANr = K2Line.GetNextFreeNumber(cd.K2.Lines);
                            }
                            cd.K2.Lines.Add(k2Line);
                        }
                        break;
                    case "SYDANIX-AVA-K3":
                        var k3Loader = new K3Loader(Ae);
                        var k3Data = k3Loader.ReadK3Elements(e, cd);
                        // Unlike the K2, K4 and K6 cases, K3 data is not compared by name. It is
                        // added when it is not null, not empty and not already contained. It then
                        // always gets a fresh Id from GetNextFreeNumber for LineInfo.Bm, which
                        // overwrites the Id it was read with.
                        if (k3Data != null && !k3Data.IsEmpty() && !cd.K3Col.Contains(k3Data))
                        {
                            k3Data.Id = cd.K3Col.GetNextFreeNumber(K3Line.LineInfo.Bm);
                            cd.K3Col.Add(k3Data);
                        }
                        break;
                    case "K4Line":
                        var k4Loader = new K4Loader(Ae);
                        var k4Line = k4Loader.ReadK4Line(e);
                        // K4 uses the same rule as K2: lines are deduplicated by ZbName, and ZaNr
                        // is renumbered when it is 0 or the line is already contained.
                        if (!k4Line.IsEmpty() && cd.K4.Lines.All(existinglines => k4Line.ZbName != existinglines.ZbName))
                        {
                            if (k4Line.ZaNr == 0 || cd.K4.Lines.Contains(k4Line))
                            {
                                k4Line.ZaNr = K4Line.GetNextFreeNumber(cd.K4.Lines);
                            }
                            cd.K4.Lines.Add(k4Line);
                        }
                        break;
                    case "K6Line":
                        var k6Loader = new K6Loader(Ae);
                        var k6Line = k6Loader.ReadK6Line(e);
                        // K6 lines are deduplicated by ZbBezeichnung instead of a name field.
                        // Numbering follows the same rule as K2 and K4.
                        if (!k6Line.IsEmpty() && cd.K6.Lines.All(existinglines => k6Line.ZbBezeichnung != existinglines.ZbBezeichnung))
                        {
                            if (k6Line.ZaNr == 0 || cd.K6.Lines.Contains(k6Line))
                            {
                                k6Line.ZaNr = K6Line.GetNextFreeNumber(cd.K6.Lines);
                            }
                            cd.K6.Lines.Add(k6Line);
                        }
                        break;
                    case "LohnGehalt":
                        // Each list segment replaces the list in bm, so a second LohnGehalt
                        // element overrides the first instead of adding to it. The same holds for
                        // the other three segments.
                        bm.LohnList = this.ReadLohnLines(e, cd);
                        break;
                    case "Material":
                        bm.MaterialList = this.ReadMaterialLines(e, cd);
                        break;
                    case "Geraet":
                        bm.GeraetList = this.ReadGeraetLines(e, cd);
                        break;
                    case "Nachunternehmer":
                        bm.NachunternehmerList = this.ReadNachunternehmerLines(e, cd);
                        break;
                    default:
                        // Unknown top-level elements are recorded, but reading goes on with the
                        // next element.
                        AddUnknownNodeError(e);
                        break;
                }
            }

            return bm;
        }

        /// <summary>
        /// Builds a fresh collection from the LohnEntity children. An entity that comes back null,
        /// empty or already contained is dropped with a warning, and reading goes on.
        /// </summary>
        private BmCol ReadLohnLines(XElement el, CalcData cd)
        {
            var col = new BmCol();
            var eCol = el.Elements();
            foreach (var e in eCol)
            {
                switch (e.Name.ToString())
                {
                    case "LohnEntity":
                        var bm = this.ReadLohnEntity(e, cd);
                        if (bm != null && !bm.IsEmpty() && !col.Contains(bm))
                        {
                            col.Add(bm);
                        }
                        else
                        {
                            // The warning quotes el.Value, which is the concatenated text of the
                            // whole LohnGehalt segment, not just the entity that failed.
                            SendWarning("Fehler beim Laden des BM/Lohn Segments '{0}'", el.Value);
                        }
                        break;
                    default:
                        this.AddUnknownNodeError(e);
                        break;
                }
            }
            return col;
        }

        /// <summary>
        /// Same pattern as ReadLohnLines, for MaterialEntity children.
        /// </summary>
        private BmCol ReadMaterialLines(XElement el, CalcData cd)
        {
            var col = new BmCol();
            var eCol = el.Elements();
            foreach (var e in eCol)
            {
                switch (e.Name.ToString())
                {
                    case "MaterialEntity":
                        var bm = this.ReadMaterialEntity(e, cd);  
                        if (bm != null && !bm.IsEmpty() && !col.Contains(bm))
                        {
                            col.Add(bm);
                        }
                        else
                        {
                            SendWarning("Fehler beim Laden des BM/Material Segments '{0}'", el.Value);
                        }
                        break;
                    default:
                        AddUnknownNodeError(e);
                        break;
                }
            }
            return col;
        }

        /// <summary>
        /// Same pattern as ReadLohnLines, for GeraetEntity children.
        /// </summary>
        private BmCol ReadGeraetLines(XElement el, CalcData cd)
        {
            var col = new BmCol();
            var eCol = el.Elements();
            foreach (var e in eCol)
            {
                switch (e.Name.ToString())
                {
                    case "GeraetEntity":
                        var bm = this.ReadGeraetEntity(e, cd);
                        if (bm != null && !bm.IsEmpty() && !col.Contains(bm))
                        {
                            col.Add(bm);
                        }
                        else
                        {
                            SendWarning("Fehler beim Laden des BM/Gerät Segments '{0}'", el.Value);
                        }
                        break;
                    default:
                        AddUnknownNodeError(e);
                        break;
                }
            }
            return col;
        }

        /// <summary>
        /// Same pattern as ReadLohnLines, for NachunternehmerEntity children.
        /// </summary>
        private BmCol ReadNachunternehmerLines(XElement el, CalcData cd)
        {
            var col = new BmCol();
            var eCol = el.Elements();
            foreach (var e in eCol)
            {
                switch (e.Name.ToString())
                {
                    case "NachunternehmerEntity":
                        var bm = this.ReadNachunternehmerEntity(e, cd);
                        if (bm != null && !bm.IsEmpty() && !col.Contains(bm))
                        {
                            col.Add(bm);
                        }
                        else
                        {
                            SendWarning("Fehler beim Laden des BM/Nachunternehmer Segments '{0}'", el.Value);
                        }
                        break;
                    default:
                        AddUnknownNodeError(e);
                        break;
                }
            }
            return col;
        }

        /// <summary>
        /// Fills the fields that all Bm subtypes share from the children of el. It stops at the
        /// first child it does not recognise and returns it, or returns null once every child has
        /// been read. Example: for children Name, K4Ref, Einheit it sets Name and returns K4Ref.
        /// Einheit is only read on the caller's next call.
        /// </summary>
        private XElement ReadBetriebsmittel(XElement el, Bm bm, CalcData cd)
        {
            var eCol = el.Elements();
            foreach (var e in eCol)
            {
                switch (e.Name.ToString())
                {
                    case "Name":
                        bm.Name = e.Value;
                        break;
                    case "Bezeichnung":
                        bm.Bezeichnung = e.Value;
                        break;
                    case "Einheit":
                        bm.Einheit = e.Value;
                        break;
                    case "Anmerkung":
                        bm.Anmerkung = e.Value;
                        break;
                    case "Lohn":
                        bm.KostenLohn = ReadDecimal(e);
                        break;
                    case "Sonstiges":
                        bm.KostenSonstiges = ReadDecimal(e);
                        break;
                    case "Zuschlag":
                    // Both Zuschlag and ZuschlagLohn fill the same field. BmSaver writes only
                    // ZuschlagLohn.
                    case "ZuschlagLohn":
                        bm.ZuschlagLohn = ReadDecimal(e);
                        break;
                    case "ZuschlagSonstiges":
                        bm.ZuschlagSonstiges = ReadDecimal(e);
                        break;
                    case "K2RefLohn":
                    // K2Ref is read into K2RefLohn. The stored text is resolved through
                    // RestoreKRef against the K2 lines already in cd. The as cast leaves the field
                    // null if the result is not a K2Line.
                    case "K2Ref":
                        bm.K2RefLohn = FileHandlerCalc.RestoreKRef<K2Line>(e.Value, cd, Ae, FilePath) as K2Line;
                        break;
                    case "K2RefSonstiges":
                        bm.K2RefSonstiges = FileHandlerCalc.RestoreKRef<K2Line>(e.Value, cd, Ae, FilePath) as K2Line;
                        break;
                    default:
                        // Only one subtype-specific element is handed back. The caller resumes
                        // reading with the elements after it.
                        return e;
                }
            }
            // Null tells the subtype reader that no children remain, which ends its loop.
            return null;
        }

        private BmLohn ReadLohnEntity(XElement el, CalcData cd)
        {
            var bm = new BmLohn();
            // Each unrecognised child reaches this switch in turn, and reading of the common
            // fields resumes with the elements after it.
            var element = this.ReadBetriebsmittel(el, bm, cd);
            while (element != null)
            {
                switch (element.Name.ToString())
                {
                    case "K3Ref":
                        // Resolved through RestoreKRef against cd, so the referenced K3 data must
                        // have been read earlier in the document.
                        bm.K3Ref = FileHandlerCalc.RestoreKRef<K3Data>(element.Value, cd, Ae, FilePath) as K3Data;
                        break;
                    default:
                        AddUnknownNodeError(element);
                        break;
                }
                // The temporary element holds copies of the siblings after the handled one. LINQ
                // to XML clones elements that already have a parent when they are added as
                // content, so el is left unchanged, and ElementsAfterSelf on the next pass works
                // on those copies.
                element = this.ReadBetriebsmittel(new XElement(el.Name, element.ElementsAfterSelf()), bm, cd);
            }
            return bm;
        }

        private BmMaterial ReadMaterialEntity(XElement el, CalcData cd)
        {
            var bm = new BmMaterial();
            var element = this.ReadBetriebsmittel(el, bm, cd);
            // Subtype fields may appear anywhere among the common ones, because the loop resumes
            // reading common fields after each one it handles.
            while (element != null)
            {
                switch (element.Name.ToString())
                {
                    case "K4Ref":
                        // Resolved against the K4 lines in cd, so the referenced line must already
                        // have been read.
                        bm.K4Ref = FileHandlerCalc.RestoreKRef<K4Line>(element.Value, cd, Ae, FilePath) as K4Line;
                        break;
                    case "EurobauNr":
                        bm.EurobauNr = element.Value;
                        break;
                    default:
                        AddUnknownNodeError(element);
                        break;
                }
                element = this.ReadBetriebsmittel(new XElement(el.Name, element.ElementsAfterSelf()), bm, cd);
            }
            return bm;
        }

        private BmGeraet ReadGeraetEntity(XElement el, CalcData cd)
        {
            var bm = new BmGeraet();
            var element = this.ReadBetriebsmittel(el, bm, cd);
            while (element != null)
            {
                switch (element.Name.ToString())
                {
                    case "K6Ref":
                        // Resolved against the K6 lines in cd, so the referenced line must already
                        // have been read.
                        bm.K6Ref = FileHandlerCalc.RestoreKRef<K6Line>(element.Value, cd, Ae, FilePath) as K6Line;
                        break;
                    default:
                        AddUnknownNodeError(element);
                        break;
                }
                element = this.ReadBetriebsmittel(new XElement(el.Name, element.ElementsAfterSelf()), bm, cd);
            }
            return bm;
        }

        private BmNachunternehmer ReadNachunternehmerEntity(XElement el, CalcData cd)
        {
            var bm = new BmNachunternehmer();
            var element = this.ReadBetriebsmittel(el, bm, cd);
            while (element != null)
            {
                switch (element.Name.ToString())
                {
                    case "NuType":
                        // ReadEnum takes the target by ref, which C# allows only for a field, so
                        // NuType is a field of BmNachunternehmer.
                        ReadEnum(element, ref bm.NuType);
                        break;
                    case "Summe":
                        bm.Summe = ReadDecimal(element);
                        break;
                    case "AnteilLohn":
                        bm.AnteilLohn = ReadDecimal(element);
                        break;
                    case "AnteilSonstiges":
                        bm.AnteilSonstiges = ReadDecimal(element);
                        break;
                    default:
                        AddUnknownNodeError(element);
                        break;
                }
                element = this.ReadBetriebsmittel(new XElement(el.Name, element.ElementsAfterSelf()), bm, cd);
            }
            return bm;
        }
    }
}
