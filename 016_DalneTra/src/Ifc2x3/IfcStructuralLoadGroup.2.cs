/*
 * Holds a structural load group: three required enumerations (group type, action type, action
 * source), an optional ratio coefficient and an optional purpose label, all read after the
 * IfcGroup attributes. ReadStep, DoDebug and TransferData each run the IfcGroup version first with
 * nesting raised and then process these five values in declaration order. Only the outermost call
 * finishes the record. The enums are stored as parsed values, and the two measures as wrapper
 * objects built from the raw STEP strings.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.12.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0

    //IfcLoadGroupTypeEnum = ENUMERATION OF
    //        (LOAD_GROUP,
    //         LOAD_CASE,
    //         LOAD_COMBINATION_GROUP,
    //         LOAD_COMBINATION);
    //
    //IfcActionTypeEnum = ENUMERATION OF
    //        (PERMANENT_G,
    //         VARIABLE_Q,
    //         EXTRAORDINARY_A,
    //         USERDEFINED,
    //         NOTDEFINED);
    //
    //IfcActionSourceTypeEnum = ENUMERATION OF
    //        (DEAD_LOAD_G,
    //         COMPLETION_G1,
    //         LIVE_LOAD_Q,
    //         SNOW_S,
    //         WIND_W,
    //         PRESTRESSING_P,
    //         SETTLEMENT_U,
    //         TEMPERATURE_T,
    //         EARTHQUAKE_E,
    //         FIRE,
    //         IMPULSE,
    //         IMPACT,
    //         TRANSPORT,
    //         ERECTION,
    //         PROPPING,
    //         SYSTEM_IMPERFECTION,
    //         SHRINKAGE,
    //         CREEP,
    //         LACK_OF_FIT,
    //         BUOYANCY,
    //         ICE,
    //         CURRENT,
    //         WAVE,
    //         RAIN,
    //         BRAKES,
    //         USERDEFINED,
    //         NOTDEFINED);
    //
    // IfcStructuralLoadGroup = ENTITY
    //    SUPERTYPE OF (IfcStructuralResultGroup)
    //    SUBTYPE OF IfcGroup;
    //        PredefinedType       : IfcLoadGroupTypeEnum;
    //        ActionType       : IfcActionTypeEnum;
    //        ActionSource     : IfcActionSourceTypeEnum;
    //        Coefficient      : OPTIONAL IfcRatioMeasure;
    //        Purpose      : OPTIONAL IfcLabel;
    //    WHERE
    //        WR1 : (PredefinedType  IfcLoadGroupTypeEnum.USERDEFINED) OR ((PredefinedType=IfcLoadGroupTypeEnum.USERDEFINED) AND (EXISTS(SELF.ObjectTypeOf.Propertyfor).Name='PredefinedType'));
    //        WR2 : (ActionType  IfcActionTypeEnum.USERDEFINED) OR ((ActionType=IfcActionTypeEnum.USERDEFINED) AND (EXISTS(SELF.ObjectTypeOf.Propertyfor).Name='ActionType'));
    //        WR3 : (ActionSource  IfcActionSourceTypeEnum.USERDEFINED) OR ((ActionSource=IfcActionSourceTypeEnum.USERDEFINED) AND (EXISTS(SELF.ObjectTypeOf.Propertyfor).Name='ActionSource'));
    //  END_ENTITY;

    public class IfcStructuralLoadGroup : IfcGroup {
        /// <summary>
        /// Each enum field stays at its zero value when its token is missing or matches no member
        /// name.
        /// </summary>
        IfcLoadGroupTypeEnum predefinedType;
        IfcActionTypeEnum actionType;
        IfcActionSourceTypeEnum actionSource;
        /// <summary>
        /// Coefficient and purpose stay null unless the reader returns a value for them.
        /// </summary>
        IfcRatioMeasure coefficient;
        IfcLabel purpose;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Enums print by member name through the "G" format; a value with no named member
            // would print as its number.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(actionType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(actionSource.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(coefficient, ref ds.firstAttrib);
            IfcType.DebugType(purpose, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALLOADGROUP";
        }

        // Properties specific for IfcStructuralLoadGroup
        public IfcLoadGroupTypeEnum PredefinedType {
            get { return predefinedType; }
        }

        public IfcActionTypeEnum ActionType {
            get { return actionType; }
        }

        public IfcActionSourceTypeEnum ActionSource {
            get { return actionSource; }
        }

        public IfcRatioMeasure Coefficient {
            get { return coefficient; }
        }

        public IfcLabel Purpose {
            get { return purpose; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // The first four of these attributes always expect a comma after them, because another
            // attribute follows each one.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // A required enum that fails to parse is not reported here; Enum.TryParse just leaves
            // the field at zero.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string vE))
                Enum.TryParse(vE, out predefinedType);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out vE))
                Enum.TryParse(vE, out actionType);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out vE))
                Enum.TryParse(vE, out actionSource);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string vS))
                coefficient = new IfcRatioMeasure(vS);
            // Purpose is the last attribute, so only here, and only for a directly read load
            // group, may the closing parenthesis end it.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                purpose = new IfcLabel(vS);
        }

        public override void TransferData(IfcTransfer ts) {
            // The record is begun only at nesting 0; if EntityBegin refuses it, nothing from
            // IfcGroup or this class is transferred.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Each enum is added unless unset enums are ignored and its value is zero; with
            // IgnoreEnumsNotSet true, a group whose ActionType parsed to zero omits ActionType but
            // still adds the other two if they are nonzero.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum(nameof(PredefinedType), predefinedType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || actionType != 0)
                ts.AddEnum(nameof(ActionType), actionType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || actionSource != 0)
                ts.AddEnum(nameof(ActionSource), actionSource.ToString("G"));
            // The measures are passed with their property names as keys, matching the nameof keys
            // used for the enums.
            TypeTransferData(ts, coefficient, nameof(Coefficient));
            TypeTransferData(ts, purpose, nameof(Purpose));
            // TransferAttached and EntityEnd run once, at the outermost level, after all inherited
            // and own attributes have been added.
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
