using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Subcontext that reads all context attributes first, then the parent context, scale, view and
    /// user-defined view.
    /// </summary>
    public class IfcGeometricRepresentationSubContext : IfcGeometricRepresentationContext
    {
        /// <summary>Debug print for the members of IfcGeometricRepresentationSubContext.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(parentContext, ref ds.firstAttrib);
            IfcType.DebugType(targetScale, ref ds.firstAttrib);
            // The target view is printed even when unset, showing its default value.
            DebugEnum(targetView.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedTargetView, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeometricRepresentationSubContext is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOMETRICREPRESENTATIONSUBCONTEXT";
        }

        private IfcId parentContext;
        public IfcId ParentContext { get => parentContext; }
        /// <summary>Dereferenced object for attribute ParentContext.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcGeometricRepresentationContext GetParentContext()
        {
            if (parentContext != null)
                return ifcDB.GetEntity(parentContext.DbId) as IfcGeometricRepresentationContext;
            return null;
        }

        private IfcPositiveRatioMeasure targetScale;
        /// <summary>Getter for attribute TargetScale.</summary>
        public IfcPositiveRatioMeasure TargetScale { get => targetScale; }
        private IfcGeometricProjectionEnum targetView;
        /// <summary>Getter for attribute TargetView.</summary>
        public IfcGeometricProjectionEnum TargetView { get => targetView; }
        private IfcLabel userDefinedTargetView;
        /// <summary>Getter for attribute UserDefinedTargetView.</summary>
        public IfcLabel UserDefinedTargetView { get => userDefinedTargetView; }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            // Nesting is raised so the inherited TrueNorth is read with a comma rather than ending
            // the line.
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref parentContext);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attribString))
                targetScale = new IfcPositiveRatioMeasure(attribString);
            // Target view is required; a value that fails to parse leaves the default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attribString))
                Enum.TryParse(attribString, out targetView);
            // UserDefinedTargetView is last, so only at the outermost level does it end the line.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attribString))
                userDefinedTargetView = new IfcLabel(attribString);
        }

    // End of the schema specific implementations
    }
}
