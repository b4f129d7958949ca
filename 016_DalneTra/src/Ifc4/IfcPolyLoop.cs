/*
 * Holds a loop given as a list of cartesian point references. It is read from a single
 * parenthesised STEP list and printed as a nested list in debug output.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPolyLoop : IfcLoop
{
    ListOf_IfcCartesianPoint_3_n polygon;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // fa starts true for the list's first element, playing the same role for list items that
        // ds.firstAttrib plays for attributes.
        var fa = true;
        if (IfcEntity.DebugListOpen(Polygon, ref ds.firstAttrib))
        {
            foreach (var e in Polygon) DebugIfcId(e, ref fa);
            Console.Write(")");
        }

        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOLYLOOP";
    }

    public ListOf_IfcCartesianPoint_3_n Polygon => polygon;


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        // The list is the only attribute of its own, so it takes the closing delimiter at nesting
        // 0. Elements are read one by one, each ended by a comma or the list's parenthesis, until
        // ReadIfcId sets fa. A failed element read is not added.
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            polygon = new ListOf_IfcCartesianPoint_3_n();
            var fa = false;
            while (!fa)
            {
                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var pointId, ref fa))
                    polygon.Add(pointId);
            }

            rs.reader.ReadListEnd(delim);
        }
    }
};
