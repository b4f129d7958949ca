/*
 * A constraint carrying a required benchmark enum, an optional value source label, an optional
 * data value select and an optional reference path id, read after the inherited attributes and
 * printed for debugging. GetReferencePath resolves the stored id through the entity database when
 * asked.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMetric : IfcConstraint
    {
        private IfcBenchmarkEnum benchmark;
        private IfcLabel valueSource;
        private IfcMetricValueSelect dataValue;
        private IfcId referencePath;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Benchmark Enum
            DebugEnum(benchmark.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(valueSource, ref ds.firstAttrib);
            DebugSelect(dataValue, ref ds.firstAttrib);

            // ReferencePath Reference
            DebugIfcId(referencePath, ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMETRIC"; }
        public IfcBenchmarkEnum Benchmark { get { return benchmark; } }
        public IfcLabel ValueSource { get { return valueSource; } }
        public IfcMetricValueSelect DataValue { get { return dataValue; } }
        public IfcId ReferencePath { get { return referencePath; } }
        public IfcReference GetReferencePath()
        {
            // Null without lookup for an absent id, and null also when the entity found is not an
            // IfcReference.
            return (referencePath == null) ? null : ifcDB.GetEntity(referencePath.DbId) as IfcReference;
        }


        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // A benchmark token Enum.TryParse can't match leaves benchmark at the zero member.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string attrib))
                Enum.TryParse(attrib, out benchmark);
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
                valueSource = new IfcLabel(attrib);
            // The value read is wrapped as an IfcMetricValueSelect; when nothing is read dataValue
            // stays null.
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase select))
                dataValue = new IfcMetricValueSelect(select);
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // The reference path is the last attribute, so at nesting 0 its delimiter is the
            // closing parenthesis; ReadNextIfcId fills referencePath through ref.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref referencePath);
        }
    }
}
