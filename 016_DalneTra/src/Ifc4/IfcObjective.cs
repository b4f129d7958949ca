/*
 * Stores an objective constraint's list of benchmark constraints, its logical aggregator,
 * objective qualifier and user-defined qualifier. They are read from a STEP record after the
 * inherited constraint attributes and printed for debugging. Benchmark values are kept as IfcId
 * entries, not resolved entities.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcObjective : IfcConstraint {
        // Attributes are set when the entity is read from a STEP file.
        ListOf_IfcConstraint_1_n benchmarkValues;
        IfcLogicalOperatorEnum logicalAggregator;
        IfcObjectiveEnum objectiveQualifier;
        IfcLabel userDefinedQualifier;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The list keeps its own first-element flag, separate from ds.firstAttrib, so
            // separators between list items do not disturb the separators between attributes.
            bool first = true;
            if (DebugListOpen(BenchmarkValues, ref ds.firstAttrib))
            {
                foreach (IfcId s in BenchmarkValues)
                {
                    DebugIfcId(s, ref first);
                }
                // Runs only when DebugListOpen returned true, and closes the parenthesis that the
                // list output opened.
                System.Console.Write(")");
            }
            DebugEnum(logicalAggregator.ToString("G"), ref ds.firstAttrib);
            DebugEnum(objectiveQualifier.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedQualifier, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString() { return ("IFCOBJECTIVE"); }
        // Attribute accessors.
        public ListOf_IfcConstraint_1_n BenchmarkValues { get { return benchmarkValues; } }   // Getter
        public IfcLogicalOperatorEnum LogicalAggregator { get { return logicalAggregator; } }    // Getter
        public IfcObjectiveEnum ObjectiveQualifier { get { return objectiveQualifier; } }    // Getter
        public IfcLabel UserDefinedQualifier { get { return userDefinedQualifier; } }    // Getter
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter sep = RStepDelimiter.Komma;
            // If the list is absent, benchmarkValues is never created and stays null.
            if( rs.reader.ReadListBegin( RStepOccurrence.Optional, sep ) )
            {
                benchmarkValues = new ListOf_IfcConstraint_1_n();
                bool atListEnd = false;
                while( !atListEnd )
                {
                    // Each id is read with the comma-or-parenthesis delimiter, so the reader
                    // accepts either another element or the list's end. The loop stops only when
                    // ReadIfcId sets atListEnd, and an element that fails to read is skipped
                    // rather than added.
                    if( ReadIfcId( rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? benchmarkId, ref atListEnd ) )
                    {
                        benchmarkValues.Add( benchmarkId );
                    }
                }
                // sep is still the comma here because more attributes follow the list.
                rs.reader.ReadListEnd( sep );
            }
            if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, sep, out string sbuf ) )
            {
                Enum.TryParse<IfcLogicalOperatorEnum>( sbuf, out logicalAggregator );
            }
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, sep, out sbuf ) )
            {
                Enum.TryParse<IfcObjectiveEnum>( sbuf, out objectiveQualifier );
            }
            // Only the user-defined qualifier can end the record, so the switch to the closing
            // delimiter waits until both enums have been read.
            if( rs.reader.nesting == 0 )
            {
                sep = RStepDelimiter.KommaParen;
            }
            if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, sep, out sbuf ) )
            {
                userDefinedQualifier = new IfcLabel( sbuf );
            }
        }
    }
}
