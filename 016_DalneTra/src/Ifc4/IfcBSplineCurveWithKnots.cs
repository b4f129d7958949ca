using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBSplineCurveWithKnots

    /// <summary>
    /// <para>
    /// An (IfcBSplineCurveWithKnots) is a B-Spline curve defined by its curve degree (through the degree of an inherited IfcBSplineCurve), 
    /// knots, and knot multiplicty instead of defining them through an equal distance of of knots and equal setting of knot multiplicity. 
    /// </para>
    /// <para>
    /// It comprises two knot sequences specified by four attributes. They are a list positive integers representing the multiplicity of the knot 
    /// values, a list reals representing the knot values, and two indices for the start knot and the end knot to correspond with the IFC entities 
    /// IfcCartecianPointList2D or IfcCartesianPointList3D (as attributes inherited from IfcBSplineCurve). This entity is provided for maximum 
    /// flexibility in defining the knot sequence. The constraint clause, 'curve with knots' is used to restrict this entity so that the sequence of knots 
    /// and the control points have the same length. 
    /// </para>
    /// </summary>
    public class IfcBSplineCurveWithKnots : IfcBSplineCurve
    {
        /// <summary>
        /// Knot lists stay null when the required list is not found.
        /// </summary>
        ListOf_IfcInteger_2_n knotMultiplicities;
        ListOf_IfcParameterValue_2_n knots;
        IfcKnotType knotSpec;

        /// <summary>
        /// Each list gets a fresh first flag so that each parenthesised group starts without a
        /// leading comma.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first = true;
            if (DebugListOpen(KnotMultiplicities, ref ds.firstAttrib))
            {
                foreach (var k in KnotMultiplicities)
                    IfcType.DebugType(k, ref first);
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(Knots, ref ds.firstAttrib))
            {
                foreach (var k in Knots)
                    IfcType.DebugType(k, ref first);
                Console.Write(")");
            }
            DebugEnum(knotSpec.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCBSPLINECURVEWITHKNOTS";
        }

        public ListOf_IfcInteger_2_n KnotMultiplicities
        {
            get => knotMultiplicities;
        }

        public ListOf_IfcParameterValue_2_n Knots
        {
            get => knots;
        }

        public IfcKnotType KnotSpec
        {
            get => knotSpec;
        }

        /// <summary>
        /// Reads the supertype's five attributes first, then KnotMultiplicities, Knots and
        /// KnotSpec. Nothing here checks that the multiplicities and knots have the same count.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.knotMultiplicities = new ListOf_IfcInteger_2_n();
                bool last = false;
                while (!last)
                {
                    // Both commas and ")" are accepted as separators, and the reader sets last at
                    // the closing parenthesis.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var str, ref last))
                    {
                        knotMultiplicities.Add(new IfcInteger(str));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }

            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.knots = new ListOf_IfcParameterValue_2_n();
                bool last = false;
                while (!last)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var str, ref last))
                    {
                        knots.Add(new IfcParameterValue(str));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // KnotSpec is the final attribute of this entity at the outermost level.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var str1))
            {
                // An unrecognised knot type leaves knotSpec at its enum default.
                Enum.TryParse<IfcKnotType>(str1, out knotSpec);
            }
        }
    }
}
