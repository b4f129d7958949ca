/*
 * Pairs a required mapping source with a required mapping target, both stored as entity ids.
 * ReadStep reads the base attributes and then the two ids in order. The Get methods resolve the
 * ids through the entity database into an IfcRepresentationMap and an
 * IfcCartesianTransformationOperator. DoDebug prints both ids after the base attributes.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMappedItem : IfcRepresentationItem {
        
        private IfcId mappingSource;
        private IfcId mappingTarget;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // MappingSource
            DebugIfcId(mappingSource, ref ds.firstAttrib);
            // MappingTarget
            DebugIfcId(mappingTarget, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMAPPEDITEM";
        }
        
        public IfcId MappingSource {
            get { return mappingSource; }
        }
        /// <summary>
        /// Gives null if the source id was not read or the entity found is not an
        /// IfcRepresentationMap. GetMappingTarget does the same for its own type.
        /// </summary>
        public IfcRepresentationMap GetMappingSource()
        {
            if (mappingSource != null) {
                return ifcDB.GetEntity(mappingSource.DbId) as IfcRepresentationMap;
            }
            return null;
        }
        public IfcId MappingTarget {
            get { return mappingTarget; }
        }
        public IfcCartesianTransformationOperator GetMappingTarget()
        {
            if (mappingTarget != null) {
                return ifcDB.GetEntity(mappingTarget.DbId) as IfcCartesianTransformationOperator;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Nesting is raised during the base read so the base does not consume the record's
            // closing parenthesis, because two ids still follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The source is never the last attribute, so it always ends on a plain comma.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref mappingSource);
            // Only the target, as the final attribute, may consume the closing parenthesis, and
            // only at nesting 0.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref mappingTarget);
        }
        public IfcMappedItem() {
        }
    }
}
