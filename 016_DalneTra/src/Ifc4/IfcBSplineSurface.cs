/*
 * Holds a B-spline surface parsed from a STEP record. ReadStep runs the base class first, then
 * reads the u and v degrees, a list of rows of control point ids, the surface form and three
 * logicals. DoDebug prints the same values in the same order and reproduces the nested list row by
 * row. The nesting counter is raised around each base call, so only the outermost class uses the
 * closing-parenthesis delimiter on its last attribute and prints the line ending.
 */
using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBSplineSurface

    /// <summary>
    /// Bounded surface representation for the b spline curve geometry entity type in the parameter space of the bounded surface.  
    /// </summary>
    /// <remarks>
    /// Definition from ISO/CD 10303-42:1992: 
    /// "The bounded_surface entity is the generalization of all surface entity types which are known to be of finite area. ";
    /// "The b_spline_surface represents a surface in the parameter space of the bounded surface."
    /// </remarks> 
    public class IfcBSplineSurface: IfcBoundedSurface
    {
        /// <summary>
        /// Degrees in the u and v parameter directions, kept as parsed IfcInteger values.
        /// </summary>
        IfcInteger uDegree;
        IfcInteger vDegree;
        //ControlPointsList
        ListOf_ListOf_IfcCartesianPoint_2_n_2_n controlPointsList;
        IfcBSplineSurfaceForm surfaceForm;
        IfcLogical uClosed;
        IfcLogical vClosed;
        IfcLogical selfIntersect;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(uDegree, ref ds.firstAttrib);
            IfcType.DebugType(vDegree, ref ds.firstAttrib);
            //Open control points list
            if (DebugListOpen(ControlPointsList, ref ds.firstAttrib))
            {
                // attribfirst puts ", " between rows, while each row gets its own 'first' flag for
                // the ids inside it. Two rows print as (…), (…) followed by the outer closing
                // parenthesis.
                bool attribfirst = true;
                // Cast throws InvalidCastException if any element of the outer list is not a
                // ListOf_IfcCartesianPoint_2_n.
                foreach (var row in ControlPointsList.Cast<ListOf_IfcCartesianPoint_2_n>())
                {
                    if (!attribfirst)
                        Console.Write(", ");
                    attribfirst = false;
                    Console.Write("(");
                    bool first = true;
                    foreach (var point in row)
                    {
                        DebugIfcId(point, ref first);
                    }
                    Console.Write(")");
                }
                Console.Write(")");
            }
            DebugEnum(surfaceForm.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(uClosed, ref ds.firstAttrib);
            IfcType.DebugType(vClosed, ref ds.firstAttrib);
            IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCBSPLINESURFACE";
        }

        public IfcInteger UDegree
        {
            get => uDegree;
        }

        public IfcInteger VDegree
        {
            get => vDegree;
        }

        public ListOf_ListOf_IfcCartesianPoint_2_n_2_n ControlPointsList
        {
            get => controlPointsList;
        }

        public IfcBSplineSurfaceForm SurfaceForm
        {
            get => surfaceForm;
        }

        public IfcLogical UClosed
        {
            get => uClosed;
        }

        public IfcLogical VClosed
        {
            get => vClosed;
        }

        public IfcLogical SelfIntersect
        {
            get => selfIntersect;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            // Attributes are consumed strictly in schema order. Reordering these blocks would put
            // values into the wrong fields.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string sbuf))
            {
                uDegree = new IfcInteger(sbuf);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out sbuf))
            {
                vDegree = new IfcInteger(sbuf);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.controlPointsList = new ListOf_ListOf_IfcCartesianPoint_2_n_2_n();
                bool last = false;
                while (!last)
                {
                    // Setting last to true before trying to open a row ends the outer loop when no
                    // further inner list can be opened, so the loop cannot run forever.
                    last = true;
                    if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
                    {
                        ListOf_IfcCartesianPoint_2_n row = new ListOf_IfcCartesianPoint_2_n();
                        bool lastList1 = false;
                        while (!lastList1)
                        {
                            // Ids the reader fails to read are skipped. The inner loop ends once
                            // ReadIfcId sets lastList1.
                            if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref lastList1))
                            {
                                row.Add(id);
                            }
                        }
                        controlPointsList.Add(row);
                        // ReadListEndList decides whether another row follows. For
                        // ((#1,#2),(#3,#4)) it gives false after the first row and true after the
                        // second, leaving two rows of two ids each.
                        last = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out sbuf))
            {
                // The result of TryParse is ignored, so an unrecognised form name leaves
                // surfaceForm at the enum default.
                Enum.TryParse<IfcBSplineSurfaceForm>(sbuf, out surfaceForm);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out sbuf))
            {
                uClosed = new IfcLogical(sbuf);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out sbuf))
            {
                vClosed = new IfcLogical(sbuf);
            }

            // Only at nesting zero is selfIntersect the entity's final attribute, so only then may
            // a closing parenthesis end it.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out sbuf))
            {
                selfIntersect = new IfcLogical(sbuf);
            }
        }
    }
}
