/*
 * Holds the reinforcing-mesh attributes that follow the inherited reinforcing-element ones: two
 * optional overall sizes, then diameters, cross-section areas and spacings given as longitudinal
 * and transverse pairs. ReadStep reads them in STEP order after the base classes, DoDebug prints
 * them in the same order, and TransferData passes each to the IfcTransfer sink under its property
 * name. All three share the hierarchy's nesting convention, so only the outermost call closes the
 * record or opens and ends the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

public class IfcReinforcingMesh : IfcReinforcingElement
{
  /// <summary>
  /// The two leading fields are read as optional and may stay null; the six after them are read as
  /// required.
  /// </summary>
  private IfcPositiveLengthMeasure?   meshLength;
  private IfcPositiveLengthMeasure?   meshWidth;
  private IfcPositiveLengthMeasure    longitudinalBarNominalDiameter;
  private IfcPositiveLengthMeasure    transverseBarNominalDiameter;
  private IfcAreaMeasure              longitudinalBarCrossSectionArea;
  private IfcAreaMeasure              transverseBarCrossSectionArea;
  private IfcPositiveLengthMeasure    longitudinalBarSpacing;
  private IfcPositiveLengthMeasure    transverseBarSpacing;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    IfcType.DebugType(meshLength, ref ds.firstAttrib);
    IfcType.DebugType(meshWidth, ref ds.firstAttrib);
    IfcType.DebugType(longitudinalBarNominalDiameter, ref ds.firstAttrib);
    IfcType.DebugType(transverseBarNominalDiameter, ref ds.firstAttrib);
    IfcType.DebugType(longitudinalBarCrossSectionArea, ref ds.firstAttrib);
    IfcType.DebugType(transverseBarCrossSectionArea, ref ds.firstAttrib);
    IfcType.DebugType(longitudinalBarSpacing, ref ds.firstAttrib);
    IfcType.DebugType(transverseBarSpacing, ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCREINFORCINGMESH";

  public IfcPositiveLengthMeasure? MeshLength => meshLength;

  public IfcPositiveLengthMeasure? MeshWidth => meshWidth;

  public IfcPositiveLengthMeasure LongitudinalBarNominalDiameter => longitudinalBarNominalDiameter;

  public IfcPositiveLengthMeasure TransverseBarNominalDiameter => transverseBarNominalDiameter;

  public IfcAreaMeasure LongitudinalBarCrossSectionArea => longitudinalBarCrossSectionArea;

  public IfcAreaMeasure TransverseBarCrossSectionArea => transverseBarCrossSectionArea;

  public IfcPositiveLengthMeasure LongitudinalBarSpacing => longitudinalBarSpacing;

  public IfcPositiveLengthMeasure TransverseBarSpacing => transverseBarSpacing;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    // These reads must follow the attribute order of the STEP record, and each field is assigned
    // only when the reader reports a value.
    if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dx, out var s)) meshLength = new IfcPositiveLengthMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dx, out s)) meshWidth = new IfcPositiveLengthMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out s)) longitudinalBarNominalDiameter = new IfcPositiveLengthMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out s)) transverseBarNominalDiameter = new IfcPositiveLengthMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out s)) longitudinalBarCrossSectionArea = new IfcAreaMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out s)) transverseBarCrossSectionArea = new IfcAreaMeasure(s);

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out s)) longitudinalBarSpacing = new IfcPositiveLengthMeasure(s);

    // Only the transverse spacing, the record's final attribute, is read with the
    // closing-parenthesis delimiter, and only when no subclass is reading.
    if(rs.reader.nesting == 0) 
      dx = RStepDelimiter.KommaParen;

    if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, dx, out s)) transverseBarSpacing = new IfcPositiveLengthMeasure(s);
  }

  public override void TransferData(IfcTransfer ts)
  {
    // When EntityBegin declines this entity, nothing is transferred, not even the base attributes.
    if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;

    IfcBase.TypeTransferData(ts, meshLength, nameof(MeshLength));
    IfcBase.TypeTransferData(ts, meshWidth, nameof(MeshWidth));
    IfcBase.TypeTransferData(ts, longitudinalBarNominalDiameter, nameof(LongitudinalBarNominalDiameter));
    IfcBase.TypeTransferData(ts, transverseBarNominalDiameter, nameof(TransverseBarNominalDiameter));
    IfcBase.TypeTransferData(ts, longitudinalBarCrossSectionArea, nameof(LongitudinalBarCrossSectionArea));
    IfcBase.TypeTransferData(ts, transverseBarCrossSectionArea, nameof(TransverseBarCrossSectionArea));
    IfcBase.TypeTransferData(ts, longitudinalBarSpacing, nameof(LongitudinalBarSpacing));
    IfcBase.TypeTransferData(ts, transverseBarSpacing, nameof(TransverseBarSpacing));

    // When a subclass calls this as its base, it stops here and leaves TransferAttached and
    // EntityEnd to the subclass's outermost call.
    if(ts.nesting != 0) return;

    TransferAttached(ts);
    ts.EntityEnd();
  }
}
