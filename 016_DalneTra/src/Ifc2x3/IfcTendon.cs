/*
 * Describes a tendon with a type enum and seven measures. These are read from STEP, printed, and
 * passed to a transfer target after the base reinforcing-element attributes. All three methods
 * keep the same attribute order. Each raises its own nesting counter around the base call, so the
 * base leaves the closing work to the outermost call. Optional measures that were not read stay
 * unassigned and are passed that way to TypeTransferData.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTendon : IfcReinforcingElement {
    private Enums.IfcTendonTypeEnum predefinedType;
    private IfcPositiveLengthMeasure nominalDiameter;
    private IfcAreaMeasure crossSectionArea;
    private IfcForceMeasure tensionForce;
    private IfcPressureMeasure preStress;
    private IfcNormalisedRatioMeasure frictionCoefficient;
    private IfcPositiveLengthMeasure anchorageSlip;
    private IfcPositiveLengthMeasure minCurvatureRadius;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // ToString("G") gives the member name, or the number when the value matches no named member.
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      Core.IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
      Core.IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
      Core.IfcType.DebugType(tensionForce, ref ds.firstAttrib);
      Core.IfcType.DebugType(preStress, ref ds.firstAttrib);
      Core.IfcType.DebugType(frictionCoefficient, ref ds.firstAttrib);
      Core.IfcType.DebugType(anchorageSlip, ref ds.firstAttrib);
      Core.IfcType.DebugType(minCurvatureRadius, ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTENDON";
    }

    public Enums.IfcTendonTypeEnum PredefinedType { get { return predefinedType; } }
    public IfcPositiveLengthMeasure NominalDiameter { get { return nominalDiameter; } }
    public IfcAreaMeasure CrossSectionArea { get { return crossSectionArea; } }
    public IfcForceMeasure TensionForce { get { return tensionForce; } }
    public IfcPressureMeasure PreStress { get { return preStress; } }
    public IfcNormalisedRatioMeasure FrictionCoefficient { get { return frictionCoefficient; } }
    public IfcPositiveLengthMeasure AnchorageSlip { get { return anchorageSlip; } }
    public IfcPositiveLengthMeasure MinCurvatureRadius { get { return minCurvatureRadius; } }

    /// <summary>
    /// predefinedType, nominalDiameter and crossSectionArea are required; the remaining five are
    /// optional.
    /// </summary>
    public override void ReadStep(Core.IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      string str;
      // The enum is read with ReadNextEnum rather than ReadNextAttrib. If TryParse cannot match
      // the text, predefinedType becomes 0.
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delim, out str)) {
        System.Enum.TryParse(str, out predefinedType);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        nominalDiameter = new IfcPositiveLengthMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        crossSectionArea = new IfcAreaMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        tensionForce = new IfcForceMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        preStress = new IfcPressureMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        frictionCoefficient = new IfcNormalisedRatioMeasure(str);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        anchorageSlip = new IfcPositiveLengthMeasure(str);
      }
      // Switch to the closing delimiter just before minCurvatureRadius, the last attribute, but
      // only when this is the outermost reader.
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        minCurvatureRadius = new IfcPositiveLengthMeasure(str);
      }
    }

    /// <summary>
    /// Opens the entity only when called at nesting 0, and returns early if EntityBegin refuses it.
    /// </summary>
    public override void TransferData(Core.IfcTransfer ts) {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // For example, with IgnoreEnumsNotSet true and predefinedType 0, no PredefinedType is added;
      // with it false, the name for 0 is sent.
      if (!ts.IgnoreEnumsNotSet() || (int)predefinedType != 0) {
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      }
      // Measures are passed in the same order they were read, each under its attribute name.
      TypeTransferData(ts, nominalDiameter, "NominalDiameter");
      TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
      TypeTransferData(ts, tensionForce, "TensionForce");
      TypeTransferData(ts, preStress, "PreStress");
      TypeTransferData(ts, frictionCoefficient, "FrictionCoefficient");
      TypeTransferData(ts, anchorageSlip, "AnchorageSlip");
      TypeTransferData(ts, minCurvatureRadius, "MinCurvatureRadius");
      // The outermost call alone adds attached data and closes the entity, and it does so once.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
