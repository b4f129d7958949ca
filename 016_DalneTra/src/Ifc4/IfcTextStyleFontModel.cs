/*
 * Reads an IFC4 font model: a list of font family names, three optional font descriptors and a
 * required size select, all following the attributes of the predefined text font base. The family
 * list is read element by element until the reader signals its end. Its closing delimiter is then
 * consumed with the same delimiter choice a scalar attribute in that position would use. DoDebug
 * prints the list inside its own parentheses in the same position.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextStyleFontModel
  public class IfcTextStyleFontModel : IfcPreDefinedTextFont
  {
    // Attributes
    private ListOf_IfcTextFontName_1_n fontFamily; // optional
    private IfcFontStyle fontStyle; // optional
    private IfcFontVariant fontVariant; // optional
    private IfcFontWeight fontWeight; // optional
    private IfcSizeSelect fontSize; // select


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // A separate flag for list items keeps the separators inside the parentheses from changing
      // ds.firstAttrib, which governs the attribute-level separators.
      bool printComma = true;
      if (IfcEntity.DebugListOpen(FontFamily, ref ds.firstAttrib))
      {
        foreach (IfcTextFontName item in FontFamily) { IfcType.DebugType(item, ref printComma); }
        Console.Write(")");
      }
      IfcType.DebugType(fontStyle, ref ds.firstAttrib);
      IfcType.DebugType(fontVariant, ref ds.firstAttrib);
      IfcType.DebugType(fontWeight, ref ds.firstAttrib);
      DebugSelect(fontSize, ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTSTYLEFONTMODEL";
    }

    // Attribute getters
    public ListOf_IfcTextFontName_1_n FontFamily { get { return fontFamily; } }
    public IfcFontStyle FontStyle { get { return fontStyle; } }
    public IfcFontVariant FontVariant { get { return fontVariant; } }
    public IfcFontWeight FontWeight { get { return fontWeight; } }
    public IfcSizeSelect FontSize { get { return fontSize; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        // A fresh list is made only when ReadListBegin succeeds, so fontFamily remains null if no
        // list was read.
        fontFamily = new ListOf_IfcTextFontName_1_n();
        bool done = false;
        while (!done)
        {
          // Each element uses KommaParen since any of them may be the last item before the list's
          // own closing parenthesis; ReadAttrib sets done, which is the only way the loop stops.
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var eFontFamily, ref done))
          {
            fontFamily.Add(new IfcTextFontName(eFontFamily));
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eFontStyle)) { fontStyle = new IfcFontStyle(eFontStyle); }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eFontVariant)) { fontVariant = new IfcFontVariant(eFontVariant); }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eFontWeight)) { fontWeight = new IfcFontWeight(eFontWeight); }
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out var eFontSize)) { fontSize = new IfcSizeSelect(eFontSize); }
    }
  }
}
