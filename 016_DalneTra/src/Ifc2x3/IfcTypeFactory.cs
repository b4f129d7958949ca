/*
 * Turns a type keyword plus its raw text into a typed value object for the Ifc2x3 schema, and
 * defines the value classes that the lookup produces. CreateType compares the keyword exactly
 * against upper-case case labels and passes the text, unchanged, to the matching class's
 * constructor. A keyword that matches no label yields null. Each value class defined here adds no
 * fields: its constructor forwards the text to a shared base type such as IfcRealType, IfcIntType,
 * IfcStringType or IfcNumberType, and it overrides TypeString to return an upper-case keyword.
 * Some classes build on others here, giving chains such as IfcPositiveLengthMeasure to
 * IfcLengthMeasure to IfcRealType, and IfcBoxAlignment to IfcLabel to IfcStringType.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// The base has to be written as Core.IfcTypeFactory. Inside DalneTra.Ifc2x3 the bare name
    /// IfcTypeFactory resolves to this class, because a type in the enclosing namespace wins over
    /// one brought in by the using directive, and a class cannot derive from itself.
    /// </summary>
    public class IfcTypeFactory : Core.IfcTypeFactory
    {
        /// <summary>
        /// Returns a new value object for the keyword in name, built from content, or null when
        /// name matches no case. Matching is ordinal and case-sensitive, so "IFCREAL" selects
        /// IfcReal while "IfcReal" or " IFCREAL" falls to default and returns null. A null name
        /// also matches no case and returns null instead of throwing. This method never inspects
        /// content, so any checking of the text happens in the constructors it calls. Each call
        /// allocates a fresh object, so two calls with equal arguments return distinct instances.
        /// </summary>
        public override IfcType CreateType(string name, string content)
        {

            // Starts as null so that a keyword missing from the list falls through to default and
            // the method returns null. Callers must test the result before using it.
            IfcType type = null;

            // For the classes defined below, each case label is the exact string that the created
            // class's TypeString returns. Creating a value from a keyword and then asking for its
            // TypeString therefore gives back the same keyword. A new value type needs both a case
            // here and a class whose TypeString equals the label, or that round trip breaks.
            switch (name)
            {
            	// Worked example: CreateType("IFCABSORBEDDOSEMEASURE", "0.5") reaches this case
            	// and hands "0.5" to IfcAbsorbedDoseMeasure, whose constructor passes it on to
            	// IfcRealType. The object returned reports "IFCABSORBEDDOSEMEASURE" from
            	// TypeString.
            	case "IFCABSORBEDDOSEMEASURE":
            		type = new IfcAbsorbedDoseMeasure(content);
            		break;
            	case "IFCACCELERATIONMEASURE":
            		type = new IfcAccelerationMeasure(content);
            		break;
            	case "IFCAMOUNTOFSUBSTANCEMEASURE":
            		type = new IfcAmountOfSubstanceMeasure(content);
            		break;
            	case "IFCANGULARVELOCITYMEASURE":
            		type = new IfcAngularVelocityMeasure(content);
            		break;
            	case "IFCAREAMEASURE":
            		type = new IfcAreaMeasure(content);
            		break;
            	// IfcBoolean gets its value handling from IfcBooleanType rather than from one of
            	// the numeric bases, so the content string is passed to that base.
            	case "IFCBOOLEAN":
            		type = new IfcBoolean(content);
            		break;
            	// IfcBoxAlignment is a subclass of IfcLabel, so the object built here is also an
            	// IfcLabel and an IfcStringType. A check such as "is IfcLabel" accepts it, while
            	// its TypeString still reports IFCBOXALIGNMENT.
            	case "IFCBOXALIGNMENT":
            		type = new IfcBoxAlignment(content);
            		break;
            	case "IFCCOMPLEXNUMBER":
            		type = new IfcComplexNumber();
            		break;
            	case "IFCCOMPOUNDPLANEANGLEMEASURE":
            		type = new IfcCompoundPlaneAngleMeasure();
            		break;
            	case "IFCCONTEXTDEPENDENTMEASURE":
            		type = new IfcContextDependentMeasure(content);
            		break;
            	// IfcCountMeasure derives from IfcNumberType instead of IfcIntType or IfcRealType,
            	// so its content goes to a different base than the neighbouring measures.
            	case "IFCCOUNTMEASURE":
            		type = new IfcCountMeasure(content);
            		break;
            	case "IFCCURVATUREMEASURE":
            		type = new IfcCurvatureMeasure(content);
            		break;
            	// The day-in-month case and the daylight-saving hour, hour, minute and month cases
            	// create IfcIntType subclasses. This method applies no range check to content,
            	// such as limiting a day to 1 through 31, and passes the string on as it is.
            	case "IFCDAYINMONTHNUMBER":
            		type = new IfcDayInMonthNumber(content);
            		break;
            	case "IFCDAYLIGHTSAVINGHOUR":
            		type = new IfcDaylightSavingHour(content);
            		break;
            	case "IFCDESCRIPTIVEMEASURE":
            		type = new IfcDescriptiveMeasure(content);
            		break;
            	case "IFCDIMENSIONCOUNT":
            		type = new IfcDimensionCount(content);
            		break;
            	case "IFCDOSEEQUIVALENTMEASURE":
            		type = new IfcDoseEquivalentMeasure(content);
            		break;
            	case "IFCDYNAMICVISCOSITYMEASURE":
            		type = new IfcDynamicViscosityMeasure(content);
            		break;
            	case "IFCELECTRICCAPACITANCEMEASURE":
            		type = new IfcElectricCapacitanceMeasure(content);
            		break;
            	case "IFCELECTRICCHARGEMEASURE":
            		type = new IfcElectricChargeMeasure(content);
            		break;
            	case "IFCELECTRICCONDUCTANCEMEASURE":
            		type = new IfcElectricConductanceMeasure(content);
            		break;
            	case "IFCELECTRICCURRENTMEASURE":
            		type = new IfcElectricCurrentMeasure(content);
            		break;
            	case "IFCELECTRICRESISTANCEMEASURE":
            		type = new IfcElectricResistanceMeasure(content);
            		break;
            	case "IFCELECTRICVOLTAGEMEASURE":
            		type = new IfcElectricVoltageMeasure(content);
            		break;
            	case "IFCENERGYMEASURE":
            		type = new IfcEnergyMeasure(content);
            		break;
            	// Font style, variant and weight create IfcStringType subclasses, so their content
            	// reaches a text base rather than a numeric one.
            	case "IFCFONTSTYLE":
            		type = new IfcFontStyle(content);
            		break;
            	case "IFCFONTVARIANT":
            		type = new IfcFontVariant(content);
            		break;
            	case "IFCFONTWEIGHT":
            		type = new IfcFontWeight(content);
            		break;
            	case "IFCFORCEMEASURE":
            		type = new IfcForceMeasure(content);
            		break;
            	case "IFCFREQUENCYMEASURE":
            		type = new IfcFrequencyMeasure(content);
            		break;
            	case "IFCHEATFLUXDENSITYMEASURE":
            		type = new IfcHeatFluxDensityMeasure(content);
            		break;
            	case "IFCHEATINGVALUEMEASURE":
            		type = new IfcHeatingValueMeasure(content);
            		break;
            	case "IFCHOURINDAY":
            		type = new IfcHourInDay(content);
            		break;
            	// IfcIdentifier and IfcLabel are separate classes that share the IfcStringType
            	// base. Neither derives from the other, so an IfcIdentifier does not pass a check
            	// for IfcLabel even though both hold text.
            	case "IFCIDENTIFIER":
            		type = new IfcIdentifier(content);
            		break;
            	case "IFCILLUMINANCEMEASURE":
            		type = new IfcIlluminanceMeasure(content);
            		break;
            	case "IFCINDUCTANCEMEASURE":
            		type = new IfcInductanceMeasure(content);
            		break;
            	// IFCINTEGER and IFCINTEGERCOUNTRATEMEASURE are separate cases. A switch compares
            	// whole strings, so the shorter keyword is not matched as a prefix of the longer
            	// one. Both build IfcIntType subclasses.
            	case "IFCINTEGER":
            		type = new IfcInteger(content);
            		break;
            	case "IFCINTEGERCOUNTRATEMEASURE":
            		type = new IfcIntegerCountRateMeasure(content);
            		break;
            	case "IFCIONCONCENTRATIONMEASURE":
            		type = new IfcIonConcentrationMeasure(content);
            		break;
            	case "IFCISOTHERMALMOISTURECAPACITYMEASURE":
            		type = new IfcIsothermalMoistureCapacityMeasure(content);
            		break;
            	case "IFCKINEMATICVISCOSITYMEASURE":
            		type = new IfcKinematicViscosityMeasure(content);
            		break;
            	case "IFCLABEL":
            		type = new IfcLabel(content);
            		break;
            	// IfcLengthMeasure is also the base of IfcPositiveLengthMeasure, so the two
            	// keywords produce related types. A positive length passes any check for
            	// IfcLengthMeasure, but a plain length is not an IfcPositiveLengthMeasure.
            	case "IFCLENGTHMEASURE":
            		type = new IfcLengthMeasure(content);
            		break;
            	case "IFCLINEARFORCEMEASURE":
            		type = new IfcLinearForceMeasure(content);
            		break;
            	case "IFCLINEARMOMENTMEASURE":
            		type = new IfcLinearMomentMeasure(content);
            		break;
            	case "IFCLINEARSTIFFNESSMEASURE":
            		type = new IfcLinearStiffnessMeasure(content);
            		break;
            	case "IFCLINEARVELOCITYMEASURE":
            		type = new IfcLinearVelocityMeasure(content);
            		break;
            	// IfcLogical is built on IfcLogicalType, which is a different base from the
            	// IfcBooleanType used by the IFCBOOLEAN case.
            	case "IFCLOGICAL":
            		type = new IfcLogical(content);
            		break;
            	case "IFCLUMINOUSFLUXMEASURE":
            		type = new IfcLuminousFluxMeasure(content);
            		break;
            	case "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE":
            		type = new IfcLuminousIntensityDistributionMeasure(content);
            		break;
            	case "IFCLUMINOUSINTENSITYMEASURE":
            		type = new IfcLuminousIntensityMeasure(content);
            		break;
            	case "IFCMAGNETICFLUXDENSITYMEASURE":
            		type = new IfcMagneticFluxDensityMeasure(content);
            		break;
            	case "IFCMAGNETICFLUXMEASURE":
            		type = new IfcMagneticFluxMeasure(content);
            		break;
            	case "IFCMASSDENSITYMEASURE":
            		type = new IfcMassDensityMeasure(content);
            		break;
            	case "IFCMASSFLOWRATEMEASURE":
            		type = new IfcMassFlowRateMeasure(content);
            		break;
            	case "IFCMASSMEASURE":
            		type = new IfcMassMeasure(content);
            		break;
            	case "IFCMASSPERLENGTHMEASURE":
            		type = new IfcMassPerLengthMeasure(content);
            		break;
            	case "IFCMINUTEINHOUR":
            		type = new IfcMinuteInHour(content);
            		break;
            	case "IFCMODULUSOFELASTICITYMEASURE":
            		type = new IfcModulusOfElasticityMeasure(content);
            		break;
            	case "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE":
            		type = new IfcModulusOfLinearSubgradeReactionMeasure(content);
            		break;
            	case "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE":
            		type = new IfcModulusOfRotationalSubgradeReactionMeasure(content);
            		break;
            	case "IFCMODULUSOFSUBGRADEREACTIONMEASURE":
            		type = new IfcModulusOfSubgradeReactionMeasure(content);
            		break;
            	case "IFCMOISTUREDIFFUSIVITYMEASURE":
            		type = new IfcMoistureDiffusivityMeasure(content);
            		break;
            	case "IFCMOLECULARWEIGHTMEASURE":
            		type = new IfcMolecularWeightMeasure(content);
            		break;
            	case "IFCMOMENTOFINERTIAMEASURE":
            		type = new IfcMomentOfInertiaMeasure(content);
            		break;
            	case "IFCMONETARYMEASURE":
            		type = new IfcMonetaryMeasure(content);
            		break;
            	case "IFCMONTHINYEARNUMBER":
            		type = new IfcMonthInYearNumber(content);
            		break;
            	// IfcNormalisedRatioMeasure derives from IfcRatioMeasure, which in turn derives
            	// from IfcRealType. The object returned here therefore matches type checks for all
            	// three.
            	case "IFCNORMALISEDRATIOMEASURE":
            		type = new IfcNormalisedRatioMeasure(content);
            		break;
            	// IfcNumericMeasure shares the IfcNumberType base with IfcCountMeasure, the only
            	// other class defined here that uses it.
            	case "IFCNUMERICMEASURE":
            		type = new IfcNumericMeasure(content);
            		break;
            	case "IFCPHMEASURE":
            		type = new IfcPHMeasure(content);
            		break;
            	case "IFCPARAMETERVALUE":
            		type = new IfcParameterValue(content);
            		break;
            	case "IFCPLANARFORCEMEASURE":
            		type = new IfcPlanarForceMeasure(content);
            		break;
            	case "IFCPLANEANGLEMEASURE":
            		type = new IfcPlaneAngleMeasure(content);
            		break;
            	// The positive length, positive plane angle and positive ratio classes each extend
            	// a plain measure class and change only TypeString. All handling of the value
            	// comes from the inherited chain.
            	case "IFCPOSITIVELENGTHMEASURE":
            		type = new IfcPositiveLengthMeasure(content);
            		break;
            	case "IFCPOSITIVEPLANEANGLEMEASURE":
            		type = new IfcPositivePlaneAngleMeasure(content);
            		break;
            	case "IFCPOSITIVERATIOMEASURE":
            		type = new IfcPositiveRatioMeasure(content);
            		break;
            	case "IFCPOWERMEASURE":
            		type = new IfcPowerMeasure(content);
            		break;
            	case "IFCPRESENTABLETEXT":
            		type = new IfcPresentableText(content);
            		break;
            	case "IFCPRESSUREMEASURE":
            		type = new IfcPressureMeasure(content);
            		break;
            	case "IFCRADIOACTIVITYMEASURE":
            		type = new IfcRadioActivityMeasure(content);
            		break;
            	case "IFCRATIOMEASURE":
            		type = new IfcRatioMeasure(content);
            		break;
            	case "IFCREAL":
            		type = new IfcReal(content);
            		break;
            	case "IFCROTATIONALFREQUENCYMEASURE":
            		type = new IfcRotationalFrequencyMeasure(content);
            		break;
            	case "IFCROTATIONALMASSMEASURE":
            		type = new IfcRotationalMassMeasure(content);
            		break;
            	case "IFCROTATIONALSTIFFNESSMEASURE":
            		type = new IfcRotationalStiffnessMeasure(content);
            		break;
            	case "IFCSECONDINMINUTE":
            		type = new IfcSecondInMinute(content);
            		break;
            	case "IFCSECTIONMODULUSMEASURE":
            		type = new IfcSectionModulusMeasure(content);
            		break;
            	case "IFCSECTIONALAREAINTEGRALMEASURE":
            		type = new IfcSectionalAreaIntegralMeasure(content);
            		break;
            	case "IFCSHEARMODULUSMEASURE":
            		type = new IfcShearModulusMeasure(content);
            		break;
            	case "IFCSOLIDANGLEMEASURE":
            		type = new IfcSolidAngleMeasure(content);
            		break;
            	case "IFCSOUNDPOWERMEASURE":
            		type = new IfcSoundPowerMeasure(content);
            		break;
            	case "IFCSOUNDPRESSUREMEASURE":
            		type = new IfcSoundPressureMeasure(content);
            		break;
            	case "IFCSPECIFICHEATCAPACITYMEASURE":
            		type = new IfcSpecificHeatCapacityMeasure(content);
            		break;
            	case "IFCSPECULAREXPONENT":
            		type = new IfcSpecularExponent(content);
            		break;
            	case "IFCSPECULARROUGHNESS":
            		type = new IfcSpecularRoughness(content);
            		break;
            	case "IFCTEMPERATUREGRADIENTMEASURE":
            		type = new IfcTemperatureGradientMeasure(content);
            		break;
            	case "IFCTEXT":
            		type = new IfcText(content);
            		break;
            	case "IFCTEXTALIGNMENT":
            		type = new IfcTextAlignment(content);
            		break;
            	case "IFCTEXTDECORATION":
            		type = new IfcTextDecoration(content);
            		break;
            	case "IFCTEXTFONTNAME":
            		type = new IfcTextFontName(content);
            		break;
            	case "IFCTEXTTRANSFORMATION":
            		type = new IfcTextTransformation(content);
            		break;
            	case "IFCTHERMALADMITTANCEMEASURE":
            		type = new IfcThermalAdmittanceMeasure(content);
            		break;
            	case "IFCTHERMALCONDUCTIVITYMEASURE":
            		type = new IfcThermalConductivityMeasure(content);
            		break;
            	case "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE":
            		type = new IfcThermalExpansionCoefficientMeasure(content);
            		break;
            	case "IFCTHERMALRESISTANCEMEASURE":
            		type = new IfcThermalResistanceMeasure(content);
            		break;
            	case "IFCTHERMALTRANSMITTANCEMEASURE":
            		type = new IfcThermalTransmittanceMeasure(content);
            		break;
            	case "IFCTHERMODYNAMICTEMPERATUREMEASURE":
            		type = new IfcThermodynamicTemperatureMeasure(content);
            		break;
            	case "IFCTIMEMEASURE":
            		type = new IfcTimeMeasure(content);
            		break;
            	case "IFCTIMESTAMP":
            		type = new IfcTimeStamp(content);
            		break;
            	case "IFCTORQUEMEASURE":
            		type = new IfcTorqueMeasure(content);
            		break;
            	case "IFCVAPORPERMEABILITYMEASURE":
            		type = new IfcVaporPermeabilityMeasure(content);
            		break;
            	case "IFCVOLUMEMEASURE":
            		type = new IfcVolumeMeasure(content);
            		break;
            	case "IFCVOLUMETRICFLOWRATEMEASURE":
            		type = new IfcVolumetricFlowRateMeasure(content);
            		break;
            	case "IFCWARPINGCONSTANTMEASURE":
            		type = new IfcWarpingConstantMeasure(content);
            		break;
            	case "IFCWARPINGMOMENTMEASURE":
            		type = new IfcWarpingMomentMeasure(content);
            		break;
            	case "IFCYEARNUMBER":
            		type = new IfcYearNumber(content);
            		break;
                // Reached by any name that is not listed, including null and keywords that differ
                // only in letter case. In that case type stays null.
                default:
                    break;
            }

            // Every case breaks out of the switch to reach this single return, so the result is
            // either one newly built object or null. Any exception can come only from the
            // constructor that a case calls.
            return type;
        }

    }
    /// <summary>
    /// Measure classes like this one hold no fields of their own. The constructor forwards the raw
    /// string to IfcRealType, and TypeString returns the keyword, so the class's role is to attach
    /// a schema type name to a real-valued content.
    /// </summary>
    public class IfcAbsorbedDoseMeasure : IfcRealType
    {
    
      /// <summary>
      /// Returns the same string that CreateType matches for this class. Keeping the two identical
      /// means keyword to object to keyword gives back the same text.
      /// </summary>
      public override String TypeString()
      {
        return "IFCABSORBEDDOSEMEASURE";
      }
      /// <summary>
      /// Passes s unchanged to the IfcRealType constructor and adds no checks or conversion of its
      /// own. A null or malformed s therefore behaves exactly as it does for that base.
      /// </summary>
      public IfcAbsorbedDoseMeasure(String s) : base(s) {}
    }

    public class IfcAccelerationMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCACCELERATIONMEASURE";
      }
      public IfcAccelerationMeasure(String s) : base(s) {}
    }

    public class IfcAmountOfSubstanceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCAMOUNTOFSUBSTANCEMEASURE";
      }
      public IfcAmountOfSubstanceMeasure(String s) : base(s) {}
    }

    public class IfcAngularVelocityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCANGULARVELOCITYMEASURE";
      }
      public IfcAngularVelocityMeasure(String s) : base(s) {}
    }

    public class IfcAreaMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCAREAMEASURE";
      }
      public IfcAreaMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// The text goes to IfcBooleanType, and the override makes TypeString answer IFCBOOLEAN instead
    /// of whatever the base reports.
    /// </summary>
    public class IfcBoolean : IfcBooleanType
    {
    
      public override String TypeString()
      {
        return "IFCBOOLEAN";
      }
      public IfcBoolean(String s) : base(s) {}
    }

    /// <summary>
    /// This class extends IfcLabel rather than IfcStringType directly. Its TypeString override
    /// replaces IfcLabel's, so an instance still reports IFCBOXALIGNMENT when it is held through an
    /// IfcLabel reference.
    /// </summary>
    public class IfcBoxAlignment : IfcLabel
    {
    
      public override String TypeString()
      {
        return "IFCBOXALIGNMENT";
      }
      /// <summary>
      /// The IfcLabel constructor called here in turn forwards s to IfcStringType, so the string
      /// passes unchanged through two constructors before it reaches the shared base.
      /// </summary>
      public IfcBoxAlignment(String s) : base(s) {}
    }

    public class IfcContextDependentMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCCONTEXTDEPENDENTMEASURE";
      }
      public IfcContextDependentMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// Counts go through IfcNumberType rather than IfcIntType, so the text formats this class
    /// accepts are the ones that base accepts.
    /// </summary>
    public class IfcCountMeasure : IfcNumberType
    {
    
      public override String TypeString()
      {
        return "IFCCOUNTMEASURE";
      }
      public IfcCountMeasure(String s) : base(s) {}
    }

    public class IfcCurvatureMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCCURVATUREMEASURE";
      }
      public IfcCurvatureMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This class is an IfcIntType subclass with no bound of its own. Whatever values the base
    /// accepts, this class accepts too.
    /// </summary>
    public class IfcDayInMonthNumber : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCDAYINMONTHNUMBER";
      }
      public IfcDayInMonthNumber(String s) : base(s) {}
    }

    /// <summary>
    /// This class has the same shape as the other calendar fields, with an IfcIntType base and no
    /// added state. Only TypeString tells it apart from IfcHourInDay.
    /// </summary>
    public class IfcDaylightSavingHour : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCDAYLIGHTSAVINGHOUR";
      }
      public IfcDaylightSavingHour(String s) : base(s) {}
    }

    /// <summary>
    /// Unlike most of the Measure classes here, which use IfcRealType, this one carries text
    /// through IfcStringType.
    /// </summary>
    public class IfcDescriptiveMeasure : IfcStringType
    {
    
      public override String TypeString()
      {
        return "IFCDESCRIPTIVEMEASURE";
      }
      public IfcDescriptiveMeasure(String s) : base(s) {}
    }

    public class IfcDimensionCount : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCDIMENSIONCOUNT";
      }
      public IfcDimensionCount(String s) : base(s) {}
    }

    public class IfcDoseEquivalentMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCDOSEEQUIVALENTMEASURE";
      }
      public IfcDoseEquivalentMeasure(String s) : base(s) {}
    }

    public class IfcDynamicViscosityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCDYNAMICVISCOSITYMEASURE";
      }
      public IfcDynamicViscosityMeasure(String s) : base(s) {}
    }

    public class IfcElectricCapacitanceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCELECTRICCAPACITANCEMEASURE";
      }
      public IfcElectricCapacitanceMeasure(String s) : base(s) {}
    }

    public class IfcElectricChargeMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCELECTRICCHARGEMEASURE";
      }
      public IfcElectricChargeMeasure(String s) : base(s) {}
    }

    public class IfcElectricConductanceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCELECTRICCONDUCTANCEMEASURE";
      }
      public IfcElectricConductanceMeasure(String s) : base(s) {}
    }

    public class IfcElectricCurrentMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCELECTRICCURRENTMEASURE";
      }
      public IfcElectricCurrentMeasure(String s) : base(s) {}
    }

    public class IfcElectricResistanceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCELECTRICRESISTANCEMEASURE";
      }
      public IfcElectricResistanceMeasure(String s) : base(s) {}
    }

    public class IfcElectricVoltageMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCELECTRICVOLTAGEMEASURE";
      }
      public IfcElectricVoltageMeasure(String s) : base(s) {}
    }

    public class IfcEnergyMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCENERGYMEASURE";
      }
      public IfcEnergyMeasure(String s) : base(s) {}
    }

    public class IfcFontStyle : IfcStringType
    {
    
      public override String TypeString()
      {
        return "IFCFONTSTYLE";
      }
      public IfcFontStyle(String s) : base(s) {}
    }

    public class IfcFontVariant : IfcStringType
    {
    
      public override String TypeString()
      {
        return "IFCFONTVARIANT";
      }
      public IfcFontVariant(String s) : base(s) {}
    }

    public class IfcFontWeight : IfcStringType
    {
    
      public override String TypeString()
      {
        return "IFCFONTWEIGHT";
      }
      public IfcFontWeight(String s) : base(s) {}
    }

    public class IfcForceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCFORCEMEASURE";
      }
      public IfcForceMeasure(String s) : base(s) {}
    }

    public class IfcFrequencyMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCFREQUENCYMEASURE";
      }
      public IfcFrequencyMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This class derives from the Core class of the same name, so the Core. prefix is needed
    /// because the bare name inside this namespace means this class. Its constructor forwards s to
    /// the Core base unchanged, and TypeString yields IFCGLOBALLYUNIQUEID.
    /// </summary>
    public class IfcGloballyUniqueId : Core.IfcGloballyUniqueId
    {
    
      public override String TypeString()
      {
        return "IFCGLOBALLYUNIQUEID";
      }
      public IfcGloballyUniqueId(String s) : base(s) {}
    }

    public class IfcHeatFluxDensityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCHEATFLUXDENSITYMEASURE";
      }
      public IfcHeatFluxDensityMeasure(String s) : base(s) {}
    }

    public class IfcHeatingValueMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCHEATINGVALUEMEASURE";
      }
      public IfcHeatingValueMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// The hour value follows the same IfcIntType path as the day, minute and month classes.
    /// Changing that base changes how all of them read their content.
    /// </summary>
    public class IfcHourInDay : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCHOURINDAY";
      }
      public IfcHourInDay(String s) : base(s) {}
    }

    public class IfcIdentifier : IfcStringType
    {
    
      public override String TypeString()
      {
        return "IFCIDENTIFIER";
      }
      public IfcIdentifier(String s) : base(s) {}
    }

    public class IfcIlluminanceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCILLUMINANCEMEASURE";
      }
      public IfcIlluminanceMeasure(String s) : base(s) {}
    }

    public class IfcInductanceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCINDUCTANCEMEASURE";
      }
      public IfcInductanceMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This is the plain integer class. Several calendar and count classes here share its
    /// IfcIntType base but do not derive from it, so they fail a check for IfcInteger.
    /// </summary>
    public class IfcInteger : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCINTEGER";
      }
      public IfcInteger(String s) : base(s) {}
    }

    /// <summary>
    /// Despite "Measure" in its name, this class uses IfcIntType rather than IfcRealType. Its
    /// content therefore goes to the integer base.
    /// </summary>
    public class IfcIntegerCountRateMeasure : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCINTEGERCOUNTRATEMEASURE";
      }
      public IfcIntegerCountRateMeasure(String s) : base(s) {}
    }

    public class IfcIonConcentrationMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCIONCONCENTRATIONMEASURE";
      }
      public IfcIonConcentrationMeasure(String s) : base(s) {}
    }

    public class IfcIsothermalMoistureCapacityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCISOTHERMALMOISTURECAPACITYMEASURE";
      }
      public IfcIsothermalMoistureCapacityMeasure(String s) : base(s) {}
    }

    public class IfcKinematicViscosityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCKINEMATICVISCOSITYMEASURE";
      }
      public IfcKinematicViscosityMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// IfcLabel is both the value class for IFCLABEL and the base of IfcBoxAlignment. A change to
    /// its constructor or members reaches both.
    /// </summary>
    public class IfcLabel : IfcStringType
    {
    
      public override String TypeString()
      {
        return "IFCLABEL";
      }
      public IfcLabel(String s) : base(s) {}
    }

    public class IfcLengthMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLENGTHMEASURE";
      }
      public IfcLengthMeasure(String s) : base(s) {}
    }

    public class IfcLinearForceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLINEARFORCEMEASURE";
      }
      public IfcLinearForceMeasure(String s) : base(s) {}
    }

    public class IfcLinearMomentMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLINEARMOMENTMEASURE";
      }
      public IfcLinearMomentMeasure(String s) : base(s) {}
    }

    public class IfcLinearStiffnessMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLINEARSTIFFNESSMEASURE";
      }
      public IfcLinearStiffnessMeasure(String s) : base(s) {}
    }

    public class IfcLinearVelocityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLINEARVELOCITYMEASURE";
      }
      public IfcLinearVelocityMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// IfcLogical passes its text to IfcLogicalType. It shares no base here with IfcBoolean, so the
    /// two are not interchangeable under a type check.
    /// </summary>
    public class IfcLogical : IfcLogicalType
    {
    
      public override String TypeString()
      {
        return "IFCLOGICAL";
      }
      public IfcLogical(String s) : base(s) {}
    }

    public class IfcLuminousFluxMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLUMINOUSFLUXMEASURE";
      }
      public IfcLuminousFluxMeasure(String s) : base(s) {}
    }

    public class IfcLuminousIntensityDistributionMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE";
      }
      public IfcLuminousIntensityDistributionMeasure(String s) : base(s) {}
    }

    public class IfcLuminousIntensityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCLUMINOUSINTENSITYMEASURE";
      }
      public IfcLuminousIntensityMeasure(String s) : base(s) {}
    }

    public class IfcMagneticFluxDensityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMAGNETICFLUXDENSITYMEASURE";
      }
      public IfcMagneticFluxDensityMeasure(String s) : base(s) {}
    }

    public class IfcMagneticFluxMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMAGNETICFLUXMEASURE";
      }
      public IfcMagneticFluxMeasure(String s) : base(s) {}
    }

    public class IfcMassDensityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMASSDENSITYMEASURE";
      }
      public IfcMassDensityMeasure(String s) : base(s) {}
    }

    public class IfcMassFlowRateMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMASSFLOWRATEMEASURE";
      }
      public IfcMassFlowRateMeasure(String s) : base(s) {}
    }

    public class IfcMassMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMASSMEASURE";
      }
      public IfcMassMeasure(String s) : base(s) {}
    }

    public class IfcMassPerLengthMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMASSPERLENGTHMEASURE";
      }
      public IfcMassPerLengthMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// Like IfcHourInDay, this class leaves any validation of the minute value to IfcIntType.
    /// </summary>
    public class IfcMinuteInHour : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCMINUTEINHOUR";
      }
      public IfcMinuteInHour(String s) : base(s) {}
    }

    public class IfcModulusOfElasticityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMODULUSOFELASTICITYMEASURE";
      }
      public IfcModulusOfElasticityMeasure(String s) : base(s) {}
    }

    public class IfcModulusOfLinearSubgradeReactionMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE";
      }
      public IfcModulusOfLinearSubgradeReactionMeasure(String s) : base(s) {}
    }

    public class IfcModulusOfRotationalSubgradeReactionMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE";
      }
      public IfcModulusOfRotationalSubgradeReactionMeasure(String s) : base(s) {}
    }

    public class IfcModulusOfSubgradeReactionMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMODULUSOFSUBGRADEREACTIONMEASURE";
      }
      public IfcModulusOfSubgradeReactionMeasure(String s) : base(s) {}
    }

    public class IfcMoistureDiffusivityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMOISTUREDIFFUSIVITYMEASURE";
      }
      public IfcMoistureDiffusivityMeasure(String s) : base(s) {}
    }

    public class IfcMolecularWeightMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMOLECULARWEIGHTMEASURE";
      }
      public IfcMolecularWeightMeasure(String s) : base(s) {}
    }

    public class IfcMomentOfInertiaMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMOMENTOFINERTIAMEASURE";
      }
      public IfcMomentOfInertiaMeasure(String s) : base(s) {}
    }

    public class IfcMonetaryMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCMONETARYMEASURE";
      }
      public IfcMonetaryMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// The month field is another IfcIntType subclass. Nothing here restricts it to a range such as
    /// 1 through 12.
    /// </summary>
    public class IfcMonthInYearNumber : IfcIntType
    {
    
      public override String TypeString()
      {
        return "IFCMONTHINYEARNUMBER";
      }
      public IfcMonthInYearNumber(String s) : base(s) {}
    }

    /// <summary>
    /// This class sits at the end of the chain IfcRealType, IfcRatioMeasure,
    /// IfcNormalisedRatioMeasure. Building one runs each constructor in turn with the same s, and
    /// the most derived TypeString wins, giving IFCNORMALISEDRATIOMEASURE.
    /// </summary>
    public class IfcNormalisedRatioMeasure : IfcRatioMeasure
    {
    
      public override String TypeString()
      {
        return "IFCNORMALISEDRATIOMEASURE";
      }
      public IfcNormalisedRatioMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This class shares IfcNumberType with IfcCountMeasure. The two differ only in the keyword
    /// that TypeString returns.
    /// </summary>
    public class IfcNumericMeasure : IfcNumberType
    {
    
      public override String TypeString()
      {
        return "IFCNUMERICMEASURE";
      }
      public IfcNumericMeasure(String s) : base(s) {}
    }

    public class IfcPHMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCPHMEASURE";
      }
      public IfcPHMeasure(String s) : base(s) {}
    }

    public class IfcParameterValue : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCPARAMETERVALUE";
      }
      public IfcParameterValue(String s) : base(s) {}
    }

    public class IfcPlanarForceMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCPLANARFORCEMEASURE";
      }
      public IfcPlanarForceMeasure(String s) : base(s) {}
    }

    public class IfcPlaneAngleMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCPLANEANGLEMEASURE";
      }
      public IfcPlaneAngleMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This class sits in the chain IfcPositiveLengthMeasure, IfcLengthMeasure, IfcRealType.
    /// Construction forwards s up through both parents unchanged. Overriding TypeString here is
    /// what keeps the reported keyword IFCPOSITIVELENGTHMEASURE rather than IFCLENGTHMEASURE.
    /// </summary>
    public class IfcPositiveLengthMeasure : IfcLengthMeasure
    {
    
      public override String TypeString()
      {
        return "IFCPOSITIVELENGTHMEASURE";
      }
      public IfcPositiveLengthMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This class extends IfcPlaneAngleMeasure, so it is accepted wherever a plane angle is
    /// expected. It reports its own keyword, IFCPOSITIVEPLANEANGLEMEASURE.
    /// </summary>
    public class IfcPositivePlaneAngleMeasure : IfcPlaneAngleMeasure
    {
    
      public override String TypeString()
      {
        return "IFCPOSITIVEPLANEANGLEMEASURE";
      }
      public IfcPositivePlaneAngleMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This class is a sibling of IfcNormalisedRatioMeasure under IfcRatioMeasure. Both are ratio
    /// measures, but neither derives from the other.
    /// </summary>
    public class IfcPositiveRatioMeasure : IfcRatioMeasure
    {
    
      public override String TypeString()
      {
        return "IFCPOSITIVERATIOMEASURE";
      }
      public IfcPositiveRatioMeasure(String s) : base(s) {}
    }

    public class IfcPowerMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCPOWERMEASURE";
      }
      public IfcPowerMeasure(String s) : base(s) {}
    }

    public class IfcPresentableText : IfcStringType
    {
    
      public override String TypeString()
      {
        return "IFCPRESENTABLETEXT";
      }
      public IfcPresentableText(String s) : base(s) {}
    }

    public class IfcPressureMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCPRESSUREMEASURE";
      }
      public IfcPressureMeasure(String s) : base(s) {}
    }

    public class IfcRadioActivityMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCRADIOACTIVITYMEASURE";
      }
      public IfcRadioActivityMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// IfcRatioMeasure is a value class in its own right and also the base of the normalised and
    /// positive ratio classes. Edits here reach all three.
    /// </summary>
    public class IfcRatioMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCRATIOMEASURE";
      }
      public IfcRatioMeasure(String s) : base(s) {}
    }

    /// <summary>
    /// This is the plain real value class, built directly on IfcRealType. The measure classes share
    /// that base without deriving from IfcReal, so they fail a check for IfcReal.
    /// </summary>
    public class IfcReal : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCREAL";
      }
      public IfcReal(String s) : base(s) {}
    }

    /// <summary>
    /// Like the other real-valued measures, this class forwards s to IfcRealType and adds only its
    /// keyword, IFCROTATIONALFREQUENCYMEASURE.
    /// </summary>
    public class IfcRotationalFrequencyMeasure : IfcRealType
    {
    
      public override String TypeString()
      {
        return "IFCROTATIONALFREQUENCYMEASURE";
      }
      public IfcRotationalFrequencyMeasure(String s) : base(s) {}
    }

}
