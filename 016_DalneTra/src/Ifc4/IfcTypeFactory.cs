/*
 * Maps an upper-case type label to a new object of the matching class, and defines many of those
 * classes. Each class is a thin subclass of a primitive base such as IfcRealType, IfcIntType,
 * IfcNumberType, IfcStringType, IfcBooleanType, IfcLogicalType or IfcBinaryType. Each class's
 * constructor forwards the raw content text to its base unchanged, and its TypeString override
 * reports the same label that CreateType matched for it. A caller hands CreateType a label and its
 * text and gets back a typed value, or null when the label has no case.
 */
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Overrides the Core factory so that IFC4 labels resolve to the classes in this namespace. It
    /// declares no fields of its own, so the class itself keeps nothing from one CreateType call to
    /// the next.
    /// </summary>
    public class IfcTypeFactory : DalneTra.Core.IfcTypeFactory
    {
        #region Type Factory
        
        /// <summary>
        /// Returns a new object for name, built from content. For example,
        /// CreateType("IFCLENGTHMEASURE", "2.5") yields an IfcLengthMeasure constructed from "2.5",
        /// while a label with no case, such as "IFCWALL", yields null. Every match runs a new
        /// expression, so two calls with identical arguments give two distinct objects and
        /// reference equality between results never holds.
        /// </summary>
        public override Core.IfcType CreateType(string name, string content)
        {
                // Matching on a string is exact and case-sensitive. "IFCLABEL" hits its case, but
                // "IfcLabel" or "IFCLABEL " with a trailing space falls through to default. A null
                // name matches no case label either, so it also reaches default and returns null
                // instead of throwing.
                switch (name)
                {
                    // Every case returns at once, so the order of the labels has no effect on
                    // which class is built. Each label may appear only once, since duplicate
                    // string case labels do not compile.
                    case "IFCABSORBEDDOSEMEASURE":
                        return new IfcAbsorbedDoseMeasure(content);
                    case "IFCACCELERATIONMEASURE":
                        return new IfcAccelerationMeasure(content);
                    case "IFCAMOUNTOFSUBSTANCEMEASURE":
                        return new IfcAmountOfSubstanceMeasure(content);
                    case "IFCANGULARVELOCITYMEASURE":
                        return new IfcAngularVelocityMeasure(content);
                    // IfcArcIndex is built with no arguments, so the content text is not passed to
                    // it by this call. The same holds for IFCCOMPLEXNUMBER,
                    // IFCCOMPOUNDPLANEANGLEMEASURE, IFCLINEINDEX and IFCPROPERTYSETDEFINITIONSET;
                    // for all other labels content goes to the constructor.
                    case "IFCARCINDEX":
                        return new IfcArcIndex();
                    case "IFCAREADENSITYMEASURE":
                        return new IfcAreaDensityMeasure(content);
                    case "IFCAREAMEASURE":
                        return new IfcAreaMeasure(content);
                    // IFCBINARY and IFCBOOLEAN go to classes over IfcBinaryType and
                    // IfcBooleanType. Their content is therefore handed to those bases rather than
                    // to a real or integer base.
                    case "IFCBINARY":
                        return new IfcBinary(content);
                    case "IFCBOOLEAN":
                        return new IfcBoolean(content);
                    // IFCBOXALIGNMENT returns an IfcBoxAlignment, which is also an IfcLabel. A
                    // test like "is IfcLabel" on this result is true, yet its TypeString still
                    // reports IFCBOXALIGNMENT.
                    case "IFCBOXALIGNMENT":
                        return new IfcBoxAlignment(content);
                    case "IFCCARDINALPOINTREFERENCE":
                        return new IfcCardinalPointReference(content);
                    case "IFCCOMPLEXNUMBER":
                        return new IfcComplexNumber();
                    case "IFCCOMPOUNDPLANEANGLEMEASURE":
                        return new IfcCompoundPlaneAngleMeasure();
                    case "IFCCONTEXTDEPENDENTMEASURE":
                        return new IfcContextDependentMeasure(content);
                    // IFCCOUNTMEASURE builds a number-based class while IFCINTEGERCOUNTRATEMEASURE
                    // builds an integer-based one. Two count-like labels can thus land on
                    // different primitive bases.
                    case "IFCCOUNTMEASURE":
                        return new IfcCountMeasure(content);
                    case "IFCCURVATUREMEASURE":
                        return new IfcCurvatureMeasure(content);
                    // IFCDATE, IFCDATETIME and IFCDURATION map to string-based classes. The
                    // content stays text here, and this factory does no date or time parsing of
                    // its own.
                    case "IFCDATE":
                        return new IfcDate(content);
                    case "IFCDATETIME":
                        return new IfcDateTime(content);
                    case "IFCDAYINMONTHNUMBER":
                        return new IfcDayInMonthNumber(content);
                    case "IFCDAYINWEEKNUMBER":
                        return new IfcDayInWeekNumber(content);
                    case "IFCDESCRIPTIVEMEASURE":
                        return new IfcDescriptiveMeasure(content);
                    case "IFCDIMENSIONCOUNT":
                        return new IfcDimensionCount(content);
                    case "IFCDOSEEQUIVALENTMEASURE":
                        return new IfcDoseEquivalentMeasure(content);
                    case "IFCDURATION":
                        return new IfcDuration(content);
                    case "IFCDYNAMICVISCOSITYMEASURE":
                        return new IfcDynamicViscosityMeasure(content);
                    case "IFCELECTRICCAPACITANCEMEASURE":
                        return new IfcElectricCapacitanceMeasure(content);
                    case "IFCELECTRICCHARGEMEASURE":
                        return new IfcElectricChargeMeasure(content);
                    case "IFCELECTRICCONDUCTANCEMEASURE":
                        return new IfcElectricConductanceMeasure(content);
                    case "IFCELECTRICCURRENTMEASURE":
                        return new IfcElectricCurrentMeasure(content);
                    case "IFCELECTRICRESISTANCEMEASURE":
                        return new IfcElectricResistanceMeasure(content);
                    case "IFCELECTRICVOLTAGEMEASURE":
                        return new IfcElectricVoltageMeasure(content);
                    case "IFCENERGYMEASURE":
                        return new IfcEnergyMeasure(content);
                    case "IFCFONTSTYLE":
                        return new IfcFontStyle(content);
                    case "IFCFONTVARIANT":
                        return new IfcFontVariant(content);
                    case "IFCFONTWEIGHT":
                        return new IfcFontWeight(content);
                    case "IFCFORCEMEASURE":
                        return new IfcForceMeasure(content);
                    case "IFCFREQUENCYMEASURE":
                        return new IfcFrequencyMeasure(content);
                    case "IFCHEATFLUXDENSITYMEASURE":
                        return new IfcHeatFluxDensityMeasure(content);
                    case "IFCHEATINGVALUEMEASURE":
                        return new IfcHeatingValueMeasure(content);
                    // IFCIDENTIFIER and IFCLABEL each build a plain string-based class, and each
                    // is also the base of another label's class. IfcIdentifier is the base for
                    // IFCLANGUAGEID and IfcLabel for IFCBOXALIGNMENT.
                    case "IFCIDENTIFIER":
                        return new IfcIdentifier(content);
                    case "IFCILLUMINANCEMEASURE":
                        return new IfcIlluminanceMeasure(content);
                    case "IFCINDUCTANCEMEASURE":
                        return new IfcInductanceMeasure(content);
                    case "IFCINTEGER":
                        return new IfcInteger(content);
                    case "IFCINTEGERCOUNTRATEMEASURE":
                        return new IfcIntegerCountRateMeasure(content);
                    case "IFCIONCONCENTRATIONMEASURE":
                        return new IfcIonConcentrationMeasure(content);
                    case "IFCISOTHERMALMOISTURECAPACITYMEASURE":
                        return new IfcIsothermalMoistureCapacityMeasure(content);
                    case "IFCKINEMATICVISCOSITYMEASURE":
                        return new IfcKinematicViscosityMeasure(content);
                    case "IFCLABEL":
                        return new IfcLabel(content);
                    // IFCLANGUAGEID returns an IfcLanguageId, which is also an IfcIdentifier. Code
                    // that checks "is IfcIdentifier" sees true for this result, while TypeString
                    // reports IFCLANGUAGEID.
                    case "IFCLANGUAGEID":
                        return new IfcLanguageId(content);
                    case "IFCLENGTHMEASURE":
                        return new IfcLengthMeasure(content);
                    case "IFCLINEINDEX":
                        return new IfcLineIndex();
                    case "IFCLINEARFORCEMEASURE":
                        return new IfcLinearForceMeasure(content);
                    case "IFCLINEARMOMENTMEASURE":
                        return new IfcLinearMomentMeasure(content);
                    case "IFCLINEARSTIFFNESSMEASURE":
                        return new IfcLinearStiffnessMeasure(content);
                    case "IFCLINEARVELOCITYMEASURE":
                        return new IfcLinearVelocityMeasure(content);
                    // IFCLOGICAL uses IfcLogicalType, a base separate from the one IFCBOOLEAN
                    // uses. Switching either label to the other's class changes which base
                    // receives the content.
                    case "IFCLOGICAL":
                        return new IfcLogical(content);
                    case "IFCLUMINOUSFLUXMEASURE":
                        return new IfcLuminousFluxMeasure(content);
                    case "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE":
                        return new IfcLuminousIntensityDistributionMeasure(content);
                    case "IFCLUMINOUSINTENSITYMEASURE":
                        return new IfcLuminousIntensityMeasure(content);
                    case "IFCMAGNETICFLUXDENSITYMEASURE":
                        return new IfcMagneticFluxDensityMeasure(content);
                    case "IFCMAGNETICFLUXMEASURE":
                        return new IfcMagneticFluxMeasure(content);
                    case "IFCMASSDENSITYMEASURE":
                        return new IfcMassDensityMeasure(content);
                    case "IFCMASSFLOWRATEMEASURE":
                        return new IfcMassFlowRateMeasure(content);
                    case "IFCMASSMEASURE":
                        return new IfcMassMeasure(content);
                    case "IFCMASSPERLENGTHMEASURE":
                        return new IfcMassPerLengthMeasure(content);
                    case "IFCMODULUSOFELASTICITYMEASURE":
                        return new IfcModulusOfElasticityMeasure(content);
                    case "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE":
                        return new IfcModulusOfLinearSubgradeReactionMeasure(content);
                    case "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE":
                        return new IfcModulusOfRotationalSubgradeReactionMeasure(content);
                    case "IFCMODULUSOFSUBGRADEREACTIONMEASURE":
                        return new IfcModulusOfSubgradeReactionMeasure(content);
                    case "IFCMOISTUREDIFFUSIVITYMEASURE":
                        return new IfcMoistureDiffusivityMeasure(content);
                    case "IFCMOLECULARWEIGHTMEASURE":
                        return new IfcMolecularWeightMeasure(content);
                    case "IFCMOMENTOFINERTIAMEASURE":
                        return new IfcMomentOfInertiaMeasure(content);
                    case "IFCMONETARYMEASURE":
                        return new IfcMonetaryMeasure(content);
                    case "IFCMONTHINYEARNUMBER":
                        return new IfcMonthInYearNumber(content);
                    // IFCNONNEGATIVELENGTHMEASURE builds a subclass of IfcLengthMeasure, and
                    // IFCNORMALISEDRATIOMEASURE builds a subclass of IfcRatioMeasure. Each result
                    // therefore also passes a type test for its parent measure.
                    case "IFCNONNEGATIVELENGTHMEASURE":
                        return new IfcNonNegativeLengthMeasure(content);
                    case "IFCNORMALISEDRATIOMEASURE":
                        return new IfcNormalisedRatioMeasure(content);
                    case "IFCNUMERICMEASURE":
                        return new IfcNumericMeasure(content);
                    case "IFCPHMEASURE":
                        return new IfcPHMeasure(content);
                    case "IFCPARAMETERVALUE":
                        return new IfcParameterValue(content);
                    case "IFCPLANARFORCEMEASURE":
                        return new IfcPlanarForceMeasure(content);
                    case "IFCPLANEANGLEMEASURE":
                        return new IfcPlaneAngleMeasure(content);
                    case "IFCPOSITIVEINTEGER":
                        return new IfcPositiveInteger(content);
                    case "IFCPOSITIVELENGTHMEASURE":
                        return new IfcPositiveLengthMeasure(content);
                    case "IFCPOSITIVEPLANEANGLEMEASURE":
                        return new IfcPositivePlaneAngleMeasure(content);
                    case "IFCPOSITIVERATIOMEASURE":
                        return new IfcPositiveRatioMeasure(content);
                    case "IFCPOWERMEASURE":
                        return new IfcPowerMeasure(content);
                    case "IFCPRESENTABLETEXT":
                        return new IfcPresentableText(content);
                    case "IFCPRESSUREMEASURE":
                        return new IfcPressureMeasure(content);
                    case "IFCPROPERTYSETDEFINITIONSET":
                        return new IfcPropertySetDefinitionSet();
                    case "IFCRADIOACTIVITYMEASURE":
                        return new IfcRadioActivityMeasure(content);
                    case "IFCRATIOMEASURE":
                        return new IfcRatioMeasure(content);
                    case "IFCREAL":
                        return new IfcReal(content);
                    case "IFCROTATIONALFREQUENCYMEASURE":
                        return new IfcRotationalFrequencyMeasure(content);
                    case "IFCROTATIONALMASSMEASURE":
                        return new IfcRotationalMassMeasure(content);
                    case "IFCROTATIONALSTIFFNESSMEASURE":
                        return new IfcRotationalStiffnessMeasure(content);
                    case "IFCSECTIONMODULUSMEASURE":
                        return new IfcSectionModulusMeasure(content);
                    case "IFCSECTIONALAREAINTEGRALMEASURE":
                        return new IfcSectionalAreaIntegralMeasure(content);
                    case "IFCSHEARMODULUSMEASURE":
                        return new IfcShearModulusMeasure(content);
                    case "IFCSOLIDANGLEMEASURE":
                        return new IfcSolidAngleMeasure(content);
                    case "IFCSOUNDPOWERLEVELMEASURE":
                        return new IfcSoundPowerLevelMeasure(content);
                    case "IFCSOUNDPOWERMEASURE":
                        return new IfcSoundPowerMeasure(content);
                    case "IFCSOUNDPRESSURELEVELMEASURE":
                        return new IfcSoundPressureLevelMeasure(content);
                    case "IFCSOUNDPRESSUREMEASURE":
                        return new IfcSoundPressureMeasure(content);
                    case "IFCSPECIFICHEATCAPACITYMEASURE":
                        return new IfcSpecificHeatCapacityMeasure(content);
                    case "IFCSPECULAREXPONENT":
                        return new IfcSpecularExponent(content);
                    case "IFCSPECULARROUGHNESS":
                        return new IfcSpecularRoughness(content);
                    case "IFCSTRIPPEDOPTIONAL":
                        return new IfcStrippedOptional(content);
                    case "IFCTEMPERATUREGRADIENTMEASURE":
                        return new IfcTemperatureGradientMeasure(content);
                    case "IFCTEMPERATURERATEOFCHANGEMEASURE":
                        return new IfcTemperatureRateOfChangeMeasure(content);
                    case "IFCTEXT":
                        return new IfcText(content);
                    case "IFCTEXTALIGNMENT":
                        return new IfcTextAlignment(content);
                    case "IFCTEXTDECORATION":
                        return new IfcTextDecoration(content);
                    case "IFCTEXTFONTNAME":
                        return new IfcTextFontName(content);
                    case "IFCTEXTTRANSFORMATION":
                        return new IfcTextTransformation(content);
                    case "IFCTHERMALADMITTANCEMEASURE":
                        return new IfcThermalAdmittanceMeasure(content);
                    case "IFCTHERMALCONDUCTIVITYMEASURE":
                        return new IfcThermalConductivityMeasure(content);
                    case "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE":
                        return new IfcThermalExpansionCoefficientMeasure(content);
                    case "IFCTHERMALRESISTANCEMEASURE":
                        return new IfcThermalResistanceMeasure(content);
                    case "IFCTHERMALTRANSMITTANCEMEASURE":
                        return new IfcThermalTransmittanceMeasure(content);
                    case "IFCTHERMODYNAMICTEMPERATUREMEASURE":
                        return new IfcThermodynamicTemperatureMeasure(content);
                    case "IFCTIME":
                        return new IfcTime(content);
                    case "IFCTIMEMEASURE":
                        return new IfcTimeMeasure(content);
                    case "IFCTIMESTAMP":
                        return new IfcTimeStamp(content);
                    case "IFCTORQUEMEASURE":
                        return new IfcTorqueMeasure(content);
                    case "IFCURIREFERENCE":
                        return new IfcURIReference(content);
                    case "IFCVAPORPERMEABILITYMEASURE":
                        return new IfcVaporPermeabilityMeasure(content);
                    case "IFCVOLUMEMEASURE":
                        return new IfcVolumeMeasure(content);
                    case "IFCVOLUMETRICFLOWRATEMEASURE":
                        return new IfcVolumetricFlowRateMeasure(content);
                    case "IFCWARPINGCONSTANTMEASURE":
                        return new IfcWarpingConstantMeasure(content);
                    case "IFCWARPINGMOMENTMEASURE":
                        return new IfcWarpingMomentMeasure(content);
                    case "IFCWELLKNOWNTEXTLITERAL":
                        return new IfcWellKnownTextLiteral(content);
                    // Any label without a case lands here, including entity names and labels in
                    // another letter case. Callers get null and have to test for it before use, or
                    // the first member access on the result throws a NullReferenceException.
                    default:
                        return null;
                }
            }
        #endregion
    }

    #region Defined Types

    /// <summary>
    /// Like most real measures below, this class adds only a label. The constructor forwards s to
    /// IfcRealType, and TypeString returns the text CreateType matched, so
    /// CreateType("IFCABSORBEDDOSEMEASURE", s).TypeString() gives "IFCABSORBEDDOSEMEASURE" back.
    /// </summary>
    public class IfcAbsorbedDoseMeasure : IfcRealType
    {
        public IfcAbsorbedDoseMeasure(string s) : base(s) { }
        /// <summary>
        /// Every class here overrides TypeString, so each value reports its own label and not its
        /// base's. Renaming a label means changing both this string and the matching case in
        /// CreateType, or a value would report a label that builds a different class or none.
        /// </summary>
        public override string TypeString()
        {
            return "IFCABSORBEDDOSEMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based like the class above. The only difference between these real measures is the
    /// label string.
    /// </summary>
    public class IfcAccelerationMeasure : IfcRealType
    {
        public IfcAccelerationMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCACCELERATIONMEASURE";
        }

    } // end class;

    public class IfcAmountOfSubstanceMeasure : IfcRealType
    {
        public IfcAmountOfSubstanceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCAMOUNTOFSUBSTANCEMEASURE";
        }

    } // end class;

    /// <summary>
    /// Another IfcRealType subclass. The text s reaches IfcRealType exactly as CreateType received
    /// it.
    /// </summary>
    public class IfcAngularVelocityMeasure : IfcRealType
    {
        public IfcAngularVelocityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCANGULARVELOCITYMEASURE";
        }

    } // end class;

    public class IfcAreaDensityMeasure : IfcRealType
    {
        public IfcAreaDensityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCAREADENSITYMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based. The factory's "IFCAREAMEASURE" case and this TypeString use the same label.
    /// </summary>
    public class IfcAreaMeasure : IfcRealType
    {
        public IfcAreaMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCAREAMEASURE";
        }

    } // end class;

    /// <summary>
    /// Derives from IfcBinaryType rather than IfcRealType. The text s is still the unmodified
    /// content string given to CreateType.
    /// </summary>
    public class IfcBinary : IfcBinaryType
    {
        public IfcBinary(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCBINARY";
        }

    } // end class;

    /// <summary>
    /// Boolean base, kept apart from IfcLogical further down, which derives from IfcLogicalType.
    /// </summary>
    public class IfcBoolean : IfcBooleanType
    {
        public IfcBoolean(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCBOOLEAN";
        }

    } // end class;

    /// <summary>
    /// Subclasses IfcLabel rather than IfcStringType directly, so it inherits everything IfcLabel
    /// carries. Its TypeString overrides IfcLabel's, so a box alignment reports "IFCBOXALIGNMENT",
    /// not "IFCLABEL".
    /// </summary>
    public class IfcBoxAlignment : IfcLabel
    {
        /// <summary>
        /// base(s) calls IfcLabel(string), which in turn calls IfcStringType(string). The text thus
        /// reaches the string base unchanged through two constructor levels.
        /// </summary>
        public IfcBoxAlignment(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCBOXALIGNMENT";
        }

    } // end class;

    /// <summary>
    /// Integer-based. The text s goes to IfcIntType, not to a real or number base.
    /// </summary>
    public class IfcCardinalPointReference : IfcIntType
    {
        public IfcCardinalPointReference(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCCARDINALPOINTREFERENCE";
        }

    } // end class;

    /// <summary>
    /// Real-based, with no extra state. Its label matches the "IFCCONTEXTDEPENDENTMEASURE" case.
    /// </summary>
    public class IfcContextDependentMeasure : IfcRealType
    {
        public IfcContextDependentMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCCONTEXTDEPENDENTMEASURE";
        }

    } // end class;

    /// <summary>
    /// A count is a NUMBER in the schema and is written as "1." as well, so it is held by
    /// IfcNumberType like IfcNumericMeasure.
    /// </summary>
    public class IfcCountMeasure : IfcNumberType
    {
        /// <summary>
        /// Forwards s to IfcNumberType, the same base IfcNumericMeasure uses. Both labels therefore
        /// go through one base constructor.
        /// </summary>
        public IfcCountMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCCOUNTMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based. Only the label distinguishes it from the other real measures.
    /// </summary>
    public class IfcCurvatureMeasure : IfcRealType
    {
        public IfcCurvatureMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCCURVATUREMEASURE";
        }

    } // end class;

    /// <summary>
    /// String-based. The content stays text, and no calendar value is built by this class.
    /// </summary>
    public class IfcDate : IfcStringType
    {
        public IfcDate(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDATE";
        }

    } // end class;

    /// <summary>
    /// String-based like IfcDate. Its label, "IFCDATETIME", is the one CreateType matches.
    /// </summary>
    public class IfcDateTime : IfcStringType
    {
        public IfcDateTime(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDATETIME";
        }

    } // end class;

    /// <summary>
    /// Integer-based. It adds no check of its own, so the text goes to IfcIntType exactly as given.
    /// </summary>
    public class IfcDayInMonthNumber : IfcIntType
    {
        public IfcDayInMonthNumber(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDAYINMONTHNUMBER";
        }

    } // end class;

    /// <summary>
    /// Integer-based, sharing IfcIntType with the other day and month number classes.
    /// </summary>
    public class IfcDayInWeekNumber : IfcIntType
    {
        public IfcDayInWeekNumber(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDAYINWEEKNUMBER";
        }

    } // end class;

    /// <summary>
    /// String-based, even though its label ends in MEASURE like the real measures.
    /// </summary>
    public class IfcDescriptiveMeasure : IfcStringType
    {
        public IfcDescriptiveMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDESCRIPTIVEMEASURE";
        }

    } // end class;

    /// <summary>
    /// Integer-based. Its label is matched by the "IFCDIMENSIONCOUNT" case.
    /// </summary>
    public class IfcDimensionCount : IfcIntType
    {
        public IfcDimensionCount(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDIMENSIONCOUNT";
        }

    } // end class;

    public class IfcDoseEquivalentMeasure : IfcRealType
    {
        public IfcDoseEquivalentMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDOSEEQUIVALENTMEASURE";
        }

    } // end class;

    /// <summary>
    /// String-based, so a duration stays as the text it was read from.
    /// </summary>
    public class IfcDuration : IfcStringType
    {
        public IfcDuration(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDURATION";
        }

    } // end class;

    /// <summary>
    /// Real-based. It adds nothing beyond its label.
    /// </summary>
    public class IfcDynamicViscosityMeasure : IfcRealType
    {
        public IfcDynamicViscosityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCDYNAMICVISCOSITYMEASURE";
        }

    } // end class;

    /// <summary>
    /// One of six electric measures in this file, all of them on IfcRealType and differing only in
    /// the label TypeString returns.
    /// </summary>
    public class IfcElectricCapacitanceMeasure : IfcRealType
    {
        public IfcElectricCapacitanceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCELECTRICCAPACITANCEMEASURE";
        }

    } // end class;

    public class IfcElectricChargeMeasure : IfcRealType
    {
        public IfcElectricChargeMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCELECTRICCHARGEMEASURE";
        }

    } // end class;

    public class IfcElectricConductanceMeasure : IfcRealType
    {
        public IfcElectricConductanceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCELECTRICCONDUCTANCEMEASURE";
        }

    } // end class;

    public class IfcElectricCurrentMeasure : IfcRealType
    {
        public IfcElectricCurrentMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCELECTRICCURRENTMEASURE";
        }

    } // end class;

    public class IfcElectricResistanceMeasure : IfcRealType
    {
        public IfcElectricResistanceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCELECTRICRESISTANCEMEASURE";
        }

    } // end class;

    public class IfcElectricVoltageMeasure : IfcRealType
    {
        public IfcElectricVoltageMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCELECTRICVOLTAGEMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based. Its label is matched by the "IFCENERGYMEASURE" case.
    /// </summary>
    public class IfcEnergyMeasure : IfcRealType
    {
        public IfcEnergyMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCENERGYMEASURE";
        }

    } // end class;

    /// <summary>
    /// One of three font classes in this file, all string-based. Each stores s through
    /// IfcStringType and differs only in its label.
    /// </summary>
    public class IfcFontStyle : IfcStringType
    {
        public IfcFontStyle(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCFONTSTYLE";
        }

    } // end class;

    public class IfcFontVariant : IfcStringType
    {
        public IfcFontVariant(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCFONTVARIANT";
        }

    } // end class;

    public class IfcFontWeight : IfcStringType
    {
        public IfcFontWeight(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCFONTWEIGHT";
        }

    } // end class;

    /// <summary>
    /// Real-based. Its label is matched by the "IFCFORCEMEASURE" case.
    /// </summary>
    public class IfcForceMeasure : IfcRealType
    {
        public IfcForceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCFORCEMEASURE";
        }

    } // end class;

    public class IfcFrequencyMeasure : IfcRealType
    {
        public IfcFrequencyMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCFREQUENCYMEASURE";
        }

    } // end class;

    /// <summary>
    /// Unlike the other defined types here, this one extends Core.IfcGloballyUniqueId and not a
    /// primitive base in this namespace. CreateType has no case for "IFCGLOBALLYUNIQUEID", so that
    /// label makes the factory return null.
    /// </summary>
    public class IfcGloballyUniqueId : Core.IfcGloballyUniqueId
    {
        /// <summary>
        /// The body is empty, so all construction work is what Core.IfcGloballyUniqueId(string)
        /// does with s.
        /// </summary>
        public IfcGloballyUniqueId(string s) : base(s) {
            
        }


        #region Methods

        /// <summary>
        /// Reports the label for this namespace's subclass, overriding whatever the Core class
        /// returns.
        /// </summary>
        public override string TypeString() {
            return "IFCGLOBALLYUNIQUEID";
        }

        #endregion

    }

    /// <summary>
    /// Real-based. It adds nothing but its label.
    /// </summary>
    public class IfcHeatFluxDensityMeasure : IfcRealType
    {
        public IfcHeatFluxDensityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCHEATFLUXDENSITYMEASURE";
        }

    } // end class;

    public class IfcHeatingValueMeasure : IfcRealType
    {
        public IfcHeatingValueMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCHEATINGVALUEMEASURE";
        }

    } // end class;

    /// <summary>
    /// String-based, and the base of IfcLanguageId. A change to this class also reaches language
    /// ids.
    /// </summary>
    public class IfcIdentifier : IfcStringType
    {
        public IfcIdentifier(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCIDENTIFIER";
        }

    } // end class;

    public class IfcIlluminanceMeasure : IfcRealType
    {
        public IfcIlluminanceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCILLUMINANCEMEASURE";
        }

    } // end class;

    public class IfcInductanceMeasure : IfcRealType
    {
        public IfcInductanceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCINDUCTANCEMEASURE";
        }

    } // end class;

    /// <summary>
    /// Integer-based. The bare integer label and this class both use "IFCINTEGER".
    /// </summary>
    public class IfcInteger : IfcIntType
    {
        public IfcInteger(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCINTEGER";
        }

    } // end class;

    /// <summary>
    /// Integer-based, unlike IfcCountMeasure, which sits on IfcNumberType.
    /// </summary>
    public class IfcIntegerCountRateMeasure : IfcIntType
    {
        public IfcIntegerCountRateMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCINTEGERCOUNTRATEMEASURE";
        }

    } // end class;

    public class IfcIonConcentrationMeasure : IfcRealType
    {
        public IfcIonConcentrationMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCIONCONCENTRATIONMEASURE";
        }

    } // end class;

    public class IfcIsothermalMoistureCapacityMeasure : IfcRealType
    {
        public IfcIsothermalMoistureCapacityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCISOTHERMALMOISTURECAPACITYMEASURE";
        }

    } // end class;

    public class IfcKinematicViscosityMeasure : IfcRealType
    {
        public IfcKinematicViscosityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCKINEMATICVISCOSITYMEASURE";
        }

    } // end class;

    /// <summary>
    /// String-based, and the base of IfcBoxAlignment. Members added here are inherited by box
    /// alignments as well.
    /// </summary>
    public class IfcLabel : IfcStringType
    {
        public IfcLabel(string s) : base(s) { }
        /// <summary>
        /// IfcBoxAlignment overrides this again, so only direct IfcLabel instances report
        /// "IFCLABEL".
        /// </summary>
        public override string TypeString()
        {
            return "IFCLABEL";
        }

    } // end class;

    /// <summary>
    /// Subclasses IfcIdentifier, so s travels through IfcIdentifier(string) to IfcStringType. Its
    /// own TypeString hides the parent's label.
    /// </summary>
    public class IfcLanguageId : IfcIdentifier
    {
        public IfcLanguageId(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLANGUAGEID";
        }

    } // end class;

    /// <summary>
    /// Real-based, and the base of IfcNonNegativeLengthMeasure. Changes here carry over to that
    /// class.
    /// </summary>
    public class IfcLengthMeasure : IfcRealType
    {
        public IfcLengthMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLENGTHMEASURE";
        }

    } // end class;

    /// <summary>
    /// One of four linear measures here, each on IfcRealType with only its label differing.
    /// </summary>
    public class IfcLinearForceMeasure : IfcRealType
    {
        public IfcLinearForceMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLINEARFORCEMEASURE";
        }

    } // end class;

    public class IfcLinearMomentMeasure : IfcRealType
    {
        public IfcLinearMomentMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLINEARMOMENTMEASURE";
        }

    } // end class;

    public class IfcLinearStiffnessMeasure : IfcRealType
    {
        public IfcLinearStiffnessMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLINEARSTIFFNESSMEASURE";
        }

    } // end class;

    public class IfcLinearVelocityMeasure : IfcRealType
    {
        public IfcLinearVelocityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLINEARVELOCITYMEASURE";
        }

    } // end class;

    /// <summary>
    /// Logical base, separate from the IfcBooleanType used by IfcBoolean.
    /// </summary>
    public class IfcLogical : IfcLogicalType
    {
        public IfcLogical(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLOGICAL";
        }

    } // end class;

    /// <summary>
    /// One of three luminous measures in this file, all real-based.
    /// </summary>
    public class IfcLuminousFluxMeasure : IfcRealType
    {
        public IfcLuminousFluxMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLUMINOUSFLUXMEASURE";
        }

    } // end class;

    public class IfcLuminousIntensityDistributionMeasure : IfcRealType
    {
        public IfcLuminousIntensityDistributionMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE";
        }

    } // end class;

    public class IfcLuminousIntensityMeasure : IfcRealType
    {
        public IfcLuminousIntensityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCLUMINOUSINTENSITYMEASURE";
        }

    } // end class;

    /// <summary>
    /// One of two magnetic measures, both real-based and differing only in label.
    /// </summary>
    public class IfcMagneticFluxDensityMeasure : IfcRealType
    {
        public IfcMagneticFluxDensityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMAGNETICFLUXDENSITYMEASURE";
        }

    } // end class;

    public class IfcMagneticFluxMeasure : IfcRealType
    {
        public IfcMagneticFluxMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMAGNETICFLUXMEASURE";
        }

    } // end class;

    /// <summary>
    /// One of four mass-related measures here, all on IfcRealType.
    /// </summary>
    public class IfcMassDensityMeasure : IfcRealType
    {
        public IfcMassDensityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMASSDENSITYMEASURE";
        }

    } // end class;

    public class IfcMassFlowRateMeasure : IfcRealType
    {
        public IfcMassFlowRateMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMASSFLOWRATEMEASURE";
        }

    } // end class;

    public class IfcMassMeasure : IfcRealType
    {
        public IfcMassMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMASSMEASURE";
        }

    } // end class;

    public class IfcMassPerLengthMeasure : IfcRealType
    {
        public IfcMassPerLengthMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMASSPERLENGTHMEASURE";
        }

    } // end class;

    /// <summary>
    /// One of four modulus measures in this file, all real-based. The three subgrade variants have
    /// distinct labels that CreateType matches one by one.
    /// </summary>
    public class IfcModulusOfElasticityMeasure : IfcRealType
    {
        public IfcModulusOfElasticityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMODULUSOFELASTICITYMEASURE";
        }

    } // end class;

    public class IfcModulusOfLinearSubgradeReactionMeasure : IfcRealType
    {
        public IfcModulusOfLinearSubgradeReactionMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE";
        }

    } // end class;

    public class IfcModulusOfRotationalSubgradeReactionMeasure : IfcRealType
    {
        public IfcModulusOfRotationalSubgradeReactionMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE";
        }

    } // end class;

    public class IfcModulusOfSubgradeReactionMeasure : IfcRealType
    {
        public IfcModulusOfSubgradeReactionMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMODULUSOFSUBGRADEREACTIONMEASURE";
        }

    } // end class;

    public class IfcMoistureDiffusivityMeasure : IfcRealType
    {
        public IfcMoistureDiffusivityMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMOISTUREDIFFUSIVITYMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based. Its label is matched by the "IFCMOLECULARWEIGHTMEASURE" case.
    /// </summary>
    public class IfcMolecularWeightMeasure : IfcRealType
    {
        public IfcMolecularWeightMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMOLECULARWEIGHTMEASURE";
        }

    } // end class;

    public class IfcMomentOfInertiaMeasure : IfcRealType
    {
        public IfcMomentOfInertiaMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMOMENTOFINERTIAMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based like the physical measures, so a monetary amount goes through IfcRealType too.
    /// </summary>
    public class IfcMonetaryMeasure : IfcRealType
    {
        public IfcMonetaryMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMONETARYMEASURE";
        }

    } // end class;

    /// <summary>
    /// Integer-based, like the day numbers above.
    /// </summary>
    public class IfcMonthInYearNumber : IfcIntType
    {
        public IfcMonthInYearNumber(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCMONTHINYEARNUMBER";
        }

    } // end class;

    /// <summary>
    /// Subclasses IfcLengthMeasure, so s passes through IfcLengthMeasure(string) to IfcRealType.
    /// Overriding TypeString keeps its own label rather than "IFCLENGTHMEASURE".
    /// </summary>
    public class IfcNonNegativeLengthMeasure : IfcLengthMeasure
    {
        public IfcNonNegativeLengthMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCNONNEGATIVELENGTHMEASURE";
        }

    } // end class;

    /// <summary>
    /// Subclasses IfcRatioMeasure, so a normalised ratio is also an IfcRatioMeasure in type tests.
    /// TypeString reports the narrower label.
    /// </summary>
    public class IfcNormalisedRatioMeasure : IfcRatioMeasure
    {
        public IfcNormalisedRatioMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCNORMALISEDRATIOMEASURE";
        }

    } // end class;

    /// <summary>
    /// Number-based, sharing IfcNumberType with IfcCountMeasure rather than using IfcRealType.
    /// </summary>
    public class IfcNumericMeasure : IfcNumberType
    {
        public IfcNumericMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCNUMERICMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based. The class name keeps "PH" in capitals, and its label "IFCPHMEASURE" is the same
    /// string CreateType matches.
    /// </summary>
    public class IfcPHMeasure : IfcRealType
    {
        public IfcPHMeasure(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCPHMEASURE";
        }

    } // end class;

    /// <summary>
    /// Real-based, and the last defined type here. Its label matches the "IFCPARAMETERVALUE" case.
    /// </summary>
    public class IfcParameterValue : IfcRealType
    {
        public IfcParameterValue(string s) : base(s) { }
        public override string TypeString()
        {
            return "IFCPARAMETERVALUE";
        }

    } // end class;

    #endregion

}
