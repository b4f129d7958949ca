/*
 * Holds a door style type object's operation and construction enums and two booleans, all
 * required, on top of the type-product attributes. Reading, debugging and transfer each delegate
 * the inherited attributes to the base with the nesting counter raised, then handle these four in
 * schema order. Only the outermost level closes the STEP record, prints the closing parenthesis,
 * or adds attached data and ends the transferred entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

/*------------------------------------------------------------------------------
IfcDoorStyle - Ifc4:

 ENTITY IfcDoorStyle
    SUBTYPE OF (IfcTypeProduct);
    OperationType: IfcDoorStyleOperationEnum;
    ConstructionType: IfcDoorStyleConstructionEnum;
    ParameterTakesPrecedence: IfcBoolean;
    Sizeable: IfcBoolean;
 END_ENTITY;
------------------------------------------------------------------------------*/

namespace DalneTra.Ifc4
{
    public class IfcDoorStyle : IfcTypeProduct
    {   private IfcDoorStyleOperationEnum operationType;
        private IfcDoorStyleConstructionEnum constructionType;
        private IfcBoolean parameterTakesPrecedence;
        private IfcBoolean sizeable;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting keeps the base from closing the debug record before the style
            // attributes print.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(this.operationType.ToString(), ref ds.firstAttrib);
            IfcEntity.DebugEnum(this.constructionType.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(this.parameterTakesPrecedence, ref ds.firstAttrib);
            IfcType.DebugType(this.sizeable, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  { return("IFCDOORSTYLE");  }

        public IfcDoorStyleOperationEnum OperationType { get {return(this.operationType);} }
        public IfcDoorStyleConstructionEnum ConstructionType { get {return(this.constructionType);} }
        public IfcBoolean ParameterTakesPrecedence { get {return(this.parameterTakesPrecedence);} }
        public IfcBoolean Sizeable { get {return(this.sizeable);} }

        public override void ReadStep(IfcReadStruct rs)
        {   rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter rsDel = RStepDelimiter.Komma;
            string s;

            // Both enums are Required; when the text matches no member, TryParse sets the field to
            // the enum's zero value and the result is ignored.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsDel, out s))
                Enum.TryParse(s, out this.operationType);

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsDel, out s))
                Enum.TryParse(s, out this.constructionType);

            // The boolean is built from the raw attribute text; if the read returns false it stays
            // null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsDel, out s))
                this.parameterTakesPrecedence = new IfcBoolean(s);

            // Sizeable is the last attribute, so it is the one read with KommaParen when this
            // class is outermost.
            if (rs.reader.nesting == 0)
                rsDel = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsDel, out s))
                this.sizeable = new IfcBoolean(s);
        } // ReadStep()

        public override void TransferData(IfcTransfer ts)
        {   if ((ts.nesting == 0) && !ts.EntityBegin(this.TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet true a NOTDEFINED operation type is left out; otherwise the
            // value is always sent.
            if ((ts.IgnoreEnumsNotSet() == false) || (this.operationType != IfcDoorStyleOperationEnum.NOTDEFINED))
                ts.AddEnum("OperationType", this.operationType.ToString());

            if ((ts.IgnoreEnumsNotSet() == false) || (this.constructionType != IfcDoorStyleConstructionEnum.NOTDEFINED))
                ts.AddEnum("ConstructionType", this.constructionType.ToString());

            IfcBase.TypeTransferData(ts, this.parameterTakesPrecedence, "ParameterTakesPrecedence");
            IfcBase.TypeTransferData(ts, this.sizeable, "Sizeable");

            // Attached data and EntityEnd come only at nesting zero, after all attributes of every
            // level have been added.
            if (ts.nesting == 0)
            {   TransferAttached(ts);
                ts.EntityEnd();
            } // if
        } // TransferData()
    } // class IfcDoorStyle
} // namespace DalneTra.Ifc4
