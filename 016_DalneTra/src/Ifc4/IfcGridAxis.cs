using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Grid axis with tag, required axis curve and required same-sense flag.
    /// </summary>
    public class IfcGridAxis : IfcEntity
    {
        /// <summary>Debug print for the members of IfcGridAxis.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(axisTag, ref ds.firstAttrib);
            DebugIfcId(axisCurve, ref ds.firstAttrib);
            IfcType.DebugType(sameSense, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGridAxis is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGRIDAXIS";
        }

        private IfcLabel axisTag;
        /// <summary>Getter for attribute AxisTag.</summary>
        public IfcLabel AxisTag { get => axisTag; }
        private IfcId axisCurve;
        public IfcId AxisCurve { get => axisCurve; }
        /// <summary>Dereferenced object for attribute AxisCurve.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcCurve GetAxisCurve()
        {
            if (axisCurve != null)
                return ifcDB.GetEntity(axisCurve.DbId) as IfcCurve;
            return null;
        }

        private IfcBoolean sameSense;
        /// <summary>Getter for attribute SameSense.</summary>
        public IfcBoolean SameSense { get => sameSense; }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            // No base attributes are read, so this type starts its own line directly.
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attribString))
                axisTag = new IfcLabel(attribString);
            // A missing required curve leaves axisCurve null, so GetAxisCurve then returns null.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref axisCurve);
            // SameSense is last, so at the outermost level it ends the line.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attribString))
                sameSense = new IfcBoolean(attribString);
        }

    // End of the schema specific implementations
    }
}
