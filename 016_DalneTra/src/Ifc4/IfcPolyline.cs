/*
 * Represents a bounded curve by a list of cartesian point references, its only attribute of its
 * own. The list is read as one parenthesised STEP list and echoed the same way by DoDebug.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPolyline : IfcBoundedCurve
{
    ListOf_IfcCartesianPoint_2_n points;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        var fa = true;
        if (IfcEntity.DebugListOpen(Points, ref ds.firstAttrib))
        {
            foreach (var e in Points) DebugIfcId(e, ref fa);
            Console.Write(")");
        }

        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOLYLINE";
    }

    public ListOf_IfcCartesianPoint_2_n Points => points;


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        // At nesting 0 the list is the last attribute and is followed by the entity's closing
        // parenthesis. Points are collected until ReadIfcId sets fa at the end of the list, and a
        // failed element read is not added.
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            points = new ListOf_IfcCartesianPoint_2_n();
            var fa = false;
            while (!fa)
            {
                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var pointId, ref fa))
                    points.Add(pointId);
            }

            rs.reader.ReadListEnd(delim);
        }
    }
};
