/*
 * Represents a point as a list of length measures read from a bracketed STEP list, and prints it
 * as a nested parenthesised list in debug output.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcCartesianPoint : IfcPoint {

    private ListOf_IfcLengthMeasure_1_3 coordinates;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        bool firstListArg = true;
        // firstListArg tracks comma placement inside the coordinate list apart from
        // ds.firstAttrib, and the Write after the loop closes only that inner list.
        if(IfcEntity.DebugListOpen(Coordinates, ref ds.firstAttrib)) {
            foreach(var item in Coordinates) {
                IfcType.DebugType(item, ref firstListArg);
            }
            Console.Write(")");
        }
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCCARTESIANPOINT"); }
    public ListOf_IfcLengthMeasure_1_3 Coordinates { get { return coordinates ; } }

    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        //{ 1 <= i <= 3 : IfcLengthMeasure}
        if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
            coordinates = new ListOf_IfcLengthMeasure_1_3();
            bool isEnd = false;
            while(!isEnd) {
                // Each item is read with KommaParen, so either a comma or the list's closing
                // parenthesis can end it. The loop runs until ReadAttrib sets isEnd, and items
                // reported as absent are skipped rather than added.
                if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var token, ref isEnd))
                    coordinates.Add(new IfcLengthMeasure(token));
            }
            // The list end uses the outer delimiter, which is KommaParen for a directly read point
            // because the list is its last attribute.
            rs.reader.ReadListEnd(delim);
        }
    }

}

}
