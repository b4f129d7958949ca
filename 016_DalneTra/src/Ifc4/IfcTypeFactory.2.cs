/*
 * Maps an upper-case type name to a new instance of the matching Ifc4 value class, passing the raw
 * content string to that class's constructor. CreateType holds all the logic: one switch on the
 * name constructs a single object, assigns it and returns it, so nothing is cached and every
 * matching call allocates. A few cases build their object with no arguments and drop the content.
 * A name with no case falls through the switch and yields null, leaving unknown names for the
 * caller to handle.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
	/// <summary>
	/// Overrides Core.IfcTypeFactory for the Ifc4 classes and holds no state between calls.
	/// </summary>
	public class IfcTypeFactory : Core.IfcTypeFactory
	{
		/// <summary>
		/// Case labels are exact and case-sensitive: IFCLABEL builds an IfcLabel, while IfcLabel or
		/// ifclabel matches nothing and returns null. Content is not checked or parsed here;
		/// whatever the chosen constructor does with it happens inside this call.
		/// </summary>
		public override IfcType CreateType(string name, string content)
		{
			// Stays null unless a case assigns it, which is how an unknown name ends in a null
			// return instead of an exception.
			IfcType value = null;
			// A null name matches no case label, so it also ends with null. Case order has no
			// effect on which class is chosen because every label is a distinct constant; adding a
			// label that already exists will not compile.
			switch (name)
			{
				// Listed ahead of the alphabetical run but behaves like any other case;
				// IfcStrippedOptional is boolean-based and receives the content string.
				case "IFCSTRIPPEDOPTIONAL":
					value = new IfcStrippedOptional(content);
					break;
				// For example CreateType("IFCABSORBEDDOSEMEASURE", s) returns new
				// IfcAbsorbedDoseMeasure(s), whose TypeString gives back IFCABSORBEDDOSEMEASURE,
				// so feeding a shown class's TypeString in as the name selects that same class.
				case "IFCABSORBEDDOSEMEASURE":
					value = new IfcAbsorbedDoseMeasure(content);
					break;
				case "IFCACCELERATIONMEASURE":
					value = new IfcAccelerationMeasure(content);
					break;
				case "IFCAMOUNTOFSUBSTANCEMEASURE":
					value = new IfcAmountOfSubstanceMeasure(content);
					break;
				case "IFCANGULARVELOCITYMEASURE":
					value = new IfcAngularVelocityMeasure(content);
					break;
				// Built with the parameterless constructor, so content is ignored; the same holds
				// for IFCCOMPLEXNUMBER, IFCCOMPOUNDPLANEANGLEMEASURE, IFCLINEINDEX and
				// IFCPROPERTYSETDEFINITIONSET, and the returned object carries nothing from
				// content.
				case "IFCARCINDEX":
					value = new IfcArcIndex();
					break;
				case "IFCAREADENSITYMEASURE":
					value = new IfcAreaDensityMeasure(content);
					break;
				case "IFCAREAMEASURE":
					value = new IfcAreaMeasure(content);
					break;
				case "IFCBOOLEAN":
					value = new IfcBoolean(content);
					break;
				case "IFCBOXALIGNMENT":
					// IfcBoxAlignment derives from IfcLabel, yet this name picks the subclass
					// directly, so a box alignment never comes back as a plain IfcLabel.
					value = new IfcBoxAlignment(content);
					break;
				case "IFCCARDINALPOINTREFERENCE":
					value = new IfcCardinalPointReference(content);
					break;
				case "IFCCOMPLEXNUMBER":
					value = new IfcComplexNumber();
					break;
				case "IFCCOMPOUNDPLANEANGLEMEASURE":
					value = new IfcCompoundPlaneAngleMeasure();
					break;
				case "IFCCONTEXTDEPENDENTMEASURE":
					value = new IfcContextDependentMeasure(content);
					break;
				// IfcCountMeasure, like IfcNumericMeasure below, derives from IfcNumberType rather
				// than IfcRealType or IfcIntType; the factory treats every family alike and only
				// the class differs.
				case "IFCCOUNTMEASURE":
					value = new IfcCountMeasure(content);
					break;
				case "IFCCURVATUREMEASURE":
					value = new IfcCurvatureMeasure(content);
					break;
				// IfcDate, IfcDateTime and IfcDuration all derive from IfcStringType, so for these
				// names the content reaches a string-based base rather than a numeric one.
				case "IFCDATE":
					value = new IfcDate(content);
					break;
				case "IFCDATETIME":
					value = new IfcDateTime(content);
					break;
				// The day, month, dimension and integer-count classes here are IfcIntType
				// subtypes, so their content goes to the integer-based base.
				case "IFCDAYINMONTHNUMBER":
					value = new IfcDayInMonthNumber(content);
					break;
				case "IFCDAYINWEEKNUMBER":
					value = new IfcDayInWeekNumber(content);
					break;
				case "IFCDESCRIPTIVEMEASURE":
					value = new IfcDescriptiveMeasure(content);
					break;
				case "IFCDIMENSIONCOUNT":
					value = new IfcDimensionCount(content);
					break;
				case "IFCDOSEEQUIVALENTMEASURE":
					value = new IfcDoseEquivalentMeasure(content);
					break;
				case "IFCDURATION":
					value = new IfcDuration(content);
					break;
				case "IFCDYNAMICVISCOSITYMEASURE":
					value = new IfcDynamicViscosityMeasure(content);
					break;
				case "IFCELECTRICCAPACITANCEMEASURE":
					value = new IfcElectricCapacitanceMeasure(content);
					break;
				case "IFCELECTRICCHARGEMEASURE":
					value = new IfcElectricChargeMeasure(content);
					break;
				case "IFCELECTRICCONDUCTANCEMEASURE":
					value = new IfcElectricConductanceMeasure(content);
					break;
				case "IFCELECTRICCURRENTMEASURE":
					value = new IfcElectricCurrentMeasure(content);
					break;
				case "IFCELECTRICRESISTANCEMEASURE":
					value = new IfcElectricResistanceMeasure(content);
					break;
				case "IFCELECTRICVOLTAGEMEASURE":
					value = new IfcElectricVoltageMeasure(content);
					break;
				case "IFCENERGYMEASURE":
					value = new IfcEnergyMeasure(content);
					break;
				case "IFCFONTSTYLE":
					value = new IfcFontStyle(content);
					break;
				case "IFCFONTVARIANT":
					value = new IfcFontVariant(content);
					break;
				case "IFCFONTWEIGHT":
					value = new IfcFontWeight(content);
					break;
				case "IFCFORCEMEASURE":
					value = new IfcForceMeasure(content);
					break;
				case "IFCFREQUENCYMEASURE":
					value = new IfcFrequencyMeasure(content);
					break;
				case "IFCHEATFLUXDENSITYMEASURE":
					value = new IfcHeatFluxDensityMeasure(content);
					break;
				case "IFCHEATINGVALUEMEASURE":
					value = new IfcHeatingValueMeasure(content);
					break;
				case "IFCIDENTIFIER":
					value = new IfcIdentifier(content);
					break;
				case "IFCILLUMINANCEMEASURE":
					value = new IfcIlluminanceMeasure(content);
					break;
				case "IFCINDUCTANCEMEASURE":
					value = new IfcInductanceMeasure(content);
					break;
				case "IFCINTEGER":
					value = new IfcInteger(content);
					break;
				case "IFCINTEGERCOUNTRATEMEASURE":
					value = new IfcIntegerCountRateMeasure(content);
					break;
				case "IFCIONCONCENTRATIONMEASURE":
					value = new IfcIonConcentrationMeasure(content);
					break;
				case "IFCISOTHERMALMOISTURECAPACITYMEASURE":
					value = new IfcIsothermalMoistureCapacityMeasure(content);
					break;
				case "IFCKINEMATICVISCOSITYMEASURE":
					value = new IfcKinematicViscosityMeasure(content);
					break;
				case "IFCLABEL":
					value = new IfcLabel(content);
					break;
				// IfcLanguageId sits two levels under IfcStringType, via IfcIdentifier; naming it
				// explicitly returns the subclass rather than an IfcIdentifier.
				case "IFCLANGUAGEID":
					value = new IfcLanguageId(content);
					break;
				case "IFCLENGTHMEASURE":
					value = new IfcLengthMeasure(content);
					break;
				case "IFCLINEINDEX":
					value = new IfcLineIndex();
					break;
				case "IFCLINEARFORCEMEASURE":
					value = new IfcLinearForceMeasure(content);
					break;
				case "IFCLINEARMOMENTMEASURE":
					value = new IfcLinearMomentMeasure(content);
					break;
				case "IFCLINEARSTIFFNESSMEASURE":
					value = new IfcLinearStiffnessMeasure(content);
					break;
				case "IFCLINEARVELOCITYMEASURE":
					value = new IfcLinearVelocityMeasure(content);
					break;
				// IFCLOGICAL and IFCBOOLEAN build separate classes on separate bases,
				// IfcLogicalType and IfcBooleanType, even though both receive the same content
				// string.
				case "IFCLOGICAL":
					value = new IfcLogical(content);
					break;
				case "IFCLUMINOUSFLUXMEASURE":
					value = new IfcLuminousFluxMeasure(content);
					break;
				case "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE":
					value = new IfcLuminousIntensityDistributionMeasure(content);
					break;
				case "IFCLUMINOUSINTENSITYMEASURE":
					value = new IfcLuminousIntensityMeasure(content);
					break;
				case "IFCMAGNETICFLUXDENSITYMEASURE":
					value = new IfcMagneticFluxDensityMeasure(content);
					break;
				case "IFCMAGNETICFLUXMEASURE":
					value = new IfcMagneticFluxMeasure(content);
					break;
				case "IFCMASSDENSITYMEASURE":
					value = new IfcMassDensityMeasure(content);
					break;
				case "IFCMASSFLOWRATEMEASURE":
					value = new IfcMassFlowRateMeasure(content);
					break;
				case "IFCMASSMEASURE":
					value = new IfcMassMeasure(content);
					break;
				case "IFCMASSPERLENGTHMEASURE":
					value = new IfcMassPerLengthMeasure(content);
					break;
				case "IFCMODULUSOFELASTICITYMEASURE":
					value = new IfcModulusOfElasticityMeasure(content);
					break;
				case "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE":
					value = new IfcModulusOfLinearSubgradeReactionMeasure(content);
					break;
				case "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE":
					value = new IfcModulusOfRotationalSubgradeReactionMeasure(content);
					break;
				case "IFCMODULUSOFSUBGRADEREACTIONMEASURE":
					value = new IfcModulusOfSubgradeReactionMeasure(content);
					break;
				case "IFCMOISTUREDIFFUSIVITYMEASURE":
					value = new IfcMoistureDiffusivityMeasure(content);
					break;
				case "IFCMOLECULARWEIGHTMEASURE":
					value = new IfcMolecularWeightMeasure(content);
					break;
				case "IFCMOMENTOFINERTIAMEASURE":
					value = new IfcMomentOfInertiaMeasure(content);
					break;
				case "IFCMONETARYMEASURE":
					value = new IfcMonetaryMeasure(content);
					break;
				case "IFCMONTHINYEARNUMBER":
					value = new IfcMonthInYearNumber(content);
					break;
				// IfcNonNegativeLengthMeasure extends IfcLengthMeasure, so its content follows the
				// same constructor chain down to IfcRealType.
				case "IFCNONNEGATIVELENGTHMEASURE":
					value = new IfcNonNegativeLengthMeasure(content);
					break;
				// IfcNormalisedRatioMeasure extends IfcRatioMeasure, which has its own
				// IFCRATIOMEASURE case further down.
				case "IFCNORMALISEDRATIOMEASURE":
					value = new IfcNormalisedRatioMeasure(content);
					break;
				case "IFCNUMERICMEASURE":
					value = new IfcNumericMeasure(content);
					break;
				case "IFCPHMEASURE":
					value = new IfcPHMeasure(content);
					break;
				case "IFCPARAMETERVALUE":
					value = new IfcParameterValue(content);
					break;
				case "IFCPLANARFORCEMEASURE":
					value = new IfcPlanarForceMeasure(content);
					break;
				case "IFCPLANEANGLEMEASURE":
					value = new IfcPlaneAngleMeasure(content);
					break;
				case "IFCPOSITIVEINTEGER":
					value = new IfcPositiveInteger(content);
					break;
				case "IFCPOSITIVELENGTHMEASURE":
					value = new IfcPositiveLengthMeasure(content);
					break;
				case "IFCPOSITIVEPLANEANGLEMEASURE":
					value = new IfcPositivePlaneAngleMeasure(content);
					break;
				case "IFCPOSITIVERATIOMEASURE":
					value = new IfcPositiveRatioMeasure(content);
					break;
				case "IFCPOWERMEASURE":
					value = new IfcPowerMeasure(content);
					break;
				case "IFCPRESENTABLETEXT":
					value = new IfcPresentableText(content);
					break;
				case "IFCPRESSUREMEASURE":
					value = new IfcPressureMeasure(content);
					break;
				// Another case that uses the parameterless constructor and discards content.
				case "IFCPROPERTYSETDEFINITIONSET":
					value = new IfcPropertySetDefinitionSet();
					break;
				case "IFCRADIOACTIVITYMEASURE":
					value = new IfcRadioActivityMeasure(content);
					break;
				case "IFCRATIOMEASURE":
					value = new IfcRatioMeasure(content);
					break;
				case "IFCREAL":
					value = new IfcReal(content);
					break;
				case "IFCROTATIONALFREQUENCYMEASURE":
					value = new IfcRotationalFrequencyMeasure(content);
					break;
				case "IFCROTATIONALMASSMEASURE":
					value = new IfcRotationalMassMeasure(content);
					break;
				case "IFCROTATIONALSTIFFNESSMEASURE":
					value = new IfcRotationalStiffnessMeasure(content);
					break;
				case "IFCSECTIONMODULUSMEASURE":
					value = new IfcSectionModulusMeasure(content);
					break;
				case "IFCSECTIONALAREAINTEGRALMEASURE":
					value = new IfcSectionalAreaIntegralMeasure(content);
					break;
				case "IFCSHEARMODULUSMEASURE":
					value = new IfcShearModulusMeasure(content);
					break;
				case "IFCSOLIDANGLEMEASURE":
					value = new IfcSolidAngleMeasure(content);
					break;
				case "IFCSOUNDPOWERLEVELMEASURE":
					value = new IfcSoundPowerLevelMeasure(content);
					break;
				case "IFCSOUNDPOWERMEASURE":
					value = new IfcSoundPowerMeasure(content);
					break;
				case "IFCSOUNDPRESSURELEVELMEASURE":
					value = new IfcSoundPressureLevelMeasure(content);
					break;
				case "IFCSOUNDPRESSUREMEASURE":
					value = new IfcSoundPressureMeasure(content);
					break;
				case "IFCSPECIFICHEATCAPACITYMEASURE":
					value = new IfcSpecificHeatCapacityMeasure(content);
					break;
				case "IFCSPECULAREXPONENT":
					value = new IfcSpecularExponent(content);
					break;
				case "IFCSPECULARROUGHNESS":
					value = new IfcSpecularRoughness(content);
					break;
				case "IFCTEMPERATUREGRADIENTMEASURE":
					value = new IfcTemperatureGradientMeasure(content);
					break;
				case "IFCTEMPERATURERATEOFCHANGEMEASURE":
					value = new IfcTemperatureRateOfChangeMeasure(content);
					break;
				case "IFCTEXT":
					value = new IfcText(content);
					break;
				case "IFCTEXTALIGNMENT":
					value = new IfcTextAlignment(content);
					break;
				case "IFCTEXTDECORATION":
					value = new IfcTextDecoration(content);
					break;
				case "IFCTEXTFONTNAME":
					value = new IfcTextFontName(content);
					break;
				case "IFCTEXTTRANSFORMATION":
					value = new IfcTextTransformation(content);
					break;
				case "IFCTHERMALADMITTANCEMEASURE":
					value = new IfcThermalAdmittanceMeasure(content);
					break;
				case "IFCTHERMALCONDUCTIVITYMEASURE":
					value = new IfcThermalConductivityMeasure(content);
					break;
				case "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE":
					value = new IfcThermalExpansionCoefficientMeasure(content);
					break;
				case "IFCTHERMALRESISTANCEMEASURE":
					value = new IfcThermalResistanceMeasure(content);
					break;
				case "IFCTHERMALTRANSMITTANCEMEASURE":
					value = new IfcThermalTransmittanceMeasure(content);
					break;
				case "IFCTHERMODYNAMICTEMPERATUREMEASURE":
					value = new IfcThermodynamicTemperatureMeasure(content);
					break;
				case "IFCTIME":
					value = new IfcTime(content);
					break;
				case "IFCTIMEMEASURE":
					value = new IfcTimeMeasure(content);
					break;
				case "IFCTIMESTAMP":
					value = new IfcTimeStamp(content);
					break;
				case "IFCTORQUEMEASURE":
					value = new IfcTorqueMeasure(content);
					break;
				case "IFCURIREFERENCE":
					value = new IfcURIReference(content);
					break;
				case "IFCVAPORPERMEABILITYMEASURE":
					value = new IfcVaporPermeabilityMeasure(content);
					break;
				case "IFCVOLUMEMEASURE":
					value = new IfcVolumeMeasure(content);
					break;
				case "IFCVOLUMETRICFLOWRATEMEASURE":
					value = new IfcVolumetricFlowRateMeasure(content);
					break;
				case "IFCWARPINGCONSTANTMEASURE":
					value = new IfcWarpingConstantMeasure(content);
					break;
				// Last listed name; like every name without a case, anything else ends at the null
				// return below.
				case "IFCWARPINGMOMENTMEASURE":
					value = new IfcWarpingMomentMeasure(content);
					break;
			}
			// Returns either the single object created above or null; a matching call always
			// yields a freshly constructed object, never one shared with an earlier call.
			return value;
		}
	}
}
