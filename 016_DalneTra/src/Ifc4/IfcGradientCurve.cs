using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Composite curve extended by a required base curve and an optional end point.
    /// </summary>
    public class IfcGradientCurve : IfcCompositeCurve
    {
        /// <summary>Debug print for the members of IfcGradientCurve.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(baseCurve, ref ds.firstAttrib);
            DebugIfcId(endPoint, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGradientCurve is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGRADIENTCURVE";
        }

        private IfcId baseCurve;
        public IfcId BaseCurve { get => baseCurve; }
        /// <summary>Dereferenced object for attribute BaseCurve.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcBoundedCurve GetBaseCurve()
        {
            if (baseCurve != null)
                return ifcDB.GetEntity(baseCurve.DbId) as IfcBoundedCurve;
            return null;
        }

        private IfcId endPoint;
        public IfcId EndPoint { get => endPoint; }
        /// <summary>Dereferenced object for attribute EndPoint.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcPlacement GetEndPoint()
        {
            if (endPoint != null)
                return ifcDB.GetEntity(endPoint.DbId) as IfcPlacement;
            return null;
        }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so the inherited attributes end with a comma and base curve and
            // end point follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // Base curve is required and is never last, so it always uses the comma delimiter.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref baseCurve);
            // EndPoint is last, so at the outermost level it ends the line.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref endPoint);
        }

    // End of the schema specific implementations
    }
}
