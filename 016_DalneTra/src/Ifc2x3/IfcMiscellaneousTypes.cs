/*
 * Defined measure, text and number types, each tying an existing core value class to its own
 * schema name. Every class only forwards its constructor string to IfcRealType, IfcStringType or
 * IfcIntType, which parse and store the value. Each also overrides TypeString. The select debug
 * printer writes that name in front of the value in parentheses, and AddData passes it as the type
 * tag to AddTypeReal, AddTypeString or AddTypeInt. Parsing, null handling and output therefore
 * stay in the core classes, and a class here differs from its parent only in the name it reports.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    // DEFINED TYPE: IfcRotationalMassMeasure
    public class IfcRotationalMassMeasure : IfcRealType
    {
        /// <summary>
        /// The base constructor parses s with the invariant culture and float number rules, so
        /// "1.5E3" stores 1500. A string the parse rejects, such as "1,5" (no thousands separator
        /// is allowed) or an empty one, leaves the value at 0 instead of throwing.
        /// </summary>
        public IfcRotationalMassMeasure(string s) : base(s) { }
        /// <summary>
        /// Replaces the base "REAL" tag. AddData hands this name to AddTypeReal, and DebugSelect
        /// prints it as the prefix, so a value of 2.5 reached through a select shows as
        /// IFCROTATIONALMASSMEASURE(2.5).
        /// </summary>
        public override string TypeString() { return "IFCROTATIONALMASSMEASURE"; }
    }
    // DEFINED TYPE: IfcRotationalStiffnessMeasure
    public class IfcRotationalStiffnessMeasure : IfcRealType
    {
        public IfcRotationalStiffnessMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCROTATIONALSTIFFNESSMEASURE"; }
    }
    // DEFINED TYPE: IfcSecondInMinute
    public class IfcSecondInMinute : IfcRealType
    {
        public IfcSecondInMinute(string s) : base(s) { }
        /// <summary>
        /// Stored as a double, so a fractional input such as "30.25" keeps its fraction rather than
        /// being rounded to whole seconds.
        /// </summary>
        public override string TypeString() { return "IFCSECONDINMINUTE"; }
    }
    // DEFINED TYPE: IfcSectionModulusMeasure
    public class IfcSectionModulusMeasure : IfcRealType
    {
        public IfcSectionModulusMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCSECTIONMODULUSMEASURE"; }
    }
    // DEFINED TYPE: IfcSectionalAreaIntegralMeasure
    public class IfcSectionalAreaIntegralMeasure : IfcRealType
    {
        public IfcSectionalAreaIntegralMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCSECTIONALAREAINTEGRALMEASURE"; }
    }
    // DEFINED TYPE: IfcShearModulusMeasure
    public class IfcShearModulusMeasure : IfcRealType
    {
        public IfcShearModulusMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCSHEARMODULUSMEASURE"; }
    }
    // DEFINED TYPE: IfcSolidAngleMeasure
    public class IfcSolidAngleMeasure : IfcRealType
    {
        public IfcSolidAngleMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCSOLIDANGLEMEASURE"; }
    }
    // DEFINED TYPE: IfcSoundPowerMeasure
    public class IfcSoundPowerMeasure : IfcRealType
    {
        public IfcSoundPowerMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCSOUNDPOWERMEASURE"; }
    }
    // DEFINED TYPE: IfcSoundPressureMeasure
    public class IfcSoundPressureMeasure : IfcRealType
    {
        public IfcSoundPressureMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCSOUNDPRESSUREMEASURE"; }
    }
    // DEFINED TYPE: IfcSpecificHeatCapacityMeasure
    public class IfcSpecificHeatCapacityMeasure : IfcRealType
    {
        public IfcSpecificHeatCapacityMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCSPECIFICHEATCAPACITYMEASURE"; }
    }
    // DEFINED TYPE: IfcSpecularExponent
    public class IfcSpecularExponent : IfcRealType
    {
        public IfcSpecularExponent(string s) : base(s) { }
        public override string TypeString() { return "IFCSPECULAREXPONENT"; }
    }
    // DEFINED TYPE: IfcSpecularRoughness
    public class IfcSpecularRoughness : IfcRealType
    {
        public IfcSpecularRoughness(string s) : base(s) { }
        public override string TypeString() { return "IFCSPECULARROUGHNESS"; }
    }
    // DEFINED TYPE: IfcTemperatureGradientMeasure
    public class IfcTemperatureGradientMeasure : IfcRealType
    {
        public IfcTemperatureGradientMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTEMPERATUREGRADIENTMEASURE"; }
    }
    // DEFINED TYPE: IfcText
    public class IfcText : IfcStringType
    {
        /// <summary>
        /// Null or empty input stores null rather than an empty string. Val still returns "", but
        /// AddData passes the null on to AddTypeString, and DoDebug prints ''.
        /// </summary>
        public IfcText(string s) : base(s) { }
        /// <summary>
        /// Replaces the tag that IfcStringType would otherwise inherit from IfcBase, "UNKNOWNTYPE",
        /// so text values transfer and print under this schema name instead.
        /// </summary>
        public override string TypeString() { return "IFCTEXT"; }
    }
    // DEFINED TYPE: IfcTextAlignment
    public class IfcTextAlignment : IfcStringType
    {
        /// <summary>
        /// SetVal keeps the string exactly as given, with no trimming or case change, so the
        /// alignment keyword is stored and transferred verbatim.
        /// </summary>
        public IfcTextAlignment(string s) : base(s) { }
        public override string TypeString() { return "IFCTEXTALIGNMENT"; }
    }
    // DEFINED TYPE: IfcTextDecoration
    public class IfcTextDecoration : IfcStringType
    {
        public IfcTextDecoration(string s) : base(s) { }
        public override string TypeString() { return "IFCTEXTDECORATION"; }
    }
    // DEFINED TYPE: IfcTextFontName
    public class IfcTextFontName : IfcStringType
    {
        public IfcTextFontName(string s) : base(s) { }
        public override string TypeString() { return "IFCTEXTFONTNAME"; }
    }
    // DEFINED TYPE: IfcTextTransformation
    public class IfcTextTransformation : IfcStringType
    {
        public IfcTextTransformation(string s) : base(s) { }
        public override string TypeString() { return "IFCTEXTTRANSFORMATION"; }
    }
    // DEFINED TYPE: IfcThermalAdmittanceMeasure
    public class IfcThermalAdmittanceMeasure : IfcRealType
    {
        public IfcThermalAdmittanceMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTHERMALADMITTANCEMEASURE"; }
    }
    // DEFINED TYPE: IfcThermalConductivityMeasure
    public class IfcThermalConductivityMeasure : IfcRealType
    {
        public IfcThermalConductivityMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTHERMALCONDUCTIVITYMEASURE"; }
    }
    // DEFINED TYPE: IfcThermalExpansionCoefficientMeasure
    public class IfcThermalExpansionCoefficientMeasure : IfcRealType
    {
        public IfcThermalExpansionCoefficientMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE"; }
    }
    // DEFINED TYPE: IfcThermalResistanceMeasure
    public class IfcThermalResistanceMeasure : IfcRealType
    {
        public IfcThermalResistanceMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTHERMALRESISTANCEMEASURE"; }
    }
    // DEFINED TYPE: IfcThermalTransmittanceMeasure
    public class IfcThermalTransmittanceMeasure : IfcRealType
    {
        public IfcThermalTransmittanceMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTHERMALTRANSMITTANCEMEASURE"; }
    }
    // DEFINED TYPE: IfcThermodynamicTemperatureMeasure
    public class IfcThermodynamicTemperatureMeasure : IfcRealType
    {
        public IfcThermodynamicTemperatureMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTHERMODYNAMICTEMPERATUREMEASURE"; }
    }
    // DEFINED TYPE: IfcTimeMeasure
    public class IfcTimeMeasure : IfcRealType
    {
        public IfcTimeMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTIMEMEASURE"; }
    }
    // DEFINED TYPE: IfcTimeStamp
    public class IfcTimeStamp : IfcIntType
    {
        /// <summary>
        /// Held as a 32-bit int through IfcIntType. "1700000000" fits, but anything above
        /// 2147483647, or any string with a decimal point such as "12.0", fails int.TryParse and
        /// leaves the value at 0.
        /// </summary>
        public IfcTimeStamp(string s) : base(s) { }
        /// <summary>
        /// Replaces the base "INTEGER" tag, so AddTypeInt receives this name with the parsed
        /// number.
        /// </summary>
        public override string TypeString() { return "IFCTIMESTAMP"; }
    }
    // DEFINED TYPE: IfcTorqueMeasure
    public class IfcTorqueMeasure : IfcRealType
    {
        public IfcTorqueMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCTORQUEMEASURE"; }
    }
    // DEFINED TYPE: IfcVaporPermeabilityMeasure
    public class IfcVaporPermeabilityMeasure : IfcRealType
    {
        public IfcVaporPermeabilityMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCVAPORPERMEABILITYMEASURE"; }
    }
    // DEFINED TYPE: IfcVolumeMeasure
    public class IfcVolumeMeasure : IfcRealType
    {
        public IfcVolumeMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCVOLUMEMEASURE"; }
    }
    // DEFINED TYPE: IfcVolumetricFlowRateMeasure
    public class IfcVolumetricFlowRateMeasure : IfcRealType
    {
        public IfcVolumetricFlowRateMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCVOLUMETRICFLOWRATEMEASURE"; }
    }
    // DEFINED TYPE: IfcWarpingConstantMeasure
    public class IfcWarpingConstantMeasure : IfcRealType
    {
        public IfcWarpingConstantMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCWARPINGCONSTANTMEASURE"; }
    }
    // DEFINED TYPE: IfcWarpingMomentMeasure
    public class IfcWarpingMomentMeasure : IfcRealType
    {
        public IfcWarpingMomentMeasure(string s) : base(s) { }
        public override string TypeString() { return "IFCWARPINGMOMENTMEASURE"; }
    }
    // DEFINED TYPE: IfcYearNumber
    public class IfcYearNumber : IfcIntType
    {
        /// <summary>
        /// Uses the same integer parsing. The default integer style accepts a leading sign, so
        /// "-50" stores -50, while any non-digit text stores 0.
        /// </summary>
        public IfcYearNumber(string s) : base(s) { }
        public override string TypeString() { return "IFCYEARNUMBER"; }
    }
}
