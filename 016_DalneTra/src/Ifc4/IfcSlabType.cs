/*
 * Adds a predefined slab type to the built-element type attributes. The value is read from the
 * last position of the STEP record, printed after the inherited attributes in debug output, and
 * sent as a PredefinedType enum during transfer. At the top level the transfer is wrapped as an
 * entity with its attached data.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcSlabType : IfcBuiltElementType
    {
        //attribute fields:
        private IfcSlabTypeEnum predefinedType;

        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting keeps the base from closing the debug line; only the outermost call
            // prints the parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSLABTYPE";
        }

        //******************************************************************

        public IfcSlabTypeEnum PredefinedType
        { get { return predefinedType; } }

        //******************************************************************

        public override void ReadStep(IfcReadStruct rs)
        {
            // With nesting raised, the base ends the inherited attributes on a comma, since the
            // predefined type follows.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The read is marked Required, unlike the Optional read in IfcSlab; as the last
            // attribute it may end at the record's closing parenthesis when read at top level.
            if (rs.reader.ReadNextEnum(
                RStepOccurrence.Required, delim, out string? s))
                Enum.TryParse(s, out predefinedType);
        }

        //******************************************************************

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is skipped only when the transfer ignores unset enums and the value is
            // not_set.
            if (!ts.IgnoreEnumsNotSet() || 
                predefinedType != IfcSlabTypeEnum.not_set)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            // Attached data is added and the entity is ended only by the outermost call.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
