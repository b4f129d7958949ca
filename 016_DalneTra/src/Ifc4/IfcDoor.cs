/*
 * Holds the door-specific attributes of an IFC4 door on top of the built-element attributes and
 * moves them between three forms: a console debug dump, a STEP record being read, and an outgoing
 * transfer. Each of the three methods first hands the inherited attributes to the base class with
 * the shared nesting counter raised, then handles this class's five attributes in schema order.
 * Only the call running at nesting zero, the outermost class of the object, closes the record: it
 * prints the closing parenthesis, reads the last attribute with the closing delimiter, or adds
 * attached data and ends the transferred entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

/*------------------------------------------------------------------------------
IfcDoor - Ifc4:

ENTITY IfcDoor
        SUBTYPE OF (IfcBuiltElement);
    OverallHeight : OPTIONAL  IfcPositiveLengthMeasure;
    OverallWidth : OPTIONAL IfcPositiveLengthMeasure;
    PredefinedType : OPTIONAL  IfcDoorTypeEnum;
    OperationType : OPTIONAL IfcDoorTypeOperationEnum;
    UserDefinedOperationType:  OPTIONAL IfcLabel;
END_ENTITY;
------------------------------------------------------------------------------*/

namespace DalneTra.Ifc4
{
    public class IfcDoor : IfcBuiltElement
    {   private IfcPositiveLengthMeasure overallHeight;
        private IfcPositiveLengthMeasure overallWidth;
        /// <summary>
        /// Enum fields are value types, so an attribute that is absent or fails to parse leaves the
        /// enum's zero value rather than null.
        /// </summary>
        private IfcDoorTypeEnum predefinedType;
        private IfcDoorTypeOperationEnum operationType;
        private IfcLabel userDefinedOperationType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting around the base call keeps the base from closing the debug record,
            // so these door attributes still print inside it.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(this.overallHeight, ref ds.firstAttrib);
            IfcType.DebugType(this.overallWidth, ref ds.firstAttrib);
            IfcEntity.DebugEnum(this.predefinedType.ToString(), ref ds.firstAttrib);
            IfcEntity.DebugEnum(this.operationType.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(this.userDefinedOperationType, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  { return("IFCDOOR");  }

        public IfcPositiveLengthMeasure OverallHeight { get {return(this.overallHeight);} }
        public IfcPositiveLengthMeasure OverallWidth { get {return(this.overallWidth);} }
        public IfcDoorTypeEnum PredefinedType { get {return(this.predefinedType);} }
        public IfcDoorTypeOperationEnum OperationType { get {return(this.operationType);} }
        public IfcLabel UserDefinedOperationType { get {return(this.userDefinedOperationType);} }

        public override void ReadStep(IfcReadStruct rs)
        {   rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter rsDel = RStepDelimiter.Komma;
            string s;

            // Attributes must be consumed in schema order; when a read returns false the measure
            // stays null and is later passed as null to DebugType and TypeTransferData.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.overallHeight = new IfcPositiveLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.overallWidth = new IfcPositiveLengthMeasure(s);

            // This overload of Enum.TryParse is case-sensitive, and when the text matches no
            // member it sets the field to the enum's zero value; its result is ignored.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, rsDel, out s))
                Enum.TryParse(s, out this.predefinedType);

            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, rsDel, out s))
                Enum.TryParse(s, out this.operationType);

            // Only the outermost class uses KommaParen, because its last attribute is followed by
            // the record's closing parenthesis; IfcDoorStandardCase calls this ReadStep without
            // raising nesting, so here it still sees 0 and closes the record.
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

            IfcBase.TypeTransferData(ts, this.overallHeight, "OverallHeight");
            IfcBase.TypeTransferData(ts, this.overallWidth, "OverallWidth");

            // An enum is sent unless the transfer ignores unset enums and the value is NOTDEFINED;
            // with IgnoreEnumsNotSet true a NOTDEFINED value is dropped, while any other member is
            // always sent.
            if ((ts.IgnoreEnumsNotSet() == false) || (this.predefinedType != IfcDoorTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", this.predefinedType.ToString());

            if ((ts.IgnoreEnumsNotSet() == false) || (this.operationType != IfcDoorTypeOperationEnum.NOTDEFINED))
                ts.AddEnum("OperationType", this.operationType.ToString());

            IfcBase.TypeTransferData(ts, this.userDefinedOperationType, "UserDefinedOperationType");

            // Attached data and EntityEnd come only at the outermost level, after every subclass
            // attribute has been added.
            if (ts.nesting == 0)
            {   TransferAttached(ts);
                ts.EntityEnd();
            } // if
        } // TransferData()
    } // class IfcDoor
} // namespace DalneTra.Ifc4
