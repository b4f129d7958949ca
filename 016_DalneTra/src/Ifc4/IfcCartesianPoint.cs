/*
 * Reads and prints a point holding a list of one to three length measures. ReadStep lets the base
 * read first at a raised nesting level, then reads the coordinate list as this entity's last
 * attribute. DoDebug prints the list inside its own parentheses.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcCartesianPoint: IfcPoint
{
    // List[1:3] IfcLengthMeasure
    ListOf_IfcLengthMeasure_1_3 coordinates;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // Separator flag for items inside the list, kept apart from the entity-level flag in ds.
        bool first = true;
        if (IfcEntity.DebugListOpen(this.Coordinates, ref ds.firstAttrib))
        {
            foreach (IfcLengthMeasure entry in this.Coordinates) IfcType.DebugType(entry, ref first);
            Console.Write(")");
        }
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCARTESIANPOINT";

    public ListOf_IfcLengthMeasure_1_3 Coordinates
	{
		get { return this.coordinates; } // List 1-3 LengthMeasure
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
        {
            // A new list is assigned on each successful list begin, so entries from an earlier
            // read are not kept.
            this.coordinates = [];
            bool last = false;
            while (!last)
            {
                string value;
                // Loops until ReadAttrib sets last; only attributes it returns are added as
                // IfcLengthMeasure entries.
                if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref last)) this.coordinates.Add(new IfcLengthMeasure(value));
            }
            rs.reader.ReadListEnd(delimiter);
        }
    }
}
