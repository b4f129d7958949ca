/*
 * Declares IFC4 defined types, one set type and many select types. Each defined type takes raw
 * attribute text in its constructor and passes it straight to a base such as IfcRealType,
 * IfcStringType, IfcIntType or IfcBooleanType. It then overrides only TypeString to report its
 * upper-case STEP name. Some build on another defined type, such as IfcPositivePlaneAngleMeasure
 * on IfcPlaneAngleMeasure, inheriting that handling while reporting their own name. The select
 * types wrap a single IfcBase passed to their constructor and add nothing else.
 */
using DalneTra.Core;
using DalneTra.Step;

// Generated IFC Schema Ifc4 Types

namespace DalneTra.Ifc4
{
  /// <summary>
  /// Does no parsing of its own. The STEP text goes to IfcRealType as received, and TypeString is
  /// the only thing that sets this type apart from other real measures.
  /// </summary>
  public class IfcPlanarForceMeasure : IfcRealType
  {
    public IfcPlanarForceMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCPLANARFORCEMEASURE"; }
  }
  /// <summary>
  /// Also serves as the base of IfcPositivePlaneAngleMeasure, so a change to its constructor
  /// reaches that subtype too.
  /// </summary>
  public class IfcPlaneAngleMeasure : IfcRealType
  {
    public IfcPlaneAngleMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCPLANEANGLEMEASURE"; }
  }
  /// <summary>
  /// Derives from IfcInteger rather than IfcIntType, so it takes on IfcInteger's behaviour and
  /// overrides only the reported name.
  /// </summary>
  public class IfcPositiveInteger : IfcInteger
  {
    public IfcPositiveInteger(string s) : base(s) { }
    public override string TypeString() { return "IFCPOSITIVEINTEGER"; }
  }
  /// <summary>
  /// Builds on IfcLengthMeasure. The constructor hands the text up the chain, and this TypeString
  /// replaces the inherited one so output keeps the subtype's name.
  /// </summary>
  public class IfcPositiveLengthMeasure : IfcLengthMeasure
  {
    public IfcPositiveLengthMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCPOSITIVELENGTHMEASURE"; }
  }
  /// <summary>
  /// The override here takes precedence over IfcPlaneAngleMeasure's, so an instance reports
  /// IFCPOSITIVEPLANEANGLEMEASURE, not IFCPLANEANGLEMEASURE.
  /// </summary>
  public class IfcPositivePlaneAngleMeasure : IfcPlaneAngleMeasure
  {
    public IfcPositivePlaneAngleMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCPOSITIVEPLANEANGLEMEASURE"; }
  }
  /// <summary>
  /// Derives from IfcRatioMeasure, declared further down. Declaration order does not matter for C#
  /// inheritance.
  /// </summary>
  public class IfcPositiveRatioMeasure : IfcRatioMeasure
  {
    public IfcPositiveRatioMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCPOSITIVERATIOMEASURE"; }
  }
  public class IfcPowerMeasure : IfcRealType
  {
    public IfcPowerMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCPOWERMEASURE"; }
  }
  /// <summary>
  /// Its base is IfcStringType rather than a numeric type, so the text reaches a string base.
  /// </summary>
  public class IfcPresentableText : IfcStringType
  {
    public IfcPresentableText(string s) : base(s) { }
    public override string TypeString() { return "IFCPRESENTABLETEXT"; }
  }
  public class IfcPressureMeasure : IfcRealType
  {
    public IfcPressureMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCPRESSUREMEASURE"; }
  }
  /// <summary>
  /// Defines no ReadStep or DoDebug here, unlike the IFC2x3 list types. Its collection is filled
  /// only through Add.
  /// </summary>
  public class IfcPropertySetDefinitionSet : IfcListType
  {
    /// <summary>
    /// Holds entity references and stays null until the first non-null Add, so Liste can return
    /// null.
    /// </summary>
    SetOf_IfcPropertySetDefinition_1_n liste;
    
    public override string TypeString() { return "IFCPROPERTYSETDEFINITIONSET"; }
    
    /// <summary>
    /// Takes an IfcId reference, not a property set object. Null arguments are dropped, and the set
    /// is created on first use.
    /// </summary>
    public void Add(IfcId ifctype)
    {
      if (ifctype != null)
      {
        if (liste == null)
          liste = new SetOf_IfcPropertySetDefinition_1_n();
        liste.Add(ifctype);
      }
    }
    
