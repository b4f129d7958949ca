/*
 * Holds a door type's required predefined type and operation enums plus an optional boolean and an
 * optional label, on top of the built-element type attributes. Each method first lets the base
 * handle the inherited attributes with the nesting counter raised, then processes these four in
 * schema order. The outermost level alone closes the STEP record, prints the debug closing
 * parenthesis, or transfers attached data and ends the entity. The two enums use the same types as
 * the matching attributes on IfcDoor.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

/*------------------------------------------------------------------------------
IfcDoorType - Ifc4:

ENTITY IfcDoorType
        SUBTYPE OF IfcBuiltElementType;
    PredefinedType : IfcDoorTypeEnum;
    OperationType : IfcDoorTypeOperationEnum;
    ParameterTakesPrecedence : OPTIONAL IfcBoolean;
    UserDefinedOperationType : OPTIONAL IfcLabel;
END_ENTITY;
------------------------------------------------------------------------------*/

namespace DalneTra.Ifc4
{
    public class IfcDoorType : IfcBuiltElementType
    {   private IfcDoorTypeEnum predefinedType;
        private IfcDoorTypeOperationEnum  operationType;
        private IfcBoolean parameterTakesPrecedence;
        private IfcLabel userDefinedOperationType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting keeps the base from closing the debug record before these attributes
            // print.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(this.predefinedType.ToString(), ref ds.firstAttrib);
            IfcEntity.DebugEnum(this.operationType.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(this.parameterTakesPrecedence, ref ds.firstAttrib);
            IfcType.DebugType(this.userDefinedOperationType, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  { return("IFCDOORTYPE");  }

        public IfcDoorTypeEnum PredefinedType { get {return(this.predefinedType);} }
        public IfcDoorTypeOperationEnum OperationType { get {return(this.operationType);} }
        public IfcBoolean ParameterTakesPrecedence { get {return(this.parameterTakesPrecedence);} }
        public IfcLabel UserDefinedOperationType { get {return(this.userDefinedOperationType);} }

        public override void ReadStep(IfcReadStruct rs)
        {   rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter rsDel = RStepDelimiter.Komma;
            string s;

            // The enums are Required; text that matches no member makes TryParse set the enum's
            // zero value and the result is ignored.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsDel, out s))
                Enum.TryParse(s, out this.predefinedType);

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsDel, out s))
                Enum.TryParse(s, out this.operationType);

            // ParameterTakesPrecedence is optional here, so a read that returns false leaves it
            // null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.parameterTakesPrecedence = new IfcBoolean(s);

            // UserDefinedOperationType is the last attribute, so only it takes KommaParen, and
            // only at the outermost level.
            if (rs.reader.nesting == 0)
                rsDel = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.userDefinedOperationType = new IfcLabel(s);
        } // ReadStep()

        public override void TransferData(IfcTransfer ts)
        {   if ((ts.nesting == 0) && !ts.EntityBegin(this.TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet true a NOTDEFINED predefined type is dropped; any other
            // member, or any value when the flag is false, is sent.
            if ((ts.IgnoreEnumsNotSet() == false) || (this.predefinedType != IfcDoorTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", this.predefinedType.ToString());

            if ((ts.IgnoreEnumsNotSet() == false) || (this.operationType != IfcDoorTypeOperationEnum.NOTDEFINED))
                ts.AddEnum("OperationType", this.operationType.ToString());

            IfcBase.TypeTransferData(ts, this.parameterTakesPrecedence, "ParameterTakesPrecedence");
            IfcBase.TypeTransferData(ts, this.userDefinedOperationType, "UserDefinedOperationType");

            // Closing happens only at nesting zero, after every level's attributes have been
            // added.
            if (ts.nesting == 0)
            {   TransferAttached(ts);
                ts.EntityEnd();
            } // if
        } // TransferData()
    } // class IfcDoorType
} // namespace DalneTra.Ifc4
