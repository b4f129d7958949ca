/*
 * Reads an IFC4 text style whose character appearance and text model are stored as entity ids,
 * alongside a required font select and an optional model-or-draughting flag. The ids stay
 * unresolved after ReadStep; the Get methods look them up in ifcDB on demand and cast them to the
 * expected entity class. Attribute order in ReadStep and DoDebug must match the STEP order:
 * appearance, text model, font, flag.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextStyle
  public class IfcTextStyle : IfcPresentationStyle
  {
    // Attributes
    private IfcId textCharacterAppearance; // optional
    private IfcId textStyle; // optional
    private IfcTextFontSelect textFontStyle; // select
    private IfcBoolean modelOrDraughting; // optional


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugIfcId(textCharacterAppearance, ref ds.firstAttrib);
      DebugIfcId(textStyle, ref ds.firstAttrib);
      DebugSelect(textFontStyle, ref ds.firstAttrib);
      IfcType.DebugType( modelOrDraughting, ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTSTYLE";
    }

    // Attribute getters
    public IfcId TextCharacterAppearance { get { return textCharacterAppearance; } }
    public IfcTextStyleForDefinedFont GetTextCharacterAppearance()
    {
      // Returns null both when the optional id was absent and when the stored entity is not an
      // IfcTextStyleForDefinedFont.
      if (textCharacterAppearance != null) { return ifcDB.GetEntity(textCharacterAppearance.DbId) as IfcTextStyleForDefinedFont; }
      else { return null; }
    }
    public IfcId TextStyle { get { return textStyle; } }
    public IfcTextStyleTextModel GetTextStyle()
    {
      if (textStyle != null) { return ifcDB.GetEntity(textStyle.DbId) as IfcTextStyleTextModel; }
      else { return null; }
    }
    public IfcTextFontSelect TextFontStyle { get { return textFontStyle; } }
    public IfcBoolean ModelOrDraughting { get { return modelOrDraughting; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      // IfcId
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref textCharacterAppearance);
      // IfcId
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref textStyle);
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out var eTextFontStyle)) { textFontStyle = new IfcTextFontSelect(eTextFontStyle); }
      // The flag is the final attribute, so the delimiter switches here; the three reads above
      // always use a comma because more attributes follow them.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }

      // If the optional flag is missing, modelOrDraughting is left unassigned.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eModelOrDraughting)) { modelOrDraughting = new IfcBoolean(eModelOrDraughting); }
    }
  }
}
