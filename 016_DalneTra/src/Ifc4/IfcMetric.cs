/*
 * Stores a metric constraint's benchmark, value source, data value and reference path, read from a
 * STEP record after the inherited constraint attributes, and prints them for debugging. The
 * reference path is kept only as an IfcId and is turned into an entity on demand through ifcDB.
 * DoDebug and ReadStep raise the shared nesting counter around the base call, so only the
 * outermost level closes the record.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcMetric : IfcConstraint {
        // Attributes are set when the entity is read from a STEP file.
        IfcBenchmarkEnum benchmark;
        IfcLabel valueSource;
        IfcMetricValueSelect dataValue;
        IfcId referencePath;    // IfcReference
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(benchmark.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(valueSource, ref ds.firstAttrib);
            DebugSelect(dataValue, ref ds.firstAttrib);
            DebugIfcId(referencePath, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString() { return ("IFCMETRIC"); }
        // Attribute accessors.
        public IfcBenchmarkEnum Benchmark { get { return benchmark; } }    // Getter
        public IfcLabel ValueSource { get { return valueSource; } }    // Getter
        public IfcMetricValueSelect DataValue { get { return dataValue; } }    // Getter
        public IfcId ReferencePath { get { return referencePath; } }   // Getter
        /// <summary>
        /// Returns null both when no reference path was read and when the stored id does not
        /// resolve to an IfcReference.
        /// </summary>
        public IfcReference? GetReferencePath() { if (referencePath != null) return ifcDB.GetEntity(referencePath.DbId) as IfcReference; return null; }   // Getter
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // The first three attributes here are read with the comma delimiter whatever the
            // nesting; only referencePath, the last one, may end the record.
            RStepDelimiter sep = RStepDelimiter.Komma;
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, sep, out string sbuf ) )
            {
                // If the benchmark text does not parse, TryParse leaves benchmark at zero, the
                // enum's default.
                Enum.TryParse<IfcBenchmarkEnum>( sbuf, out benchmark );
            }
            if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, sep, out sbuf ) )
            {
                valueSource = new IfcLabel( sbuf );
            }
            // The data value may be either an entity reference or a typed value, so it is read by
            // the combined helper and then wrapped in the select type.
            if( ReadNextIfcIdOrNamedType( rs, RStepOccurrence.Optional, sep, out IfcBase? ifcBase ) )
            {
                dataValue = new IfcMetricValueSelect( ifcBase );
            }
            if( rs.reader.nesting == 0 )
            {
                sep = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId( rs, RStepOccurrence.Optional, sep, ref referencePath );
        }
    }
}
