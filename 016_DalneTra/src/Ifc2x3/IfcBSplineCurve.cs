/*
 * Holds the attributes of a B-spline curve entity read from a STEP record and prints them for
 * debugging. ReadStep first lets the base chain read its attributes, then reads the degree, a list
 * of control point ids, the form enum and two logical flags, in that order. DoDebug prints them in
 * the same order after the base output. Nesting is raised around each base call, so only the
 * outermost class in the chain closes the record.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

[SuppressMessage("Style", "IDE1006", Justification = "Names from Standard")]
[SuppressMessage("Style", "IDE0300", Justification = "need [] here")]

public class IfcBSplineCurve : IfcBoundedCurve
{
    private IfcInteger degree = null!;
    private ListOf_IfcCartesianPoint_2_n controlPointsList = null!;
    private IfcBSplineCurveForm curveForm;
    private IfcLogical closedCurve = null!;
    private IfcLogical selfIntersect = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcType.DebugType(degree, ref ds.firstAttrib);
        bool firstpoint = true;
        // The point list is printed and closed with ")" only when DebugListOpen returns true.
        // firstpoint starts true and goes by ref to every DebugIfcId call.
        if (IfcEntity.DebugListOpen(ControlPointsList, ref ds.firstAttrib))
        {
            foreach (IfcId pId in ControlPointsList)
                DebugIfcId(pId, ref firstpoint);

            Console.Write(")");
        }
        IfcEntity.DebugEnum(curveForm.ToString("G"), ref ds.firstAttrib);
        IfcType.DebugType(closedCurve, ref ds.firstAttrib);
        IfcType.DebugType(selfIntersect, ref ds.firstAttrib);

        // Only the outermost DoDebug call, where nesting is back to 0, ends the line, and here it
        // uses " ... " instead of ")".
        if (ds.nesting == 0)
        {
            Console.WriteLine(" ... ");
        }
    }

    public override string TypeString()
    {
        return "IFCBSPLINECURVE";
    }

    public IfcInteger Degree
    {
        get
        {
            return degree;
        }
    }

    public ListOf_IfcCartesianPoint_2_n ControlPointsList
    {
        get
        {
            return controlPointsList;
        }
    }

    public IfcBSplineCurveForm CurveForm
    {
        get
        {
            return curveForm;
        }
    }

    public IfcLogical ClosedCurve
    {
        get
        {
            return closedCurve;
        }
    }

    public IfcLogical SelfIntersect
    {
        get
        {
            return selfIntersect;
        }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        // Komma is used for every attribute but the last one. The last switches to KommaParen only
        // when no subclass is still reading.
        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            degree = new IfcInteger(s);

        // When ReadListBegin returns false, controlPointsList keeps its null value.
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            controlPointsList = [];
            bool LastAttrib = false;
            // The loop ends when ReadIfcId sets LastAttrib. An id is added only when the call
            // returns true, so a skipped entry adds nothing.
            while (!LastAttrib)
            {
                IfcId ifcId;
                if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional,
                    RStepDelimiter.KommaParen, out ifcId, ref LastAttrib)) 
                {
                    controlPointsList.Add(ifcId);
                }
            }
            rs.reader.ReadListEnd(delim);
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s))
            _ = Enum.TryParse(s, out curveForm);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            closedCurve = new IfcLogical(s);

        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s))
            selfIntersect = new IfcLogical(s);
    }
}
