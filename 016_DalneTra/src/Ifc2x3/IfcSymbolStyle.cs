/*
 * Adds one required attribute to a presentation style: a select that may hold either an entity
 * reference or an inline typed value. It is read after the base attributes and printed by DoDebug.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcSymbolStyle : IfcPresentationStyle
  {
    private IfcSymbolStyleSelect styleOfSymbol = null;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugSelect(styleOfSymbol, ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCSYMBOLSTYLE";
    }


    public IfcSymbolStyleSelect StyleOfSymbol  { get { return styleOfSymbol; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      // Either form arrives as a generic IfcBase and is wrapped in the select; if nothing is read,
      // styleOfSymbol stays null.
      if (ReadNextIfcIdOrNamedType(rs, DalneTra.Step.RStepOccurrence.Required, delimiter, out IfcBase typeValue)) {
        styleOfSymbol = new IfcSymbolStyleSelect(typeValue);
      }
    }

  }
}
