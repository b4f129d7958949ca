using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextStyleForDefinedFont
  public class IfcTextStyleForDefinedFont : IfcPresentationItem
  {
    // Attributes
    private IfcColour colour; // select
    /// <summary>
    /// Optional; stays null when the file gives no value.
    /// </summary>
    private IfcColour backgroundColour; // select


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting while the base prints makes it skip its closing parenthesis, so only the
      // outermost class ends the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugSelect(colour, ref ds.firstAttrib);
      DebugSelect(backgroundColour, ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTSTYLEFORDEFINEDFONT";
    }

    // Attribute getters
    public IfcColour Colour { get { return colour; } }
    public IfcColour BackgroundColour { get { return backgroundColour; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      // The base reads with nesting above zero, so it leaves the closing parenthesis to this
      // class.
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out var eColour)) { colour = new IfcColour(eColour); }
      // backgroundColour is the last attribute, so at the outermost level it also consumes the
      // closing parenthesis.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out var eBackgroundColour)) { backgroundColour = new IfcColour(eBackgroundColour); }
    }
  }
}
