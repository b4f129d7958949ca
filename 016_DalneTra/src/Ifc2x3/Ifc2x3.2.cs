/*
 * Maps upper-case type tags to small value classes, one class per tag, each built from a content
 * string. IfcTypeFactory.CreateType takes a tag and the raw content, picks the class whose tag
 * matches exactly, and returns a fresh instance built from that content. Each class reports the
 * same tag back from TypeString, so a value made from "IFCLABEL" answers "IFCLABEL". The classes
 * keep no state of their own: every constructor shown hands the string to its base class, and
 * nothing is shared between calls or instances. Several classes extend another class from this
 * set, such as IfcPositiveLengthMeasure extending IfcLengthMeasure, and still override TypeString
 * to report their own tag.
 */
using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
/// <summary>
/// The base is written with its full namespace because, inside DalneTra.Ifc2x3, the bare name
/// IfcTypeFactory resolves to this class ahead of anything brought in by the using directive.
/// Without the prefix the class would name itself as its base and would not compile.
/// </summary>
public class IfcTypeFactory : DalneTra.Core.IfcTypeFactory
{
	/// <summary>
	/// Returns a new object on every call with no caching, so two calls with the same arguments
	/// give two distinct instances. The name must match a case label exactly, because C# string
	/// switches compare ordinally and case-sensitively. For example, "IfcLabel" or " IFCLABEL"
	/// falls through to the default and yields null, and so does a null name. Callers must
	/// therefore check the result for null. The content string is forwarded unchanged; any reading
	/// or checking of it happens in the constructors' base classes, not here.
	/// </summary>
	public override DalneTra.Core.IfcType CreateType(string name, string content)
	{
		// The order of the cases has no effect on the result, since each label is a distinct
		// constant. A new tag can go anywhere, but repeating an existing label is a compile error.
		// Example: name "IFCAREAMEASURE" with content "12.5" reaches the IFCAREAMEASURE case and
		// returns an IfcAreaMeasure constructed from "12.5".
		switch(name)
		{
			// For every class declared below, the case that creates it uses the same tag its
			// TypeString returns. That keeps a created value's reported tag equal to the name it
			// was looked up by, and a new case should keep the same pairing.
			case "IFCABSORBEDDOSEMEASURE": return new IfcAbsorbedDoseMeasure(content);
			case "IFCACCELERATIONMEASURE": return new IfcAccelerationMeasure(content);
			case "IFCAMOUNTOFSUBSTANCEMEASURE": return new IfcAmountOfSubstanceMeasure(content);
			case "IFCANGULARVELOCITYMEASURE": return new IfcAngularVelocityMeasure(content);
			case "IFCAREAMEASURE": return new IfcAreaMeasure(content);
			case "IFCBOOLEAN": return new IfcBoolean(content);
			case "IFCBOXALIGNMENT": return new IfcBoxAlignment(content);
			// This case and the next call a constructor with no arguments, unlike their
			// neighbours. The content string passed in is therefore not used for these two tags.
			case "IFCCOMPLEXNUMBER": return new IfcComplexNumber();
			case "IFCCOMPOUNDPLANEANGLEMEASURE": return new IfcCompoundPlaneAngleMeasure();
			case "IFCCONTEXTDEPENDENTMEASURE": return new IfcContextDependentMeasure(content);
			case "IFCCOUNTMEASURE": return new IfcCountMeasure(content);
			case "IFCCURVATUREMEASURE": return new IfcCurvatureMeasure(content);
			case "IFCDAYINMONTHNUMBER": return new IfcDayInMonthNumber(content);
			case "IFCDAYLIGHTSAVINGHOUR": return new IfcDaylightSavingHour(content);
			case "IFCDESCRIPTIVEMEASURE": return new IfcDescriptiveMeasure(content);
			case "IFCDIMENSIONCOUNT": return new IfcDimensionCount(content);
			case "IFCDOSEEQUIVALENTMEASURE": return new IfcDoseEquivalentMeasure(content);
			case "IFCDYNAMICVISCOSITYMEASURE": return new IfcDynamicViscosityMeasure(content);
			case "IFCELECTRICCAPACITANCEMEASURE": return new IfcElectricCapacitanceMeasure(content);
			case "IFCELECTRICCHARGEMEASURE": return new IfcElectricChargeMeasure(content);
			case "IFCELECTRICCONDUCTANCEMEASURE": return new IfcElectricConductanceMeasure(content);
			case "IFCELECTRICCURRENTMEASURE": return new IfcElectricCurrentMeasure(content);
			case "IFCELECTRICRESISTANCEMEASURE": return new IfcElectricResistanceMeasure(content);
			case "IFCELECTRICVOLTAGEMEASURE": return new IfcElectricVoltageMeasure(content);
			case "IFCENERGYMEASURE": return new IfcEnergyMeasure(content);
			case "IFCFONTSTYLE": return new IfcFontStyle(content);
			case "IFCFONTVARIANT": return new IfcFontVariant(content);
			case "IFCFONTWEIGHT": return new IfcFontWeight(content);
			case "IFCFORCEMEASURE": return new IfcForceMeasure(content);
			case "IFCFREQUENCYMEASURE": return new IfcFrequencyMeasure(content);
			case "IFCHEATFLUXDENSITYMEASURE": return new IfcHeatFluxDensityMeasure(content);
			case "IFCHEATINGVALUEMEASURE": return new IfcHeatingValueMeasure(content);
			case "IFCHOURINDAY": return new IfcHourInDay(content);
			// IFCIDENTIFIER maps to a class on IfcStringType, while most measure tags map to
			// IfcRealType subclasses. The factory treats them all alike, and only the chosen
			// class's base decides how the content is interpreted.
			case "IFCIDENTIFIER": return new IfcIdentifier(content);
			case "IFCILLUMINANCEMEASURE": return new IfcIlluminanceMeasure(content);
			case "IFCINDUCTANCEMEASURE": return new IfcInductanceMeasure(content);
			case "IFCINTEGER": return new IfcInteger(content);
			case "IFCINTEGERCOUNTRATEMEASURE": return new IfcIntegerCountRateMeasure(content);
			case "IFCIONCONCENTRATIONMEASURE": return new IfcIonConcentrationMeasure(content);
			case "IFCISOTHERMALMOISTURECAPACITYMEASURE": return new IfcIsothermalMoistureCapacityMeasure(content);
			case "IFCKINEMATICVISCOSITYMEASURE": return new IfcKinematicViscosityMeasure(content);
			case "IFCLABEL": return new IfcLabel(content);
			case "IFCLENGTHMEASURE": return new IfcLengthMeasure(content);
			case "IFCLINEARFORCEMEASURE": return new IfcLinearForceMeasure(content);
			case "IFCLINEARMOMENTMEASURE": return new IfcLinearMomentMeasure(content);
			case "IFCLINEARSTIFFNESSMEASURE": return new IfcLinearStiffnessMeasure(content);
			case "IFCLINEARVELOCITYMEASURE": return new IfcLinearVelocityMeasure(content);
			case "IFCLOGICAL": return new IfcLogical(content);
			case "IFCLUMINOUSFLUXMEASURE": return new IfcLuminousFluxMeasure(content);
			case "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE": return new IfcLuminousIntensityDistributionMeasure(content);
			case "IFCLUMINOUSINTENSITYMEASURE": return new IfcLuminousIntensityMeasure(content);
			case "IFCMAGNETICFLUXDENSITYMEASURE": return new IfcMagneticFluxDensityMeasure(content);
			case "IFCMAGNETICFLUXMEASURE": return new IfcMagneticFluxMeasure(content);
			case "IFCMASSDENSITYMEASURE": return new IfcMassDensityMeasure(content);
			case "IFCMASSFLOWRATEMEASURE": return new IfcMassFlowRateMeasure(content);
			case "IFCMASSMEASURE": return new IfcMassMeasure(content);
			case "IFCMASSPERLENGTHMEASURE": return new IfcMassPerLengthMeasure(content);
			case "IFCMINUTEINHOUR": return new IfcMinuteInHour(content);
			case "IFCMODULUSOFELASTICITYMEASURE": return new IfcModulusOfElasticityMeasure(content);
			case "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE": return new IfcModulusOfLinearSubgradeReactionMeasure(content);
			case "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE": return new IfcModulusOfRotationalSubgradeReactionMeasure(content);
			case "IFCMODULUSOFSUBGRADEREACTIONMEASURE": return new IfcModulusOfSubgradeReactionMeasure(content);
			case "IFCMOISTUREDIFFUSIVITYMEASURE": return new IfcMoistureDiffusivityMeasure(content);
			case "IFCMOLECULARWEIGHTMEASURE": return new IfcMolecularWeightMeasure(content);
			case "IFCMOMENTOFINERTIAMEASURE": return new IfcMomentOfInertiaMeasure(content);
			case "IFCMONETARYMEASURE": return new IfcMonetaryMeasure(content);
			case "IFCMONTHINYEARNUMBER": return new IfcMonthInYearNumber(content);
			case "IFCNORMALISEDRATIOMEASURE": return new IfcNormalisedRatioMeasure(content);
			case "IFCNUMERICMEASURE": return new IfcNumericMeasure(content);
			// The tag is written entirely in capitals while the class keeps mixed case, so
			// IFCPHMEASURE maps to IfcPHMeasure. Lookup is by tag only, never by class name.
			case "IFCPHMEASURE": return new IfcPHMeasure(content);
			case "IFCPARAMETERVALUE": return new IfcParameterValue(content);
			case "IFCPLANARFORCEMEASURE": return new IfcPlanarForceMeasure(content);
			case "IFCPLANEANGLEMEASURE": return new IfcPlaneAngleMeasure(content);
			case "IFCPOSITIVELENGTHMEASURE": return new IfcPositiveLengthMeasure(content);
			case "IFCPOSITIVEPLANEANGLEMEASURE": return new IfcPositivePlaneAngleMeasure(content);
			case "IFCPOSITIVERATIOMEASURE": return new IfcPositiveRatioMeasure(content);
			case "IFCPOWERMEASURE": return new IfcPowerMeasure(content);
			case "IFCPRESENTABLETEXT": return new IfcPresentableText(content);
			case "IFCPRESSUREMEASURE": return new IfcPressureMeasure(content);
			case "IFCRADIOACTIVITYMEASURE": return new IfcRadioActivityMeasure(content);
			case "IFCRATIOMEASURE": return new IfcRatioMeasure(content);
			case "IFCREAL": return new IfcReal(content);
			case "IFCROTATIONALFREQUENCYMEASURE": return new IfcRotationalFrequencyMeasure(content);
			case "IFCROTATIONALMASSMEASURE": return new IfcRotationalMassMeasure(content);
			case "IFCROTATIONALSTIFFNESSMEASURE": return new IfcRotationalStiffnessMeasure(content);
			case "IFCSECONDINMINUTE": return new IfcSecondInMinute(content);
			case "IFCSECTIONMODULUSMEASURE": return new IfcSectionModulusMeasure(content);
			case "IFCSECTIONALAREAINTEGRALMEASURE": return new IfcSectionalAreaIntegralMeasure(content);
			case "IFCSHEARMODULUSMEASURE": return new IfcShearModulusMeasure(content);
			case "IFCSOLIDANGLEMEASURE": return new IfcSolidAngleMeasure(content);
			case "IFCSOUNDPOWERMEASURE": return new IfcSoundPowerMeasure(content);
			case "IFCSOUNDPRESSUREMEASURE": return new IfcSoundPressureMeasure(content);
			case "IFCSPECIFICHEATCAPACITYMEASURE": return new IfcSpecificHeatCapacityMeasure(content);
			case "IFCSPECULAREXPONENT": return new IfcSpecularExponent(content);
			case "IFCSPECULARROUGHNESS": return new IfcSpecularRoughness(content);
			case "IFCTEMPERATUREGRADIENTMEASURE": return new IfcTemperatureGradientMeasure(content);
			case "IFCTEXT": return new IfcText(content);
			case "IFCTEXTALIGNMENT": return new IfcTextAlignment(content);
			case "IFCTEXTDECORATION": return new IfcTextDecoration(content);
			case "IFCTEXTFONTNAME": return new IfcTextFontName(content);
			case "IFCTEXTTRANSFORMATION": return new IfcTextTransformation(content);
			case "IFCTHERMALADMITTANCEMEASURE": return new IfcThermalAdmittanceMeasure(content);
			case "IFCTHERMALCONDUCTIVITYMEASURE": return new IfcThermalConductivityMeasure(content);
			case "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE": return new IfcThermalExpansionCoefficientMeasure(content);
			case "IFCTHERMALRESISTANCEMEASURE": return new IfcThermalResistanceMeasure(content);
			case "IFCTHERMALTRANSMITTANCEMEASURE": return new IfcThermalTransmittanceMeasure(content);
			case "IFCTHERMODYNAMICTEMPERATUREMEASURE": return new IfcThermodynamicTemperatureMeasure(content);
			case "IFCTIMEMEASURE": return new IfcTimeMeasure(content);
			case "IFCTIMESTAMP": return new IfcTimeStamp(content);
			case "IFCTORQUEMEASURE": return new IfcTorqueMeasure(content);
			case "IFCVAPORPERMEABILITYMEASURE": return new IfcVaporPermeabilityMeasure(content);
			case "IFCVOLUMEMEASURE": return new IfcVolumeMeasure(content);
			case "IFCVOLUMETRICFLOWRATEMEASURE": return new IfcVolumetricFlowRateMeasure(content);
			case "IFCWARPINGCONSTANTMEASURE": return new IfcWarpingConstantMeasure(content);
			case "IFCWARPINGMOMENTMEASURE": return new IfcWarpingMomentMeasure(content);
			case "IFCYEARNUMBER": return new IfcYearNumber(content);

			// Any name without a case lands here, including a null name. IFCGLOBALLYUNIQUEID is
			// one such name even though a class reporting that tag is declared below, so
			// CreateType never returns that type.
			default: return null;
		}
	}
}

}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Every class from here on has the same two members. The constructor passes the content string
/// straight to its base class, and the TypeString override returns the tag the factory matches on.
/// IfcAbsorbedDoseMeasure is one of the many IfcRealType subclasses that differ only in name and
/// tag.
/// </summary>
public class IfcAbsorbedDoseMeasure : IfcRealType
{
	/// <summary>
	/// No validation happens at this level. Whatever the base constructor does with the string,
	/// including with null or empty input, is the only handling it gets.
	/// </summary>
	public IfcAbsorbedDoseMeasure(string s): base(s) {}
	/// <summary>
	/// The returned text equals the factory key, so CreateType("IFCABSORBEDDOSEMEASURE",
	/// c).TypeString() gives "IFCABSORBEDDOSEMEASURE" back.
	/// </summary>
	public override string TypeString()
	{
		return "IFCABSORBEDDOSEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcAccelerationMeasure : IfcRealType
{
	public IfcAccelerationMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCACCELERATIONMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcAmountOfSubstanceMeasure : IfcRealType
{
	public IfcAmountOfSubstanceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCAMOUNTOFSUBSTANCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcAngularVelocityMeasure : IfcRealType
{
	public IfcAngularVelocityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCANGULARVELOCITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcAreaMeasure : IfcRealType
{
	public IfcAreaMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCAREAMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcBooleanType, the only class in this set on that base. Boolean content is thus handled
/// apart from IfcLogical, which uses IfcLogicalType.
/// </summary>
public class IfcBoolean : IfcBooleanType
{
	public IfcBoolean(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCBOOLEAN";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcLabel rather than IfcStringType directly, so an IfcBoxAlignment is accepted wherever
/// an IfcLabel is expected. Overriding TypeString again makes it report IFCBOXALIGNMENT instead of
/// the inherited IFCLABEL.
/// </summary>
public class IfcBoxAlignment : IfcLabel
{
	public IfcBoxAlignment(string s): base(s) {}
	/// <summary>
	/// Without this override the call would reach IfcLabel's version and return "IFCLABEL", so the
	/// reported tag would no longer match the factory key.
	/// </summary>
	public override string TypeString()
	{
		return "IFCBOXALIGNMENT";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcContextDependentMeasure : IfcRealType
{
	public IfcContextDependentMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCCONTEXTDEPENDENTMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcNumberType rather than IfcIntType or IfcRealType, the same base as IfcNumericMeasure.
/// Its content follows that base's handling rather than the integer or real handling.
/// </summary>
public class IfcCountMeasure : IfcNumberType
{
	public IfcCountMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCCOUNTMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcCurvatureMeasure : IfcRealType
{
	public IfcCurvatureMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCCURVATUREMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Adds nothing to IfcIntType beyond its tag, as do IfcHourInDay, IfcMinuteInHour,
/// IfcMonthInYearNumber and IfcDaylightSavingHour. Any limit on the number would have to come from
/// the base, since none is applied here.
/// </summary>
public class IfcDayInMonthNumber : IfcIntType
{
	public IfcDayInMonthNumber(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCDAYINMONTHNUMBER";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcDaylightSavingHour : IfcIntType
{
	public IfcDaylightSavingHour(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCDAYLIGHTSAVINGHOUR";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcStringType, so it sits with the text classes such as IfcLabel and IfcIdentifier
/// rather than with the numeric measures, despite its name.
/// </summary>
public class IfcDescriptiveMeasure : IfcStringType
{
	public IfcDescriptiveMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCDESCRIPTIVEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcDimensionCount : IfcIntType
{
	public IfcDimensionCount(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCDIMENSIONCOUNT";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcDoseEquivalentMeasure : IfcRealType
{
	public IfcDoseEquivalentMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCDOSEEQUIVALENTMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcDynamicViscosityMeasure : IfcRealType
{
	public IfcDynamicViscosityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCDYNAMICVISCOSITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcElectricCapacitanceMeasure : IfcRealType
{
	public IfcElectricCapacitanceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCELECTRICCAPACITANCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcElectricChargeMeasure : IfcRealType
{
	public IfcElectricChargeMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCELECTRICCHARGEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcElectricConductanceMeasure : IfcRealType
{
	public IfcElectricConductanceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCELECTRICCONDUCTANCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcElectricCurrentMeasure : IfcRealType
{
	public IfcElectricCurrentMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCELECTRICCURRENTMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcElectricResistanceMeasure : IfcRealType
{
	public IfcElectricResistanceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCELECTRICRESISTANCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcElectricVoltageMeasure : IfcRealType
{
	public IfcElectricVoltageMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCELECTRICVOLTAGEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcEnergyMeasure : IfcRealType
{
	public IfcEnergyMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCENERGYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// IfcFontStyle, IfcFontVariant and IfcFontWeight all share IfcStringType and differ only in the
/// tag they report.
/// </summary>
public class IfcFontStyle : IfcStringType
{
	public IfcFontStyle(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCFONTSTYLE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcFontVariant : IfcStringType
{
	public IfcFontVariant(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCFONTVARIANT";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcFontWeight : IfcStringType
{
	public IfcFontWeight(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCFONTWEIGHT";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcForceMeasure : IfcRealType
{
	public IfcForceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCFORCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcFrequencyMeasure : IfcRealType
{
	public IfcFrequencyMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCFREQUENCYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// The base is fully qualified because this class has the same simple name as
/// DalneTra.Core.IfcGloballyUniqueId; unqualified, the name would resolve to this class itself.
/// CreateType has no case for IFCGLOBALLYUNIQUEID, so the factory never produces this type.
/// </summary>
public class IfcGloballyUniqueId : DalneTra.Core.IfcGloballyUniqueId
{
	public IfcGloballyUniqueId(string s): base(s) {}
	public override string TypeString()
	{
		// This tag is reported only by instances made through this constructor, because no factory
		// case returns it.
		return "IFCGLOBALLYUNIQUEID";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcHeatFluxDensityMeasure : IfcRealType
{
	public IfcHeatFluxDensityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCHEATFLUXDENSITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcHeatingValueMeasure : IfcRealType
{
	public IfcHeatingValueMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCHEATINGVALUEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcHourInDay : IfcIntType
{
	public IfcHourInDay(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCHOURINDAY";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcIdentifier : IfcStringType
{
	public IfcIdentifier(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCIDENTIFIER";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcIlluminanceMeasure : IfcRealType
{
	public IfcIlluminanceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCILLUMINANCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcInductanceMeasure : IfcRealType
{
	public IfcInductanceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCINDUCTANCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcIntType, as IfcIntegerCountRateMeasure does, while IfcCountMeasure uses
/// IfcNumberType. For each tag, the choice of base decides how its content is treated.
/// </summary>
public class IfcInteger : IfcIntType
{
	public IfcInteger(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCINTEGER";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcIntegerCountRateMeasure : IfcIntType
{
	public IfcIntegerCountRateMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCINTEGERCOUNTRATEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcIonConcentrationMeasure : IfcRealType
{
	public IfcIonConcentrationMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCIONCONCENTRATIONMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcIsothermalMoistureCapacityMeasure : IfcRealType
{
	public IfcIsothermalMoistureCapacityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCISOTHERMALMOISTURECAPACITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcKinematicViscosityMeasure : IfcRealType
{
	public IfcKinematicViscosityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCKINEMATICVISCOSITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Serves as the base of IfcBoxAlignment. Changes to this class are inherited there, except
/// TypeString, which IfcBoxAlignment replaces with its own tag.
/// </summary>
public class IfcLabel : IfcStringType
{
	public IfcLabel(string s): base(s) {}
	/// <summary>
	/// This override is called for plain IfcLabel values only; a subclass instance reaches its own
	/// override instead, even when it is held in an IfcLabel variable.
	/// </summary>
	public override string TypeString()
	{
		return "IFCLABEL";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Serves as the base of IfcPositiveLengthMeasure, so a positive length can be passed where an
/// IfcLengthMeasure is expected. Neither class adds any check on the value beyond what IfcRealType
/// does.
/// </summary>
public class IfcLengthMeasure : IfcRealType
{
	public IfcLengthMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLENGTHMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcLinearForceMeasure : IfcRealType
{
	public IfcLinearForceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLINEARFORCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcLinearMomentMeasure : IfcRealType
{
	public IfcLinearMomentMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLINEARMOMENTMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcLinearStiffnessMeasure : IfcRealType
{
	public IfcLinearStiffnessMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLINEARSTIFFNESSMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcLinearVelocityMeasure : IfcRealType
{
	public IfcLinearVelocityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLINEARVELOCITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcLogicalType, which is distinct from the IfcBooleanType base used by IfcBoolean, so
/// the two tags are read by different bases.
/// </summary>
public class IfcLogical : IfcLogicalType
{
	public IfcLogical(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLOGICAL";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcLuminousFluxMeasure : IfcRealType
{
	public IfcLuminousFluxMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLUMINOUSFLUXMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcLuminousIntensityDistributionMeasure : IfcRealType
{
	public IfcLuminousIntensityDistributionMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcLuminousIntensityMeasure : IfcRealType
{
	public IfcLuminousIntensityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCLUMINOUSINTENSITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMagneticFluxDensityMeasure : IfcRealType
{
	public IfcMagneticFluxDensityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMAGNETICFLUXDENSITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMagneticFluxMeasure : IfcRealType
{
	public IfcMagneticFluxMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMAGNETICFLUXMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMassDensityMeasure : IfcRealType
{
	public IfcMassDensityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMASSDENSITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMassFlowRateMeasure : IfcRealType
{
	public IfcMassFlowRateMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMASSFLOWRATEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMassMeasure : IfcRealType
{
	public IfcMassMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMASSMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMassPerLengthMeasure : IfcRealType
{
	public IfcMassPerLengthMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMASSPERLENGTHMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Like the other time-of-day parts here, this class adds only its tag to IfcIntType.
/// </summary>
public class IfcMinuteInHour : IfcIntType
{
	public IfcMinuteInHour(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMINUTEINHOUR";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcModulusOfElasticityMeasure : IfcRealType
{
	public IfcModulusOfElasticityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMODULUSOFELASTICITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcModulusOfLinearSubgradeReactionMeasure : IfcRealType
{
	public IfcModulusOfLinearSubgradeReactionMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcModulusOfRotationalSubgradeReactionMeasure : IfcRealType
{
	public IfcModulusOfRotationalSubgradeReactionMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcModulusOfSubgradeReactionMeasure : IfcRealType
{
	public IfcModulusOfSubgradeReactionMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMODULUSOFSUBGRADEREACTIONMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMoistureDiffusivityMeasure : IfcRealType
{
	public IfcMoistureDiffusivityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMOISTUREDIFFUSIVITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMolecularWeightMeasure : IfcRealType
{
	public IfcMolecularWeightMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMOLECULARWEIGHTMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMomentOfInertiaMeasure : IfcRealType
{
	public IfcMomentOfInertiaMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMOMENTOFINERTIAMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// This class gets no special treatment for money; it is an IfcRealType subclass like the physical
/// measures and differs only in its tag.
/// </summary>
public class IfcMonetaryMeasure : IfcRealType
{
	public IfcMonetaryMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMONETARYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcMonthInYearNumber : IfcIntType
{
	public IfcMonthInYearNumber(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCMONTHINYEARNUMBER";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcRatioMeasure, which is declared further down. C# does not depend on declaration
/// order, so the base need not come first. Its own TypeString override keeps the tag
/// IFCNORMALISEDRATIOMEASURE rather than IFCRATIOMEASURE.
/// </summary>
public class IfcNormalisedRatioMeasure : IfcRatioMeasure
{
	public IfcNormalisedRatioMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCNORMALISEDRATIOMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Shares IfcNumberType with IfcCountMeasure, unlike the measures on IfcRealType.
/// </summary>
public class IfcNumericMeasure : IfcNumberType
{
	public IfcNumericMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCNUMERICMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// The class name keeps PH in capitals while its tag is IFCPHMEASURE. Callers reach it only through
/// that tag.
/// </summary>
public class IfcPHMeasure : IfcRealType
{
	public IfcPHMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPHMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// This class is not named as a measure, but it still extends IfcRealType and differs from the
/// measures only in its tag.
/// </summary>
public class IfcParameterValue : IfcRealType
{
	public IfcParameterValue(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPARAMETERVALUE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcPlanarForceMeasure : IfcRealType
{
	public IfcPlanarForceMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPLANARFORCEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Serves as the base of IfcPositivePlaneAngleMeasure, which inherits everything here except this
/// TypeString.
/// </summary>
public class IfcPlaneAngleMeasure : IfcRealType
{
	public IfcPlaneAngleMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPLANEANGLEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Forms a chain from IfcPositiveLengthMeasure to IfcLengthMeasure to IfcRealType. The constructor
/// reaches IfcRealType through IfcLengthMeasure's constructor, which passes the string on
/// unchanged.
/// </summary>
public class IfcPositiveLengthMeasure : IfcLengthMeasure
{
	public IfcPositiveLengthMeasure(string s): base(s) {}
	/// <summary>
	/// Replaces IfcLengthMeasure's override, so the value reports IFCPOSITIVELENGTHMEASURE. It does
	/// so even when held as an IfcLengthMeasure, because the call is virtual.
	/// </summary>
	public override string TypeString()
	{
		return "IFCPOSITIVELENGTHMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Same pattern as IfcPositiveLengthMeasure: it inherits from IfcPlaneAngleMeasure and overrides
/// only the tag.
/// </summary>
public class IfcPositivePlaneAngleMeasure : IfcPlaneAngleMeasure
{
	public IfcPositivePlaneAngleMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPOSITIVEPLANEANGLEMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Shares IfcRatioMeasure with IfcNormalisedRatioMeasure; the two differ only in the tag they
/// report.
/// </summary>
public class IfcPositiveRatioMeasure : IfcRatioMeasure
{
	public IfcPositiveRatioMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPOSITIVERATIOMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcPowerMeasure : IfcRealType
{
	public IfcPowerMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPOWERMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcPresentableText : IfcStringType
{
	public IfcPresentableText(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPRESENTABLETEXT";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcPressureMeasure : IfcRealType
{
	public IfcPressureMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCPRESSUREMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
public class IfcRadioActivityMeasure : IfcRealType
{
	public IfcRadioActivityMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCRADIOACTIVITYMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Serves as the parent of IfcNormalisedRatioMeasure and IfcPositiveRatioMeasure. Changing this
/// constructor's signature would break both, because each one chains to base(s).
/// </summary>
public class IfcRatioMeasure : IfcRealType
{
	public IfcRatioMeasure(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCRATIOMEASURE";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Extends IfcRealType directly and adds only its tag. The many measure classes on the same base
/// behave like it apart from the tag they report.
/// </summary>
public class IfcReal : IfcRealType
{
	public IfcReal(string s): base(s) {}
	public override string TypeString()
	{
		return "IFCREAL";
	}
}
}
namespace DalneTra.Ifc2x3
{
/// <summary>
/// Like the other IfcRealType measures, this class is reached through CreateType with the tag
/// IFCROTATIONALFREQUENCYMEASURE.
/// </summary>
public class IfcRotationalFrequencyMeasure : IfcRealType
{
	public IfcRotationalFrequencyMeasure(string s): base(s) {}
	public override string TypeString()
	{
		// Must stay identical to the case label in CreateType, or a created value would report a
		// tag that no longer looks up to its own class.
		return "IFCROTATIONALFREQUENCYMEASURE";
	}
}
}
