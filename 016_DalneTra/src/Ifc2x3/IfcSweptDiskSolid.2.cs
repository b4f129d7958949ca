/*
 * Reads a swept disk solid after the attributes read by IfcSolidModel. It holds a required
 * directrix curve reference, a required radius, an optional inner radius, and required start and
 * end parameters. The directrix is resolved to an IfcCurve only when GetDirectrix is called.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSweptDiskSolid : IfcSolidModel
    {
        // From: IfcSweptDiskSolid : IFCSWEPTDISKSOLID
        // Attributes
        private IfcId directrix;
        private IfcPositiveLengthMeasure radius;
        private IfcPositiveLengthMeasure innerRadius;
        private IfcParameterValue startParam;
        private IfcParameterValue endParam;

        /// <summary>
        /// Base output comes first with nesting raised, then the five attributes in read order. The
        /// closing parenthesis is printed only at the outermost level.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(directrix, ref ds.firstAttrib);
            IfcType.DebugType(radius, ref ds.firstAttrib);
            IfcType.DebugType(innerRadius, ref ds.firstAttrib);
            IfcType.DebugType(startParam, ref ds.firstAttrib);
            IfcType.DebugType(endParam, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSWEPTDISKSOLID";
        }

        public IfcId Directrix { get { return directrix; } }
        /// <summary>
        /// Returns null when directrix was not read or when it resolves to an entity that is not an
        /// IfcCurve.
        /// </summary>
        public IfcCurve GetDirectrix()
        {
            if (directrix != null)
            {
                return ifcDB.GetEntity(directrix.DbId) as IfcCurve;
            }
            return null;
        }

        public IfcPositiveLengthMeasure Radius { get { return radius; } }
        public IfcPositiveLengthMeasure InnerRadius { get { return innerRadius; } }
        public IfcParameterValue StartParam { get { return startParam; } }
        public IfcParameterValue EndParam { get { return endParam; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref directrix);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string attrib)) radius = new IfcPositiveLengthMeasure(attrib);
            // Only the inner radius is optional. If it is absent, innerRadius stays null while the
            // other values are still parsed from their text.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) innerRadius = new IfcPositiveLengthMeasure(attrib);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib)) startParam = new IfcParameterValue(attrib);
            // endParam is the final attribute, so at nesting 0 it takes KommaParen. A subclass
            // calling in with nesting raised keeps the comma for its own attributes.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib)) endParam = new IfcParameterValue(attrib);
        }
    }
}
