/*
 * Writes one K7Data object as an XML document that K7Loader reads back. Run opens the document and
 * a root named K7. WriteK7Data then puts the header values directly under that root and, when
 * there are any, the calculation lines inside a CalcLines element, after which Run closes both.
 * Each calculation line becomes an element named after its CalcLineType, which is the name
 * K7Loader dispatches on.
 */
using LanbeVio.DataTypes.Error;
using System;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;
using System.Xml;

namespace AVAKalkulation.FileOperations
{
    /// <summary>
    ///  Saver for K7 XML-Dateien. Usage:
    ///     1.) Start saver using constructor
    ///     2.) Call Run() to store one K7
    ///     3.) Dispose saver
    /// </summary>
    internal class K7Saver : XmlSaver
    {
        #region main interface
        public K7Saver(string path, XmlWriter writer) : base(path, writer) { }
        public void Run(K7Data k7)
        {
            WriteStartDocument();
            WriteStartElement("K7");
            WriteK7Data(k7);
            WriteEndElement();
            WriteEndDocument();
        }
        #endregion

        public void WriteK7Data(K7Data k7)
        {
            WriteString("PosIndex", k7.PosIndex);
            // PosNumber is written before CalcLines; K7Loader relies on that order to prefix its
            // line warnings with the position number.
            WriteString("PosNumber", k7.PosNumber);
            WriteString("Stichwort", k7.Stichwort);
            WriteString("Einheit", k7.Einheit);
            WriteDecimal("Menge", k7.Menge, 2);
            // An empty calculation writes no CalcLines element at all; K7Loader then leaves
            // K7Data.Calc as a new K7Data has it.
            if (k7.Calc.Count > 0)
            {
                WriteStartElement("CalcLines");
                WriteCalcLines(k7.Calc);
                WriteEndElement();
            }
        }

        private void WriteCalcLines(CalcLineCol calcData)
        {
            foreach  (var calcLine in calcData)
            {
                WriteStartElement(calcLine.LType.Name);
                // Id is written for every line type, before the type-specific fields; a line whose
                // LType matches none of the four branches gets only its Id.
                WriteInt("Id", calcLine.LineNumber);
                if (calcLine.LType == CalcLineType.Rechenzeile)
                {
                    // The 'as' cast yields null when the object's runtime type does not match its
                    // LType; the writer then returns early and the element holds just the Id.
                    WriteFormulaElement(calcLine as CalcLineRechenzeile);
                }
                else if (calcLine.LType == CalcLineType.Variable)
                {
                    WriteVariableElement(calcLine as CalcLineVariable);
                }
                else if (calcLine.LType == CalcLineType.Comment)
                {
                    WriteCommentElement(calcLine as CalcLineKommentar);
                }
                else if (calcLine.LType == CalcLineType.Zwischensumme)
                {
                    WriteZwischensummeElement(calcLine as CalcLineZwischensumme);
                }
                WriteEndElement();
            }
        }

        /// <summary>
        /// WirteOut  Formula Element
        /// </summary>
        /// <param name="cf"></param>
        private void WriteFormulaElement(CalcLineRechenzeile cf)
        {
            if (cf == null)
            {
                return;
            }

            // Without a BmRef no BmReference element is written, and K7Loader then warns on load
            // that the line refers to no Betriebsmittel.
            if (cf.BmRef != null)
            {
                WriteString("BmReference", cf.BmRef.Index);
            }
            WriteString("FormelAnsatz", cf.FormelAnsatz);
            WriteDecimal("FormulaResult", cf.FormulaResult, 3);
        }

        private void WriteVariableElement(CalcLineVariable cLine)
        {
            if (cLine == null)
            {
                return;
            }

            WriteString("Bezeichnung", cLine.Bezeichnung);
            WriteString("Variable", cLine.Variable);
            WriteString("FormelAnsatz", cLine.FormelAnsatz);
        }

        private void WriteCommentElement(CalcLineKommentar cLine)
        {
            if (cLine == null)
            {
                return;
            }
            WriteString("Kommentar", cLine.Kommentar);
        }

        private void WriteZwischensummeElement(CalcLineZwischensumme cLine)
        {
            if (cLine == null)
            {
                return;
            }
            WriteString("Title", cLine.Title);
            WriteString("Variable", cLine.Variable);
        }
    }
}
