/*
 * Holds a named unit's dimensional exponents reference and unit type. ReadStep reads these two
 * attributes directly without calling the base reader, and the dimensions value is kept as an
 * IfcId that GetDimensions resolves through ifcDB. DoDebug ends the outermost record with " ... "
 * instead of a closing parenthesis.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcNamedUnit : IfcEntity {
        // Attributes are set when the entity is read from a STEP file.
        IfcId dimensions;   // IfcDimensionalExponents
        IfcUnitEnum unitType;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(dimensions, ref ds.firstAttrib);
            DebugEnum(unitType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(" ... ");
            }
        }
        public override string TypeString() { return ("IFCNAMEDUNIT"); }
        // Attribute accessors.
        public IfcId Dimensions { get { return dimensions; } }   // Getter
        /// <summary>
        /// Returns null when no dimensions were read or when the stored id does not resolve to an
        /// IfcDimensionalExponents.
        /// </summary>
        public IfcDimensionalExponents? GetDimensions() { if (dimensions != null) return ifcDB.GetEntity(dimensions.DbId) as IfcDimensionalExponents; return null; }   // Getter
        public IfcUnitEnum UnitType { get { return unitType; } }    // Getter
        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter sep = RStepDelimiter.Komma;
            // Dimensions comes first and is never the last attribute, so it always takes the comma
            // delimiter; only unitType may close the record.
            ReadNextIfcId(rs, RStepOccurrence.Optional, sep, ref dimensions);
            if (rs.reader.nesting == 0) {
                sep = RStepDelimiter.KommaParen;
            }
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, sep, out string sbuf ) )
            {
                // Unparsable text makes TryParse set unitType to zero, the enum's default.
                Enum.TryParse<IfcUnitEnum>( sbuf, out unitType );
            }
        }
    }
}
