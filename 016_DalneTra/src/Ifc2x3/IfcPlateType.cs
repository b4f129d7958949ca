/*
 * Holds a plate type's predefined enum. The base attributes are read, printed and transferred
 * first, with nesting raised, and then the enum. The outermost call picks the final delimiter and
 * opens and closes the transferred entity.
 */
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPlateType : IfcBuildingElementType
    {
        private Enums.IfcPlateTypeEnum predefinedType; public Enums.IfcPlateTypeEnum PredefinedType { get { return predefinedType; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // The raised counter keeps the base from printing the closing text, which this class
            // prints after its own enum.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPLATETYPE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // The enum is read last, so it takes KommaParen only when this class is the outermost
            // reader.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;

            string valueAsString;
            // If the text matches no member, TryParse leaves predefinedType at the enum's zero
            // value.
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, del, out valueAsString))
                Enum.TryParse(valueAsString, out predefinedType);
        } // ReadStep

        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // Returning on false skips the whole entity, base attributes and attached data
                // included.
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Example: with IgnoreEnumsNotSet true and the value NOTDEFINED, nothing is added;
            // with the flag false, NOTDEFINED is written like any other member.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != Enums.IfcPlateTypeEnum.NOTDEFINED)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Attached data and EntityEnd follow all attributes, and only at top level.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData
    } // end of class
}
