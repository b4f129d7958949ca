/*
 * Extends the B-spline surface with explicit knot data. ReadStep first lets IfcBSplineSurface and
 * its bases consume their attributes. It then reads four lists (u multiplicities, v
 * multiplicities, u knots, v knots) and the knot type enum, and DoDebug prints the same five
 * values in that order. Multiplicities become IfcInteger values and knots become IfcParameterValue
 * values, each built from the raw attribute text. The nesting counter is raised around the base
 * calls, so the surface's last attribute is read with a plain comma and only this class closes the
 * entity at level zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBSplineSurfaceWithKnots

    /// <summary>
    /// <para>
    /// A B-spline surface whose knots and knot multiplicities are given explicitly for the u and v directions, together with the knot type.
    /// </para>
    /// </summary>
    public class IfcBSplineSurfaceWithKnots : IfcBSplineSurface
    {
        /// <summary>
        /// Each list holds its values in the order they appear in the file, as parsed.
        /// </summary>
        ListOf_IfcInteger_2_n uMultiplicities;
        ListOf_IfcInteger_2_n vMultiplicities;
        ListOf_IfcParameterValue_2_n uKnots;
        ListOf_IfcParameterValue_2_n vKnots;
        IfcKnotType knotSpec;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // 'first' is reset before every list, so no list's opening value gets a leading
            // separator. This flag is independent of ds.firstAttrib, which separates whole
            // attributes.
            bool first = true;
            if (DebugListOpen(UMultiplicities, ref ds.firstAttrib))
            {
                foreach (var k in UMultiplicities)
                    IfcType.DebugType(k, ref first);
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(VMultiplicities, ref ds.firstAttrib))
            {
                foreach (var k in VMultiplicities)
                    IfcType.DebugType(k, ref first);
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(UKnots, ref ds.firstAttrib))
            {
                foreach (var k in UKnots)
                    IfcType.DebugType(k, ref first);
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(VKnots, ref ds.firstAttrib))
            {
                foreach (var k in VKnots)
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
            return "IFCBSPLINESURFACEWITHKNOTS";
        }

        public ListOf_IfcInteger_2_n UMultiplicities
        {
            get => uMultiplicities;
        }

        public ListOf_IfcInteger_2_n VMultiplicities
        {
            get => vMultiplicities;
        }

        public ListOf_IfcParameterValue_2_n UKnots
        {
            get => uKnots;
        }

        public ListOf_IfcParameterValue_2_n VKnots
        {
            get => vKnots;
        }

        public IfcKnotType KnotSpec
        {
            get => knotSpec;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            // Base attributes come first in the STEP record, so the base class must finish reading
            // before these lists are read.
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            // Each list block opens with a comma-delimited list begin, then reads items with
            // KommaParen until the reader flags the last one. Items the reader cannot read are
            // left out.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.uMultiplicities = new ListOf_IfcInteger_2_n();
                bool lastList1 = false;
                while (!lastList1)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var str, ref lastList1))
                    {
                        // For (4,4), this list receives two IfcInteger values, each built from the
                        // text "4".
                        uMultiplicities.Add(new IfcInteger(str));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.vMultiplicities = new ListOf_IfcInteger_2_n();
                bool lastList1 = false;
                while (!lastList1)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var str, ref lastList1))
                    {
                        vMultiplicities.Add(new IfcInteger(str));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.uKnots = new ListOf_IfcParameterValue_2_n();
                bool lastList1 = false;
                while (!lastList1)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var str, ref lastList1))
                    {
                        uKnots.Add(new IfcParameterValue(str));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.vKnots = new ListOf_IfcParameterValue_2_n();
                bool last = false;
                while (!last)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var str, ref last))
                    {
                        vKnots.Add(new IfcParameterValue(str));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }

            // The knot type is the last attribute, so at nesting zero a closing parenthesis may
            // follow it.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var sbuf))
            {
                // The return value of TryParse is ignored, so an unknown name leaves knotSpec at
                // the enum default.
                Enum.TryParse<IfcKnotType>(sbuf, out knotSpec);
            }
        }
    }
}
