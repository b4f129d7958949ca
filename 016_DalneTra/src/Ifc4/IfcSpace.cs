/*
 * Models a space: a predefined space type and an optional elevation with flooring, read from a
 * STEP record after the inherited spatial-element attributes. DoDebug prints both values in that
 * order. TransferData sends both values after the base data, and at the top level it adds attached
 * data and ends the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcSpace : IfcSpatialStructureElement
    {
        //attribute fields:
        private IfcSpaceTypeEnum predefinedType;
        private IfcLengthMeasure? elevationWithFlooring;

        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting keeps the base from closing the debug line; the outermost call
            // prints the parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugType(elevationWithFlooring, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSPACE";
        }

        //******************************************************************

        public IfcSpaceTypeEnum PredefinedType
        { get { return predefinedType; } }

        public IfcLengthMeasure? ElevationWithFlooring
        { get { return elevationWithFlooring; } }

        //******************************************************************

        public override void ReadStep(IfcReadStruct rs)
        {
            // With nesting raised, the base ends its last inherited attribute on a comma, because
            // the space attributes follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The predefined type is followed by the elevation, so it always ends on a plain
            // comma; unknown text leaves the enum at its default.
            if (rs.reader.ReadNextEnum(
                RStepOccurrence.Optional, delim, out string? s))
                Enum.TryParse(s, out predefinedType);
            // elevationWithFlooring is the last attribute, so a top-level read accepts the
            // record's closing parenthesis after it.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                elevationWithFlooring = new IfcLengthMeasure(s);
        }

        //******************************************************************

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; a refused begin skips the whole transfer.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is sent unless the transfer ignores unset enums and the value is not_set.
            if (!ts.IgnoreEnumsNotSet() || 
                predefinedType != IfcSpaceTypeEnum.not_set)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            TypeTransferData(ts, elevationWithFlooring, "ElevationWithFlooring");
            if (ts.nesting == 0)
            {
                // TransferAttached runs once, in the outermost call, before the entity ends.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
