using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Geometric representation context adding dimension, precision, world coordinate system and
    /// true north to the base context.
    /// </summary>
    public class IfcGeometricRepresentationContext : IfcRepresentationContext
    {
        /// <summary>Debug print for the members of IfcGeometricRepresentationContext.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(coordinateSpaceDimension, ref ds.firstAttrib);
            IfcType.DebugType(precision, ref ds.firstAttrib);
            DebugSelect(worldCoordinateSystem, ref ds.firstAttrib);
            DebugIfcId(trueNorth, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeometricRepresentationContext is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOMETRICREPRESENTATIONCONTEXT";
        }

        private IfcDimensionCount coordinateSpaceDimension;
        /// <summary>Getter for attribute CoordinateSpaceDimension.</summary>
        public IfcDimensionCount CoordinateSpaceDimension { get => coordinateSpaceDimension; }
        private IfcReal precision;
        /// <summary>Getter for attribute Precision.</summary>
        public IfcReal Precision { get => precision; }
        private IfcAxis2Placement worldCoordinateSystem;
        /// <summary>Getter for attribute WorldCoordinateSystem.</summary>
        public IfcAxis2Placement WorldCoordinateSystem { get => worldCoordinateSystem; }
        private IfcId trueNorth;
        public IfcId TrueNorth { get => trueNorth; }
        /// <summary>Dereferenced object for attribute TrueNorth.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcDirection GetTrueNorth()
        {
            if (trueNorth != null)
                return ifcDB.GetEntity(trueNorth.DbId) as IfcDirection;
            return null;
        }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // Required dimension count; if it cannot be read, coordinateSpaceDimension stays null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string attribString))
                coordinateSpaceDimension = new IfcDimensionCount(attribString);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attribString))
                precision = new IfcReal(attribString);
            // WorldCoordinateSystem is a select, so the reader accepts either a reference or a
            // named type and wraps it.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase attribBase))
                worldCoordinateSystem = new IfcAxis2Placement(attribBase);
            // TrueNorth is this type's last attribute; at the outermost level it ends the line,
            // while a subcontext keeps reading after it.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref trueNorth);
        }

    // End of the schema specific implementations
    }
}
