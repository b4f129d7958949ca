/*
 * Holds a duct fitting's optional predefined type on top of the flow-fitting attributes. Reading,
 * debugging and transfer each let the base handle the inherited attributes with the nesting
 * counter raised, then handle this one enum; only the outermost level closes the record or ends
 * the transferred entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

/*------------------------------------------------------------------------------
IfcDuctFitting - Ifc4:

ENTITY IfcDuctFitting SUBTYPE OF (IfcFlowFitting);
    PredefinedType : OPTIONAL IfcDuctFittingTypeEnum;
END_ENTITY;
------------------------------------------------------------------------------*/

namespace DalneTra.Ifc4
{   public class IfcDuctFitting : IfcFlowFitting
    {   private IfcDuctFittingTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(this.predefinedType.ToString(), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  { return("IFCDUCTFITTING");  }

        public IfcDuctFittingTypeEnum PredefinedType { get {return(this.predefinedType);} }

        public override void ReadStep(IfcReadStruct rs)
        {   rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter rsDel = RStepDelimiter.Komma;
            // The delimiter is chosen before reading because the single attribute is also the last
            // one: at nesting zero it is read with KommaParen.
            if (rs.reader.nesting == 0)
                rsDel = RStepDelimiter.KommaParen;

            string s;

            // If the text matches no member, TryParse sets the enum's zero value; an absent value
            // leaves the field unchanged.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, rsDel, out s))
                Enum.TryParse(s, out this.predefinedType);

        } // ReadStep()

        public override void TransferData(IfcTransfer ts)
        {   if ((ts.nesting == 0) && !ts.EntityBegin(this.TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet true a NOTDEFINED value is left out; any other value is
            // always sent.
            if ((ts.IgnoreEnumsNotSet() == false) || (this.predefinedType != IfcDuctFittingTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", this.predefinedType.ToString());

            // Attached data and EntityEnd come only at nesting zero, after the subclass
            // attributes.
            if (ts.nesting == 0)
            {   TransferAttached(ts);
                ts.EntityEnd();
            } // if
        } // TransferData()
    } // class IfcDuctFitting
} // namespace DalneTra.Ifc4
