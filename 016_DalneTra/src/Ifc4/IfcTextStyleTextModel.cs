/*
 * Reads an IFC4 text model made of seven optional attributes: indent, letter spacing, word spacing
 * and line height as size selects, plus alignment, decoration and transformation as typed values.
 * Selects go through ReadNextIfcIdOrNamedType and typed values through ReadNextAttrib, and any
 * absent attribute leaves its field unassigned. DoDebug prints them in the same STEP order in
 * which ReadStep reads them.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextStyleTextModel
  public class IfcTextStyleTextModel : IfcPresentationItem
  {
    // Attributes
    private IfcSizeSelect textIndent; // optional, select
    private IfcTextAlignment textAlign; // optional
    private IfcTextDecoration textDecoration; // optional
    private IfcSizeSelect letterSpacing; // optional, select
    private IfcSizeSelect wordSpacing; // optional, select
    private IfcTextTransformation textTransform; // optional
    private IfcSizeSelect lineHeight; // optional, select


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting around the base call keeps the base from printing the closing parenthesis,
      // so this class's attributes land inside the same printed entity.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugSelect(textIndent, ref ds.firstAttrib);
      IfcType.DebugType(textAlign, ref ds.firstAttrib);
      IfcType.DebugType(textDecoration, ref ds.firstAttrib);
      DebugSelect(letterSpacing, ref ds.firstAttrib);
      DebugSelect(wordSpacing, ref ds.firstAttrib);
      IfcType.DebugType(textTransform, ref ds.firstAttrib);
      DebugSelect(lineHeight, ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTSTYLETEXTMODEL";
    }

    // Attribute getters
    public IfcSizeSelect TextIndent { get { return textIndent; } }
    public IfcTextAlignment TextAlign { get { return textAlign; } }
    public IfcTextDecoration TextDecoration { get { return textDecoration; } }
    public IfcSizeSelect LetterSpacing { get { return letterSpacing; } }
    public IfcSizeSelect WordSpacing { get { return wordSpacing; } }
    public IfcTextTransformation TextTransform { get { return textTransform; } }
    public IfcSizeSelect LineHeight { get { return lineHeight; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      // Every attribute before line height is followed by another, so all of them are read with a
      // plain comma delimiter.
      RStepDelimiter delim = RStepDelimiter.Komma;
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out var eTextIndent)) { textIndent = new IfcSizeSelect(eTextIndent); }
      // Alignment, decoration and transformation are built from the raw attribute value only when
      // the reader reports that one was present.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eTextAlign)) { textAlign = new IfcTextAlignment(eTextAlign); }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eTextDecoration)) { textDecoration = new IfcTextDecoration(eTextDecoration); }
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out var eLetterSpacing)) { letterSpacing = new IfcSizeSelect(eLetterSpacing); }
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out var eWordSpacing)) { wordSpacing = new IfcSizeSelect(eWordSpacing); }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eTextTransform)) { textTransform = new IfcTextTransformation(eTextTransform); }
      // Line height is the final attribute, so it takes KommaParen when this is the outermost
      // reader; a subclass calling with nesting raised keeps the comma.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out var eLineHeight)) { lineHeight = new IfcSizeSelect(eLineHeight); }
    }
  }
}
