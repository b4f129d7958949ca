/*
 * Holds the optional dimensional-exponents reference and the required unit-type enumeration shared
 * by named units. It reads them without calling a base reader and can resolve the reference
 * through the entity database.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcNamedUnit : IfcEntity
    {
        private IfcId dimensions;
        private IfcUnitEnum unitType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(dimensions, ref ds.firstAttrib);
            IfcEntity.DebugEnum(unitType.ToString("G"), ref ds.firstAttrib);
            // At the outermost level this class writes " ... " rather than a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCNAMEDUNIT"; }
        #region Getter_Setter
        public IfcId Dimensions { 
            get { return dimensions; } 
        }

        /// <summary>
        /// Returns null when no dimensions id was read, or when the entity with that database id is
        /// not an IfcDimensionalExponents.
        /// </summary>
        public IfcDimensionalExponents? GetDimensions()
        {
            return dimensions == null ? null : ifcDB.GetEntity(dimensions.DbId) as IfcDimensionalExponents;
        }

        public IfcUnitEnum UnitType { 
            get { return unitType; } 
        }

        #endregion Getter_Setter

        /// <summary>
        /// Reads nothing from a base class and never raises nesting. The reference uses Komma, and
        /// the unit type, as the last attribute, switches to KommaParen at top level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref dimensions);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string str;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
                Enum.TryParse(str, out unitType);
        }
    }
}
