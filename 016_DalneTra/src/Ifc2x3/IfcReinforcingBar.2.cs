using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    IfcReinforcingBar represents a single diameter steel rod used as reinforcement in a reinforced
  ///    concrete member. This element not only specifies the material properties, but also identifies
  ///    the role that the reinforcement bar plays in reinforcing the building structure.
  /// </remarks>
  public class IfcReinforcingBar : IfcReinforcingElement
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    Outside diameter of the rebar. Normally, the total cross sectional area of the reinforcement 
    ///    should be given separately to avoid the over-counting of materials, since the added traditional 
    ///    ribbing of the deformed bar is already incorporated into its cross sectional area.
    /// </summary>
    private IfcPositiveLengthMeasure nominalDiameter;


    /// <summary>
    ///    Total cross section of the reinforcement steel.
    /// </summary>
    private IfcAreaMeasure crossSectionArea;


    /// <summary>
    ///    Length of the main or principal axis of the rebar.
    /// </summary>
    private IfcPositiveLengthMeasure barLength;


    /// <summary>
    ///    Role of the reinforcing bar.
    /// </summary>
    private IfcReinforcingBarRoleEnum barRole;


    /// <summary>
    ///    The surface property of the rebar. In exchange structure.
    /// </summary>
    private IfcReinforcingBarSurfaceEnum barSurface;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Nesting is raised so the superclass output, which includes the steel grade, does not close
      // the record early.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugType(nominalDiameter, ref ds.firstAttrib);
      DebugType(crossSectionArea, ref ds.firstAttrib);
      DebugType(barLength, ref ds.firstAttrib);
      DebugEnum(barRole.ToString("G"), ref ds.firstAttrib);
      DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCREINFORCINGBAR";
    }




    /// <summary>
    ///    Outside diameter of the rebar. Normally, the total cross sectional area of the reinforcement 
    ///    should be given separately to avoid the over-counting of materials, since the added traditional 
    ///    ribbing of the deformed bar is already incorporated into its cross sectional area.
    /// </summary>
    public IfcPositiveLengthMeasure NominalDiameter
    {
      get { return nominalDiameter; }
    }

    /// <summary>
    ///    Total cross section of the reinforcement steel.
    /// </summary>
    public IfcAreaMeasure CrossSectionArea
    {
      get { return crossSectionArea; }
    }

    /// <summary>
    ///    Length of the main or principal axis of the rebar.
    /// </summary>
    public IfcPositiveLengthMeasure BarLength
    {
      get { return barLength; }
    }

    /// <summary>
    ///    Role of the reinforcing bar.
    /// </summary>
    public IfcReinforcingBarRoleEnum BarRole
    {
      get { return barRole; }
    }

    /// <summary>
    ///    The surface property of the rebar. In exchange structure.
    /// </summary>
    public IfcReinforcingBarSurfaceEnum BarSurface
    {
      get { return barSurface; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // The superclass reads everything up to and including SteelGrade before the bar's own
      // attributes.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // Outside diameter of the rebar. Normally, the total cross sectional area of the reinforcement 
      // should be given separately to avoid the over-counting of materials, since the added traditional 
      // ribbing of the deformed bar is already incorporated into its cross sectional area.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        nominalDiameter = new IfcPositiveLengthMeasure(next);
      }

      // Total cross section of the reinforcement steel.
      // Data type : IfcAreaMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        crossSectionArea = new IfcAreaMeasure(next);
      }

      // Length of the main or principal axis of the rebar.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        // BarLength is optional; when it is missing it stays null, and TypeTransferData receives
        // null.
        barLength = new IfcPositiveLengthMeasure(next);
      }

      // Role of the reinforcing bar.
      // Data type : IfcReinforcingBarRoleEnum
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out next))
      {
        // Even though the role is required, a failed parse only leaves barRole at the enum's
        // default member and raises no error.
        Enum.TryParse(next, out barRole);
      }

      // BarSurface is the last attribute, so the outermost reader expects the closing parenthesis
      // after it.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // The surface property of the rebar. In exchange structure.
      // Data type : IfcReinforcingBarSurfaceEnum
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out next))
      {
        Enum.TryParse(next, out barSurface);
      }

    }


    /// <summary>
    ///    TransferData (hook in your output format here)
    ///    Used for export in different formats.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      // At the outer level EntityBegin can reject this type through the transfer options; the
      // whole bar is then skipped.
      if ((ts.nesting == 0) && !ts.EntityBegin(this.TypeString())) { return; }        // ignore this entity via options
      // Raising nesting keeps IfcReinforcingElement.TransferData from returning early, so the base
      // attributes and SteelGrade are passed on.
      ts.nesting++;

      base.TransferData(ts);
      ts.nesting--;

      TypeTransferData(ts, nominalDiameter, "NominalDiameter");
      TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
      TypeTransferData(ts, barLength, "BarLength");
      // When the options ignore unset enums, a NOTDEFINED role is left out of the output;
      // otherwise it is always written.
      if (!ts.IgnoreEnumsNotSet() || (barRole != IfcReinforcingBarRoleEnum.NOTDEFINED)) { ts.AddEnum("BarRole", barRole.ToString("G")); }
      if (!ts.IgnoreEnumsNotSet() || (barSurface != IfcReinforcingBarSurfaceEnum.NOTDEFINED)) { ts.AddEnum("BarSurface", barSurface.ToString("G")); }

      if (ts.nesting == 0)
      {
        // Attached data is sent and the entity is closed only once, at the outermost level, after
        // all attributes.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
