using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Geographic coordinate reference system that adds prime meridian and angle and height unit
    /// references to the base system attributes.
    /// </summary>
    public class IfcGeographicCRS : IfcCoordinateReferenceSystem
    {
        /// <summary>Debug print for the members of IfcGeographicCRS.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting while the base prints keeps the base from closing the line, so this
            // class prints its own members and the closing parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(primeMeridian, ref ds.firstAttrib);
            DebugIfcId(angleUnit, ref ds.firstAttrib);
            DebugIfcId(heightUnit, ref ds.firstAttrib);
            // Only the outermost call closes the entity line; subclasses call with nesting above
            // zero.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeographicCRS is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOGRAPHICCRS";
        }

        private IfcIdentifier primeMeridian;
        /// <summary>Getter for attribute PrimeMeridian.</summary>
        public IfcIdentifier PrimeMeridian { get => primeMeridian; }
        private IfcId angleUnit;
        public IfcId AngleUnit { get => angleUnit; }
        /// <summary>Dereferenced object for attribute AngleUnit.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcNamedUnit GetAngleUnit()
        {
            if (angleUnit != null)
                return ifcDB.GetEntity(angleUnit.DbId) as IfcNamedUnit;
            return null;
        }

        private IfcId heightUnit;
        public IfcId HeightUnit { get => heightUnit; }
        /// <summary>Dereferenced object for attribute HeightUnit.</summary>
        /// <returns>Data set containing object.</returns>
        public IfcNamedUnit GetHeightUnit()
        {
            if (heightUnit != null)
                return ifcDB.GetEntity(heightUnit.DbId) as IfcNamedUnit;
            return null;
        }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Within one STEP line the attributes are comma separated, and the last one of the
            // entity is followed by the closing parenthesis.
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attribString))
                primeMeridian = new IfcIdentifier(attribString);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref angleUnit);
            // Only when this is the outermost type does HeightUnit end the line; a subclass
            // reading on keeps the comma delimiter.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref heightUnit);
        }

    // End of the schema specific implementations
    }
}
