/*
 * Reads a K7 XML file into a K7Data object: a position's header values plus its calculation lines.
 * Run loads the document, checks the version and passes the root element itself to ReadK7Data.
 * ReadK7Data fills the header fields and hands the CalcLines element to ReadCalcLineCol.
 * ReadCalcLineCol picks a reader for each line by matching element names against CalcLineType
 * names, collects the lines and then calls ReAssemble on the collection. Failures are reported
 * through SendError, SendWarning and AddUnknownNodeError instead of being thrown, and a load that
 * throws returns null.
 */
using System.IO;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;
using AVAKalkulation.Properties;
using System.Xml;

namespace AVAKalkulation.FileOperations
{
    /// <summary>
    /// Deserialisierung einer xml-datei in ein K7Data
    /// </summary>
    internal class K7Loader : XmlLoader
    {
        #region Main Interface

        /// <summary>
        ///     K7Loader Constructor
        /// </summary>
        /// <param name="ae"></param>
        public K7Loader(AvaError ae) : base("", ae)
        {
        }

        /// <summary>
        /// Supported Version of K7-File
        /// </summary>
        /// <returns></returns>
        protected override decimal GetVersion()
        {
            // Version number for this loader; unlike K3Saver, K7Saver opens its root element
            // without a version argument.
            return 1.0m;
        }
        /// <summary>
        ///     Deserialisieren XML-Datei
        /// </summary>
        public K7Data Run(string filePath, CalcData cd)
        {
            // Stays null if loading, the root check or the version check throws.
            K7Data result = null;
            FilePath = filePath;
            try
            {
                Doc = XDocument.Load(FilePath);
                if (Doc.Root == null)
                {
                    throw new XmlException("Datei hat keinen Inhalt!");
                }
                VersionOkOrException();
                // The root itself is read as the K7 container, because K7Saver writes the K7
                // fields directly under the root element.
                result = ReadK7Data(Doc.Root, cd);
            }
            catch (System.Exception ex)
            {
                SendError(ex.Message);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Read K7Data container
        /// </summary>
        /// <param name="el"></param>
        /// <param name="cd">CalcData needed to restore Bm references</param>
        /// <returns></returns>
        public K7Data ReadK7Data(XElement el, CalcData cd)
        {
            var k7 = new K7Data();
            foreach (var subEl in el.Elements())
            {
                // This switch has no default case, unlike the other readers, so unknown children
                // are skipped without an error report.
                switch (subEl.Name.ToString())
                {
                    case "PosIndex":
                        k7.PosIndex = subEl.Value;
                        break;
                    case "PosNumber":
                        k7.PosNumber = subEl.Value;
                        break;
                    case "Menge":
                        k7.Menge = ReadDecimal(subEl);
                        break;
                    case "Stichwort":
                        k7.Stichwort = subEl.Value;
                        break;
                    case "Einheit":
                        k7.Einheit = subEl.Value;
                        break;
                    case "CalcLines":
                        // Passes the PosNumber read so far, used only in warning text. This relies
                        // on PosNumber preceding CalcLines, as K7Saver writes it; otherwise the
                        // warnings get no position prefix.
                        k7.Calc = ReadCalcLineCol(subEl, cd, k7.PosNumber ?? "");
                        break;
                }
            }
            return k7;
        }


        private CalcLineCol ReadCalcLineCol(XElement el, CalcData cd, string posNumber)
        {
            var result = new CalcLineCol();
            foreach (var subEl in el.Elements())
            {
                // The tags are the CalcLineType names that K7Saver writes for each line, so
                // dispatch compares against those same names.
                if (subEl.Name == CalcLineType.Rechenzeile.Name)
                {
                    result.Add(ReadRechenzeile(subEl, cd, posNumber));
                }
                else if (subEl.Name == CalcLineType.Comment.Name) //comment
                {
                    result.Add(ReadComment(subEl));
                }
                else if (subEl.Name == CalcLineType.Variable.Name) //variable
                {
                    result.Add(ReadVariable(subEl));
                }
                else if (subEl.Name == CalcLineType.Zwischensumme.Name)
                {
                    result.Add(ReadZwischensumme(subEl));
                }
                else
                {
                    AddUnknownNodeError(subEl);
                }
            }

            // Called once, after every line has been added, with the shared error object, so it
            // sees the complete collection.
            result.ReAssemble(Ae);
            return result;
        }

        private CalcLineRechenzeile ReadRechenzeile(XElement el, CalcData cd, string posNumber)
        {
            var rowStatistic = new CalcLineRechenzeile();
            foreach (var subEl in el.Elements())
            {
                switch (subEl.Name.ToString())
                {
                    case "Id":
                        rowStatistic.LineNumber = ReadInt(subEl);
                        break;
                    case "BmReference":
                        // The Index text is resolved through the CalcData given to Run; the 'as'
                        // cast yields null when the restored object is not a Bm.
                        rowStatistic.BmRef = FileHandlerCalc.RestoreKRef<Bm>(subEl.Value, cd, Ae, FilePath) as Bm;
                        break;
                    case "FormelAnsatz":
                        rowStatistic.FormelAnsatz = subEl.Value;
                        break;
                    case "FormulaResult":
                        rowStatistic.FormulaResult = ReadDecimal(subEl);
                        break;
                    default:
                        AddUnknownNodeError(subEl);
                        break;
                }
            }

            // BmRef is still null when there was no BmReference element or it could not be
            // restored; the line is kept and only a warning is sent. Example: posNumber "1.2" and
            // LineNr 4 give "Pos 1.2: Rechenzeile 4 verweist auf kein Beitriebsmittel", and an
            // empty posNumber drops the "Pos" prefix.
            if (rowStatistic.BmRef == null) // Wenn Rechenzeile Beitriebsmittel nicht gefunden hat.
            {
                var sb = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(posNumber))
                {
                    sb.Append($"Pos {posNumber}: ");
                }
                sb.Append($"Rechenzeile {rowStatistic.LineNr} verweist auf kein Beitriebsmittel");
                SendWarning(sb.ToString());
            }


            return rowStatistic;
        }

        private CalcLineVariable ReadVariable(XElement el)
        {
            var variable = new CalcLineVariable();
            foreach (var subEl in el.Elements())
            {
                switch (subEl.Name.ToString())
                {
                    case "Id":
                        variable.LineNumber = ReadInt(subEl);
                        break;
                    case "Bezeichnung":
                        variable.Bezeichnung = subEl.Value;
                        break;
                    case "Variable":
                        variable.Variable = subEl.Value;
                        break;
                    case "FormelAnsatz":
                        variable.FormelAnsatz = subEl.Value;
                        break;
                    default:
                        AddUnknownNodeError(subEl);
                        break;
                }
            }

            return variable;
        }

        private CalcLineKommentar ReadComment(XElement el)
        {
            var commentStatistic = new CalcLineKommentar();
            foreach (var subEl in el.Elements())
            {
                switch (subEl.Name.ToString())
                {
                    case "Id":
                        commentStatistic.LineNumber = ReadInt(subEl);
                        break;
                    case "Kommentar":
                        commentStatistic.Kommentar = subEl.Value;
                        break;
                    default:
                        AddUnknownNodeError(subEl);
                        break;
                }
            }

            return commentStatistic;
        }

        private CalcLineZwischensumme ReadZwischensumme(XElement el)
        {
            var result = new CalcLineZwischensumme();
            foreach (var subEl in el.Elements())
            {
                // Only Id and Title are taken. Other children, such as the Variable element
                // K7Saver writes for this line type, are skipped without a report.
                switch (subEl.Name.ToString())
                {
                    case "Id":
                        result.LineNumber = ReadInt(subEl);
                        break;
                    case "Title":
                        result.Title = subEl.Value;
                        break;
                }
            }

            return result;
        }
    }
}
