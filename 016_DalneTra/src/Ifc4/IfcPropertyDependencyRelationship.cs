/*
 * Maps the IFCPROPERTYDEPENDENCYRELATIONSHIP entity, which links a depending and a dependant
 * property by entity id and adds an optional expression text. ReadStep parses these after the
 * IfcResourceLevelRelationship attributes, and DoDebug prints them. The Get methods turn the
 * stored ids into property objects through the entity database.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyDependencyRelationship
    public class IfcPropertyDependencyRelationship : IfcResourceLevelRelationship
    {
        /// <summary>
        /// Holds only the id of the referenced entity; GetDependingProperty resolves it on demand.
        /// </summary>
        private IfcId               dependingProperty;
        private IfcId               dependantProperty;
        private IfcText             expression;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Ids print through DebugIfcId, while the expression prints as a typed value.
            DebugIfcId(dependingProperty, ref ds.firstAttrib);
            DebugIfcId(dependantProperty, ref ds.firstAttrib);
            DebugType(expression, ref ds.firstAttrib );

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYDEPENDENCYRELATIONSHIP";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public IfcId                DependingProperty    { get { return this.dependingProperty; }}
        /// <summary>
        /// Returns null when no id was read or when the looked-up entity is not an IfcProperty,
        /// since the as cast yields null.
        /// </summary>
        public IfcProperty          GetDependingProperty    () { return dependingProperty == null ? null : ifcDB.GetEntity (dependingProperty.DbId) as IfcProperty; }
        public IfcId                DependantProperty    { get { return this.dependantProperty; }}
        public IfcProperty          GetDependantProperty    () { return dependantProperty == null ? null : ifcDB.GetEntity (dependantProperty.DbId) as IfcProperty; }
        public IfcText              Expression           { get { return this.expression; }}
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            // Both ids are required, so they are read with Required occurrence and the plain
            // comma; only the trailing optional expression can take KommaParen.
            ReadNextIfcId(rs, Step.RStepOccurrence.Required   , delim, ref dependingProperty);
            ReadNextIfcId(rs, Step.RStepOccurrence.Required   , delim, ref dependantProperty);
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if( rs.reader.ReadNextAttrib (Step.RStepOccurrence.Optional   , delim, out var strval) ) expression = new IfcText (strval);
        }
        
    } // IfcPropertyDependencyRelationship
    
} // namespace
