/*
 * Reads and prints a metric constraint with three attributes: a required benchmark enumeration, an
 * optional value-source label and a required data value. The data value may be either an entity
 * reference or a named type. It follows the same nesting protocol as its siblings, so the data
 * value ends the record only when this is the most derived class.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMetric : IfcConstraint
    {
        private IfcBenchmarkEnum benchmark;
        private IfcLabel valueSource;
        /// <summary>
        /// Wraps whatever ReadNextIfcIdOrNamedType produced, either an entity id or a typed value,
        /// in a select object.
        /// </summary>
        private IfcMetricValueSelect dataValue;
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(benchmark.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(valueSource, ref ds.firstAttrib);
            DebugSelect(dataValue, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMETRIC"; }
        #region Getter_Setter
        public IfcBenchmarkEnum Benchmark { 
            get { return benchmark; } 
        }

        public IfcLabel ValueSource {
            get { return valueSource; } 
        }

        public IfcMetricValueSelect DataValue {
            get { return dataValue; } 
        }

        #endregion Getter_Setter

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string str;
            // A benchmark name that does not parse leaves the field at the enum's zero value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
                Enum.TryParse(str, out benchmark);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                valueSource = new IfcLabel(str);
            // The delimiter switches before dataValue, the last of the three attributes, and not
            // before valueSource.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            IfcBase selection;
            // If the required select cannot be read, dataValue keeps its previous value.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out selection))
                dataValue = new IfcMetricValueSelect(selection);
        }
    }
}
