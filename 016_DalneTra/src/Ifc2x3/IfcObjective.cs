/*
 * Extends a constraint with two optional metric references, a required qualifier enumeration and
 * an optional user-defined qualifier label. It reads them in that order after the inherited
 * constraint attributes and prints them likewise. The references are stored as ids and resolved to
 * metrics on request through the entity database.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcObjective : IfcConstraint
    {
        private IfcId benchmarkValues;
        private IfcId resultValues;
        private IfcObjectiveEnum objectiveQualifier;
        private IfcLabel userDefinedQualifier;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(benchmarkValues, ref ds.firstAttrib);
            DebugIfcId(resultValues, ref ds.firstAttrib);
            IfcEntity.DebugEnum(objectiveQualifier.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedQualifier, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCOBJECTIVE"; }

        #region Getter_Setter
        public IfcId BenchmarkValues { 
            get { return benchmarkValues; } 
        }

        /// <summary>
        /// Resolves the id through ifcDB. The result is null if the id was never read or if the
        /// entity is not an IfcMetric.
        /// </summary>
        public IfcMetric? GetBenchmarkValues()
        {
            return benchmarkValues == null ? null : ifcDB.GetEntity(benchmarkValues.DbId) as IfcMetric;
        }

        public IfcId ResultValues {
            get { return resultValues; }
        }

        public IfcMetric? GetResultValues()
        {
            return resultValues == null ? null : ifcDB.GetEntity(resultValues.DbId) as IfcMetric;
        }

        public IfcObjectiveEnum ObjectiveQualifier {
            get { return objectiveQualifier; }
        }

        public IfcLabel UserDefinedQualifier { 
            get { return userDefinedQualifier; }
        }
        #endregion Getter_Setter

        /// <summary>
        /// The three leading attributes always use Komma. Only userDefinedQualifier, the last one,
        /// can take the record-ending delimiter.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Both metric references are optional, so an omitted value leaves the corresponding id
            // as ReadNextIfcId leaves it.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref benchmarkValues);
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref resultValues);
            string str;
            // str is reused for both the enum and the label read. An unrecognised qualifier name
            // sets objectiveQualifier to the enum's zero value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
                Enum.TryParse(str, out objectiveQualifier);
            // The switch happens after the enum has been read, so only the trailing label is
            // affected.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                userDefinedQualifier = new IfcLabel(str);
        }
    }
}
