/*
 * Holds a B-spline curve parsed from a STEP record. ReadStep first lets the base class consume its
 * attributes. It then reads the degree, a list of control point ids, the curve form, and the
 * closed and self-intersect logicals in that fixed order. DoDebug writes them to the console in
 * the same order. Both methods raise the shared nesting counter around the base call, so only the
 * outermost class in the chain acts as level zero and ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBSplineCurve

    /// <summary>
    /// <para>
    /// An IfcBSplineCurve is a bounded curve defined by its degree and a list of control points. 
    /// </para>
    /// <para>
    /// Further attributes give the curve form, whether the curve is closed and whether it intersects itself. 
    /// </para>
    /// </summary>
    public class IfcBSplineCurve: IfcBoundedCurve
    {
        /// <summary>
        /// Values are kept as parsed. Control points are held as the ids that ReadIfcId returns,
        /// not as point objects.
        /// </summary>
        IfcInteger degree;
        ListOf_IfcCartesianPoint_2_n controlPointsList;
        IfcBSplineCurveForm curveForm;
        IfcLogical closedCurve;
        IfcLogical selfIntersect;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(degree, ref ds.firstAttrib);
            bool first = true;
            // List contents and the closing parenthesis are written only when DebugListOpen
            // returns true. The local 'first' flag separates ids inside the list, independently of
            // ds.firstAttrib, which separates whole attributes.
            if (DebugListOpen(ControlPointsList, ref ds.firstAttrib))
            {
                foreach (var point in ControlPointsList)
                {
                    DebugIfcId(point, ref first);
                }
                Console.Write(")");
            }
            DebugEnum(curveForm.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(closedCurve, ref ds.firstAttrib);
            IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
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
            get => degree;
        }

        public ListOf_IfcCartesianPoint_2_n ControlPointsList
        {
            get => controlPointsList;
        }

        public IfcBSplineCurveForm CurveForm
        {
            get => curveForm;
        }

        public IfcLogical ClosedCurve
        {
            get => closedCurve;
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
            // The reader is sequential, so attributes must be read in schema order. Each attribute
            // before the last expects a comma after it.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string str1))
            {
                degree = new IfcInteger(str1);
            }
            //(* Points defining the curve *)
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.controlPointsList = new ListOf_IfcCartesianPoint_2_n();
                bool last = false;
                // Loops until ReadIfcId sets last. Ids it fails to read are skipped rather than
                // added, so the list can hold fewer entries than the text.
                while (!last)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref last))
                    {
                        controlPointsList.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            //(* Normal cases: allowed: UNSPECIFIED, UNIFORM_KNOTS, QUASI_UNIFORM_KNOTS, PIECEWISE_BEZIER_KNOTS *)
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str1))
            {
                // The result of TryParse is not checked. An unknown name leaves curveForm at the
                // enum's default value.
                Enum.TryParse<IfcBSplineCurveForm>(str1, out curveForm);
            }
            //(* closed only if ControlPointsList'IfcFirst = ControlPointsList'IfcLast *)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out str1))
            {
                closedCurve = new IfcLogical(str1);
            }

            // Only at nesting zero is selfIntersect the entity's final attribute, so only then may
            // a closing parenthesis follow it instead of a comma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            //(* selfintersect shall be understood as not applicable in case of closed curve *)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out str1))
            {
                selfIntersect = new IfcLogical(str1);
            }
        }
    }
}