    /// <summary>
    /// Returns the field itself, so callers see later Adds through the same object, and get null if
    /// nothing was added.
    /// </summary>
    public SetOf_IfcPropertySetDefinition_1_n Liste { get { return liste; } }
  }
  public class IfcRadioActivityMeasure : IfcRealType
  {
    public IfcRadioActivityMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCRADIOACTIVITYMEASURE"; }
  }
  /// <summary>
  /// Base of IfcPositiveRatioMeasure above, which inherits this constructor path.
  /// </summary>
  public class IfcRatioMeasure : IfcRealType
  {
    public IfcRatioMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCRATIOMEASURE"; }
  }
  /// <summary>
  /// Plain real defined type: the text goes to IfcRealType and the reported name is IFCREAL.
  /// </summary>
  public class IfcReal : IfcRealType
  {
    public IfcReal(string s) : base(s) { }
    public override string TypeString() { return "IFCREAL"; }
  }
  /// <summary>
  /// Like the other rotational types below, it derives directly from IfcRealType, so none of them
  /// is a subclass of another.
  /// </summary>
  public class IfcRotationalFrequencyMeasure : IfcRealType
  {
    public IfcRotationalFrequencyMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCROTATIONALFREQUENCYMEASURE"; }
  }
  public class IfcRotationalMassMeasure : IfcRealType
  {
    public IfcRotationalMassMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCROTATIONALMASSMEASURE"; }
  }
  public class IfcRotationalStiffnessMeasure : IfcRealType
  {
    public IfcRotationalStiffnessMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCROTATIONALSTIFFNESSMEASURE"; }
  }
  public class IfcSectionModulusMeasure : IfcRealType
  {
    public IfcSectionModulusMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSECTIONMODULUSMEASURE"; }
  }
  /// <summary>
  /// The text goes to IfcRealType without conversion in this class.
  /// </summary>
  public class IfcSectionalAreaIntegralMeasure : IfcRealType
  {
    public IfcSectionalAreaIntegralMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSECTIONALAREAINTEGRALMEASURE"; }
  }
  public class IfcShearModulusMeasure : IfcRealType
  {
    public IfcShearModulusMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSHEARMODULUSMEASURE"; }
  }
  public class IfcSolidAngleMeasure : IfcRealType
  {
    public IfcSolidAngleMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSOLIDANGLEMEASURE"; }
  }
  /// <summary>
  /// Level and non-level sound measures are separate direct subclasses of IfcRealType, with no
  /// inheritance between them.
  /// </summary>
  public class IfcSoundPowerLevelMeasure : IfcRealType
  {
    public IfcSoundPowerLevelMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSOUNDPOWERLEVELMEASURE"; }
  }
  public class IfcSoundPowerMeasure : IfcRealType
  {
    public IfcSoundPowerMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSOUNDPOWERMEASURE"; }
  }
  public class IfcSoundPressureLevelMeasure : IfcRealType
  {
    public IfcSoundPressureLevelMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSOUNDPRESSURELEVELMEASURE"; }
  }
  public class IfcSoundPressureMeasure : IfcRealType
  {
    public IfcSoundPressureMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSOUNDPRESSUREMEASURE"; }
  }
  /// <summary>
  /// Only the type name distinguishes it from the other real measures.
  /// </summary>
  public class IfcSpecificHeatCapacityMeasure : IfcRealType
  {
    public IfcSpecificHeatCapacityMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCSPECIFICHEATCAPACITYMEASURE"; }
  }
  /// <summary>
  /// IfcSpecularExponent and IfcSpecularRoughness both sit directly on IfcRealType and differ only
  /// in TypeString.
  /// </summary>
  public class IfcSpecularExponent : IfcRealType
  {
    public IfcSpecularExponent(string s) : base(s) { }
    public override string TypeString() { return "IFCSPECULAREXPONENT"; }
  }
  public class IfcSpecularRoughness : IfcRealType
  {
    public IfcSpecularRoughness(string s) : base(s) { }
    public override string TypeString() { return "IFCSPECULARROUGHNESS"; }
  }
  /// <summary>
  /// Its base is IfcBooleanType rather than a real or string type, so the constructor text goes to
  /// the boolean base.
  /// </summary>
  public class IfcStrippedOptional : IfcBooleanType
  {
    public IfcStrippedOptional(string s) : base(s) { }
    public override string TypeString() { return "IFCSTRIPPEDOPTIONAL"; }
  }
  /// <summary>
  /// Both temperature-change types derive directly from IfcRealType, not from
  /// IfcThermodynamicTemperatureMeasure.
  /// </summary>
  public class IfcTemperatureGradientMeasure : IfcRealType
  {
    public IfcTemperatureGradientMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTEMPERATUREGRADIENTMEASURE"; }
  }
  public class IfcTemperatureRateOfChangeMeasure : IfcRealType
  {
    public IfcTemperatureRateOfChangeMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTEMPERATURERATEOFCHANGEMEASURE"; }
  }
  /// <summary>
  /// IfcText and the text style types that follow all pass their text to IfcStringType and differ
  /// only in the reported name.
  /// </summary>
  public class IfcText : IfcStringType
  {
    public IfcText(string s) : base(s) { }
    public override string TypeString() { return "IFCTEXT"; }
  }
  public class IfcTextAlignment : IfcStringType
  {
    public IfcTextAlignment(string s) : base(s) { }
    public override string TypeString() { return "IFCTEXTALIGNMENT"; }
  }
  public class IfcTextDecoration : IfcStringType
  {
    public IfcTextDecoration(string s) : base(s) { }
    public override string TypeString() { return "IFCTEXTDECORATION"; }
  }
  public class IfcTextFontName : IfcStringType
  {
    public IfcTextFontName(string s) : base(s) { }
    public override string TypeString() { return "IFCTEXTFONTNAME"; }
  }
  public class IfcTextTransformation : IfcStringType
  {
    public IfcTextTransformation(string s) : base(s) { }
    public override string TypeString() { return "IFCTEXTTRANSFORMATION"; }
  }
  /// <summary>
  /// The thermal measures from here to IfcThermodynamicTemperatureMeasure each derive directly from
  /// IfcRealType, with no shared thermal base in C#.
  /// </summary>
  public class IfcThermalAdmittanceMeasure : IfcRealType
  {
    public IfcThermalAdmittanceMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTHERMALADMITTANCEMEASURE"; }
  }
  public class IfcThermalConductivityMeasure : IfcRealType
  {
    public IfcThermalConductivityMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTHERMALCONDUCTIVITYMEASURE"; }
  }
  public class IfcThermalExpansionCoefficientMeasure : IfcRealType
  {
    public IfcThermalExpansionCoefficientMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE"; }
  }
  public class IfcThermalResistanceMeasure : IfcRealType
  {
    public IfcThermalResistanceMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTHERMALRESISTANCEMEASURE"; }
  }
  public class IfcThermalTransmittanceMeasure : IfcRealType
  {
    public IfcThermalTransmittanceMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTHERMALTRANSMITTANCEMEASURE"; }
  }
  public class IfcThermodynamicTemperatureMeasure : IfcRealType
  {
    public IfcThermodynamicTemperatureMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTHERMODYNAMICTEMPERATUREMEASURE"; }
  }
  /// <summary>
  /// IfcTime keeps its value as text through IfcStringType, while IfcTimeStamp uses IfcIntType and
  /// IfcTimeMeasure uses IfcRealType. Choosing among them decides which base receives the text.
  /// </summary>
  public class IfcTime : IfcStringType
  {
    public IfcTime(string s) : base(s) { }
    public override string TypeString() { return "IFCTIME"; }
  }
  public class IfcTimeMeasure : IfcRealType
  {
    public IfcTimeMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTIMEMEASURE"; }
  }
  /// <summary>
  /// Derives from IfcIntType, so the constructor text goes to an integer base, unlike the
  /// string-based IfcTime.
  /// </summary>
  public class IfcTimeStamp : IfcIntType
  {
    public IfcTimeStamp(string s) : base(s) { }
    public override string TypeString() { return "IFCTIMESTAMP"; }
  }
  public class IfcTorqueMeasure : IfcRealType
  {
    public IfcTorqueMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCTORQUEMEASURE"; }
  }
  /// <summary>
  /// String-based, so the constructor text goes to IfcStringType like the other text types.
  /// </summary>
  public class IfcURIReference : IfcStringType
  {
    public IfcURIReference(string s) : base(s) { }
    public override string TypeString() { return "IFCURIREFERENCE"; }
  }
  /// <summary>
  /// Real-based like the volume and warping measures after it, each overriding only TypeString.
  /// </summary>
  public class IfcVaporPermeabilityMeasure : IfcRealType
  {
    public IfcVaporPermeabilityMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCVAPORPERMEABILITYMEASURE"; }
  }
  public class IfcVolumeMeasure : IfcRealType
  {
    public IfcVolumeMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCVOLUMEMEASURE"; }
  }
  public class IfcVolumetricFlowRateMeasure : IfcRealType
  {
    public IfcVolumetricFlowRateMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCVOLUMETRICFLOWRATEMEASURE"; }
  }
  public class IfcWarpingConstantMeasure : IfcRealType
  {
    public IfcWarpingConstantMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCWARPINGCONSTANTMEASURE"; }
  }
  public class IfcWarpingMomentMeasure : IfcRealType
  {
    public IfcWarpingMomentMeasure(string s) : base(s) { }
    public override string TypeString() { return "IFCWARPINGMOMENTMEASURE"; }
  }
  /// <summary>
  /// Last defined type. Its text goes to IfcStringType, and the select wrappers follow.
  /// </summary>
  public class IfcWellKnownTextLiteral : IfcStringType
  {
    public IfcWellKnownTextLiteral(string s) : base(s) { }
    public override string TypeString() { return "IFCWELLKNOWNTEXTLITERAL"; }
  }
  /// <summary>
  /// Each select class from here on forwards the IfcBase it receives to IfcSelect. No class adds a
  /// TypeString override, unlike the defined types above, so any name a select reports comes from
  /// IfcSelect.
  /// </summary>
  public class IfcActorSelect : IfcSelect
  {
    /// <summary>
    /// No check on the kind of IfcBase passed is made here. The class name alone records which
    /// select the value fills.
    /// </summary>
    public IfcActorSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcAppliedValueSelect : IfcSelect
  {
    public IfcAppliedValueSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcAxis2Placement : IfcSelect
  {
    public IfcAxis2Placement(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcBendingParameterSelect : IfcSelect
  {
    public IfcBendingParameterSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcBooleanOperand : IfcSelect
  {
    public IfcBooleanOperand(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcClassificationReferenceSelect : IfcSelect
  {
    public IfcClassificationReferenceSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcClassificationSelect : IfcSelect
  {
    public IfcClassificationSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// IfcColour and IfcColourOrFactor both derive directly from IfcSelect, so a value wrapped as one
  /// is not an instance of the other.
  /// </summary>
  public class IfcColour : IfcSelect
  {
    public IfcColour(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcColourOrFactor : IfcSelect
  {
    public IfcColourOrFactor(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcCoordinateReferenceSystemSelect : IfcSelect
  {
    public IfcCoordinateReferenceSystemSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcCsgSelect : IfcSelect
  {
    public IfcCsgSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcCurveFontOrScaledCurveFontSelect : IfcSelect
  {
    public IfcCurveFontOrScaledCurveFontSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcCurveMeasureSelect : IfcSelect
  {
    public IfcCurveMeasureSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// IfcCurveOnSurface and IfcCurveOrEdgeCurve are unrelated classes with identical bodies.
  /// </summary>
  public class IfcCurveOnSurface : IfcSelect
  {
    public IfcCurveOnSurface(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcCurveOrEdgeCurve : IfcSelect
  {
    public IfcCurveOrEdgeCurve(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcCurveStyleFontSelect : IfcSelect
  {
    public IfcCurveStyleFontSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcDefinitionSelect : IfcSelect
  {
    public IfcDefinitionSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// IfcDerivedMeasureValue, IfcMeasureValue, IfcSimpleValue and IfcValue are separate direct
  /// subclasses of IfcSelect, with no inheritance among them in C#.
  /// </summary>
  public class IfcDerivedMeasureValue : IfcSelect
  {
    public IfcDerivedMeasureValue(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcDocumentSelect : IfcSelect
  {
    public IfcDocumentSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcFillStyleSelect : IfcSelect
  {
    public IfcFillStyleSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcGeometricSetSelect : IfcSelect
  {
    public IfcGeometricSetSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcGridPlacementDirectionSelect : IfcSelect
  {
    public IfcGridPlacementDirectionSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcHatchLineDistanceSelect : IfcSelect
  {
    public IfcHatchLineDistanceSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcInterferenceSelect : IfcSelect
  {
    public IfcInterferenceSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// Wraps one IfcBase like every other select. Nothing here stores more than the single value
  /// passed to the constructor.
  /// </summary>
  public class IfcLayeredItem : IfcSelect
  {
    public IfcLayeredItem(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcLibrarySelect : IfcSelect
  {
    public IfcLibrarySelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcLightDistributionDataSourceSelect : IfcSelect
  {
    public IfcLightDistributionDataSourceSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcMaterialSelect : IfcSelect
  {
    public IfcMaterialSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// A separate class from IfcValue below, so code testing for IfcValue does not match an
  /// IfcMeasureValue.
  /// </summary>
  public class IfcMeasureValue : IfcSelect
  {
    public IfcMeasureValue(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcMetricValueSelect : IfcSelect
  {
    public IfcMetricValueSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// The three subgrade reaction selects have identical bodies, but a value wrapped in one cannot
  /// be cast to another.
  /// </summary>
  public class IfcModulusOfRotationalSubgradeReactionSelect : IfcSelect
  {
    public IfcModulusOfRotationalSubgradeReactionSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcModulusOfSubgradeReactionSelect : IfcSelect
  {
    public IfcModulusOfSubgradeReactionSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcModulusOfTranslationalSubgradeReactionSelect : IfcSelect
  {
    public IfcModulusOfTranslationalSubgradeReactionSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcObjectReferenceSelect : IfcSelect
  {
    public IfcObjectReferenceSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// The wrapped value is fixed at construction, because no member here replaces it afterwards.
  /// </summary>
  public class IfcPointOrVertexPoint : IfcSelect
  {
    public IfcPointOrVertexPoint(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcPresentationStyleSelect : IfcSelect
  {
    public IfcPresentationStyleSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcProcessSelect : IfcSelect
  {
    public IfcProcessSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcProductRepresentationSelect : IfcSelect
  {
    public IfcProductRepresentationSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcProductSelect : IfcSelect
  {
    public IfcProductSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcPropertySetDefinitionSelect : IfcSelect
  {
    public IfcPropertySetDefinitionSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcResourceObjectSelect : IfcSelect
  {
    public IfcResourceObjectSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcResourceSelect : IfcSelect
  {
    public IfcResourceSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcRotationalStiffnessSelect : IfcSelect
  {
    public IfcRotationalStiffnessSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSegmentIndexSelect : IfcSelect
  {
    public IfcSegmentIndexSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// IfcShell and IfcSolidOrShell each derive directly from IfcSelect, so an IfcShell is not an
  /// IfcSolidOrShell in C#.
  /// </summary>
  public class IfcShell : IfcSelect
  {
    public IfcShell(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSimpleValue : IfcSelect
  {
    public IfcSimpleValue(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSizeSelect : IfcSelect
  {
    public IfcSizeSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSolidOrShell : IfcSelect
  {
    public IfcSolidOrShell(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSpaceBoundarySelect : IfcSelect
  {
    public IfcSpaceBoundarySelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSpatialReferenceSelect : IfcSelect
  {
    public IfcSpatialReferenceSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSpecularHighlightSelect : IfcSelect
  {
    public IfcSpecularHighlightSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// The constructor is the only member, and the IfcBase is forwarded unchanged.
  /// </summary>
  public class IfcStructuralActivityAssignmentSelect : IfcSelect
  {
    public IfcStructuralActivityAssignmentSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcStyleAssignmentSelect : IfcSelect
  {
    public IfcStyleAssignmentSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSurfaceOrFaceSurface : IfcSelect
  {
    public IfcSurfaceOrFaceSurface(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcSurfaceStyleElementSelect : IfcSelect
  {
    public IfcSurfaceStyleElementSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcTextFontSelect : IfcSelect
  {
    public IfcTextFontSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcTimeOrRatioSelect : IfcSelect
  {
    public IfcTimeOrRatioSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// IfcTranslationalStiffnessSelect, IfcRotationalStiffnessSelect and IfcWarpingStiffnessSelect
  /// are separate classes despite having matching bodies.
  /// </summary>
  public class IfcTranslationalStiffnessSelect : IfcSelect
  {
    public IfcTranslationalStiffnessSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcTrimmingSelect : IfcSelect
  {
    public IfcTrimmingSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcUnit : IfcSelect
  {
    public IfcUnit(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// Direct subclass of IfcSelect, not a base of the measure and simple value selects.
  /// </summary>
  public class IfcValue : IfcSelect
  {
    public IfcValue(Core.IfcBase ifcb) : base(ifcb) { }
  }
  public class IfcVectorOrDirection : IfcSelect
  {
    public IfcVectorOrDirection(Core.IfcBase ifcb) : base(ifcb) { }
  }
  /// <summary>
  /// Last select wrapper. Like the rest, it forwards its single IfcBase to IfcSelect and defines
  /// nothing else.
  /// </summary>
  public class IfcWarpingStiffnessSelect : IfcSelect
  {
    public IfcWarpingStiffnessSelect(Core.IfcBase ifcb) : base(ifcb) { }
  }
}
