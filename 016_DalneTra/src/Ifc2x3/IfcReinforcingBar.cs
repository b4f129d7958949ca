/*
 * Holds the reinforcing-bar attributes that follow the inherited reinforcing-element ones and
 * moves them along three paths. ReadStep parses them from a STEP record after the base classes
 * have read theirs, DoDebug prints them after the base values, and TransferData hands them to an
 * IfcTransfer sink. Each path raises a nesting counter around the base call, so only the
 * outermost, most-derived call sees zero and closes the record or opens and ends the transferred
 * entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

public class IfcReinforcingBar : IfcReinforcingElement
{
  private IfcPositiveLengthMeasure nominalDiameter;
  private IfcAreaMeasure           crossSectionArea;
  private IfcPositiveLengthMeasure barLength;
  private IfcReinforcingBarRoleEnum barRole;
  private IfcReinforcingBarSurfaceEnum barSurface;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    // Raising nesting stops the base classes from printing their own closing text, which they
    // print only at zero.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
    IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
    IfcType.DebugType(barLength, ref ds.firstAttrib);
    IfcEntity.DebugEnum(barRole.ToString("G"), ref ds.firstAttrib);
    IfcEntity.DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCREINFORCINGBAR";

  public IfcPositiveLengthMeasure NominalDiameter => nominalDiameter;

  public IfcAreaMeasure CrossSectionArea => crossSectionArea;

  public IfcPositiveLengthMeasure BarLength => barLength;

  public IfcReinforcingBarRoleEnum BarRole => barRole;

  public IfcReinforcingBarSurfaceEnum BarSurface => barSurface;

  public override void ReadStep(IfcReadStruct rs)
  {
    // With nesting raised, no base reader treats its last attribute as the end of the record.
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out var s)) nominalDiameter = new IfcPositiveLengthMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out s)) crossSectionArea = new IfcAreaMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dx, out s)) barLength = new IfcPositiveLengthMeasure(s);

    // If TryParse fails, the field is set to the enum's default value.
    if(rs.reader.ReadNextEnum(RStepOccurrence.Required, dx, out s))
      Enum.TryParse(s, out barRole);

    // Only the outermost reader expects the record's closing parenthesis after the final
    // attribute; under a subclass, a comma follows instead.
    if(rs.reader.nesting == 0) 
      dx = RStepDelimiter.KommaParen;

    if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, dx, out s))
      Enum.TryParse(s, out barSurface);
  }

  public override void TransferData(IfcTransfer ts)
  {
    if(ts.nesting == 0 && !ts.EntityBegin(TypeString()))
      return;

    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;

    IfcBase.TypeTransferData(ts, nominalDiameter, nameof(NominalDiameter));
    IfcBase.TypeTransferData(ts, crossSectionArea, nameof(CrossSectionArea));
    IfcBase.TypeTransferData(ts, barLength, nameof(BarLength));

    // A zero value is written only when the sink does not ask to skip unset enums.
    if(!ts.IgnoreEnumsNotSet() || barRole != 0) ts.AddEnum(nameof(BarRole), barRole.ToString("G"));

    if(!ts.IgnoreEnumsNotSet() || barSurface != 0) ts.AddEnum(nameof(BarSurface), barSurface.ToString("G"));

    if(ts.nesting != 0) return;

    TransferAttached(ts);
    ts.EntityEnd();
  }
}
