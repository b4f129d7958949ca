/*
 * Maps the IFCPROPERTYSET entity, whose only attribute is a required set of ids of its properties.
 * TransferData opens a property-definition block, then looks each id up in the entity database and
 * has that property transfer itself. The set's output therefore carries the full properties rather
 * than their ids, while DoDebug prints only the ids.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertySet
    public class IfcPropertySet : IfcPropertySetDefinition
    {
        private SetOf_IfcProperty_1_n hasProperties;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if( DebugListOpen (HasProperties, ref ds.firstAttrib) ) {
                foreach (var item in HasProperties) DebugIfcId(item, ref first);
                Console.Write(")");
            }

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYSET";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public SetOf_IfcProperty_1_n HasProperties      { get { return this.hasProperties; }}
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            // The set is the only and last attribute, so the delimiter switches before the list
            // when this class is outermost.
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
                hasProperties = new SetOf_IfcProperty_1_n();
                var listEnd = false;
                while (listEnd == false){
                    if (ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var current, ref listEnd)) hasProperties.Add(current);
                }
                rs.reader.ReadListEnd(delim);
            }
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            if( ts.TransferPropertyDefinition() == false ) return;
            if( ts.nesting == 0 && ! ts.PropertyDefinitionBegin(this.TypeString(), Name.Val) ) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if( hasProperties != null ) {
                // Each property's TransferData opens and closes its own block only at
                // nestingProperty 0, so the counter is set to 0 before the loop.
                ts.nestingProperty = 0;
                // An id with no matching entity is skipped rather than transferred.
                foreach (var item in HasProperties) { var entity = ifcDB.GetEntity (item.DbId); if( entity != null ) entity.TransferData(ts); }
                // Setting it to -1 afterwards keeps property transfers outside a set from passing
                // the nestingProperty 0 test that opens and closes a block.
                ts.nestingProperty = -1;
            }

            if ( ts.nesting == 0 ) ts.PropertyDefinitionEnd();
        }
        
    } // IfcPropertySet
    
} // namespace
