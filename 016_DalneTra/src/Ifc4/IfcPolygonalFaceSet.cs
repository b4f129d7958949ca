/*
 * Adds three attributes to a tessellated face set: an optional closed flag, a required list of
 * indexed polygonal face references and an optional list of positive integers. ReadStep parses
 * them in that order after the base attributes. DoDebug prints them in the same order, with each
 * list in its own parentheses.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPolygonalFaceSet : IfcTessellatedFaceSet
{
    IfcBoolean closed;
    ListOf_IfcIndexedPolygonalFace_1_n faces;
    ListOf_IfcPositiveInteger_1_n pnIndex;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(closed, ref ds.firstAttrib);
        var fa = true;
        if (IfcEntity.DebugListOpen(Faces, ref ds.firstAttrib))
        {
            foreach (var e in Faces) DebugIfcId(e, ref fa);
            Console.Write(")");
        }

        // fa is reset so that the second list's first element is also printed without a leading
        // separator.
        fa = true;
        if (IfcEntity.DebugListOpen(PnIndex, ref ds.firstAttrib))
        {
            foreach (var e in PnIndex) IfcType.DebugType(e, ref fa);
            Console.Write(")");
        }

        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOLYGONALFACESET";
    }

    public IfcBoolean Closed => closed;

    public ListOf_IfcIndexedPolygonalFace_1_n Faces => faces;


    public ListOf_IfcPositiveInteger_1_n PnIndex => pnIndex;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var sbuf))
            closed = new IfcBoolean(sbuf);
        // Faces is required but not last, so its list always ends with a comma, whatever the
        // nesting. Elements are read until ReadIfcId signals the end through fa.
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            faces = new ListOf_IfcIndexedPolygonalFace_1_n();
            var fa = false;
            while (!fa)
            {
                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var faceId, ref fa))
                    faces.Add(faceId);
            }

            rs.reader.ReadListEnd(delim);
        }

        // The delimiter switches only before pnIndex, the final attribute. When that optional list
        // is absent, the field stays null.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
        {
            pnIndex = new ListOf_IfcPositiveInteger_1_n();
            var fa = false;
            while (!fa)
            {
                if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sbuf, ref fa))
                    pnIndex.Add(new IfcPositiveInteger(sbuf));
            }

            rs.reader.ReadListEnd(delim);
        }
    }
};
