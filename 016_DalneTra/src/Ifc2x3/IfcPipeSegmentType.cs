/*
 * Holds a pipe segment type's predefined enum and adds it to the shared read, debug-print and
 * transfer chains. Each override first runs the base class with the nesting counter raised, then
 * handles its own enum attribute. Only the outermost call, where nesting is back at zero, closes
 * the entity.
 */
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPipeSegmentType : IfcFlowSegmentType
    {
        private Enums.IfcPipeSegmentTypeEnum predefinedType; public Enums.IfcPipeSegmentTypeEnum PredefinedType { get { return predefinedType; } }
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // Raising nesting tells the base chain that it is not the outermost class, so it does
            // not print the closing text; the counter is back at the caller's value afterwards.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPIPESEGMENTTYPE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // The enum is this entity's last attribute, so when this class is the outermost reader
            // (nesting 0) it is read with KommaParen instead of Komma.
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;

            string valueAsString;
            // If the text is no member name, TryParse sets predefinedType to the enum's zero
            // value.
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, del, out valueAsString))
                Enum.TryParse(valueAsString, out predefinedType);
        } // ReadStep

        public override void TransferData(Core.IfcTransfer ts)
        {
            // Only the outermost call opens the entity; if EntityBegin returns false, nothing is
            // transferred, attached data included.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet true a NOTDEFINED value is skipped; any other value, or any
            // value while the flag is false, is added.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != Enums.IfcPipeSegmentTypeEnum.NOTDEFINED)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Attached data and EntityEnd run once, after every inherited attribute has been
            // added.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData
    } // end of class
}
