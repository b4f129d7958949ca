/*
 * Writes one position's calculation as an XML document with a K7 root, in the element layout that
 * K7Loader reads back. Run wraps WriteK7Data, which writes the header values in a fixed order
 * before the calculation lines. Each line becomes an element named after its line type, holding an
 * Id and then the fields for that type.
 */
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using System.Xml;

namespace LanbeVio.FileOperations.Internal.Kalkulation;

internal class K7Saver : XmlSaver
{
  public K7Saver(string path, XmlWriter writer) : base(path, writer){}

  public void Run(K7Data k7)
  {
    WriteStartDocument();
    WriteStartElement("K7");
    WriteK7Data(k7);
    WriteEndElement();
    WriteEndDocument();
  }

  public void WriteK7Data(K7Data k7)
  {
    WriteString("PosIndex", k7.PosIndex);
    WriteString("TextIndex", k7.TextIndex);
    // PosNumber is written before CalcLines because K7Loader uses it to label warnings while
    // reading the lines.
    WriteString("PosNumber", k7.PosNumber);
    WriteString("Stichwort", k7.Stichwort);
    WriteString("Einheit", k7.Einheit);
    WriteDecimal("Menge", k7.Menge, 2);
    // The CalcLines element is left out when there are no lines, so no calculation lines are read
    // back for this position.
    if (k7.Calc.Count > 0)
    {
      WriteStartElement("CalcLines");
      WriteCalcLines(k7.Calc);
      WriteEndElement();
    }
  }

  private void WriteCalcLines(CalcLineCol calcData)
  {
    foreach (CalcLine cl in calcData)
    {
      WriteStartElement(cl.LType.Name);
      WriteInt("Id", cl.LineNumber);
      // Each line is cast with `as` to the class for its type. If the class does not match, the
      // helper gets null and writes nothing, so the element holds only its Id.
      if (cl.LType == CalcLineType.Rechenzeile)
        WriteFormulaElement(cl as CalcLineRechenzeile);
      else if (cl.LType == CalcLineType.Variable)
        WriteVariableElement(cl as CalcLineVariable);
      else if (cl.LType == CalcLineType.Comment)
        WriteCommentElement(cl as CalcLineKommentar);
      else if (cl.LType == CalcLineType.Zwischensumme)
        WriteZwischensummeElement(cl as CalcLineZwischensumme);
      WriteEndElement();
    }
  }

  private void WriteFormulaElement(CalcLineRechenzeile cf)
  {
    if (cf == null)
      return;
    
    // BmReference is left out when no resource is linked, and K7Loader then gives a warning for
    // this line.
    if (cf.BmRef != null)
      WriteString("BmReference", cf.BmRef.Index);
    WriteString("FormelAnsatz", cf.FormelAnsatz);
    WriteDecimal("FormulaResult", cf.FormulaResult, 3);
  }

  private void WriteVariableElement(CalcLineVariable cLine)
  {
    if (cLine == null)
      return;
    WriteString("Bezeichnung", cLine.Bezeichnung);
    WriteString("Variable", cLine.Variable);
    WriteString("FormelAnsatz", cLine.FormelAnsatz);
  }

  private void WriteCommentElement(CalcLineKommentar cLine)
  {
    if (cLine == null)
      return;
    WriteString("Kommentar", cLine.Kommentar);
  }

  private void WriteZwischensummeElement(CalcLineZwischensumme cLine)
  {
    if (cLine == null)
      return;
    WriteString("Title", cLine.Title);
    WriteString("Variable", cLine.Variable);

  }
}
