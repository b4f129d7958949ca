/*
 * Maps the IFCPROPERTYREFERENCEVALUE property: an optional usage name and an optional select that
 * refers to another object. ReadStep parses them after the IfcSimpleProperty attributes, and
 * DoDebug prints them. TransferData sends them as a property block that is opened and closed only
 * at nestingProperty 0.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyReferenceValue
    public class IfcPropertyReferenceValue : IfcSimpleProperty
    {
        private IfcText             usageName;
        private IfcObjectReferenceSelect propertyReference;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugType (usageName, ref ds.firstAttrib );
            DebugSelect(propertyReference, ref ds.firstAttrib);

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYREFERENCEVALUE";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public IfcText              UsageName            { get { return this.usageName; }}
        public IfcObjectReferenceSelect PropertyReference    { get { return this.propertyReference; }}
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            // The usage name is a plain text attribute, while the reference that follows may be an
            // entity id or a named typed value.
            if( rs.reader.ReadNextAttrib (Step.RStepOccurrence.Optional   , delim, out var strval) ) usageName = new IfcText (strval);
            // The reference is the last attribute, so it reads with KommaParen when this class is
            // outermost.
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if( ReadNextIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional   , delim, out var selval) ) propertyReference = new IfcObjectReferenceSelect (selval);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            // When the transfer declines properties, neither the base attributes nor these two are
            // sent.
            if( ts.TransferProperty() == false ) return;
            if( ts.nestingProperty == 0 && ! ts.PropertyBegin(this.TypeString(), Name.Val) ) return;
            ts.nestingProperty++;
            base.TransferData(ts);
            // Restoring nestingProperty before sending its own attributes makes the final test see
            // 0 again, so PropertyEnd closes the block this call opened.
            ts.nestingProperty--;

            IfcBase.TypeTransferData(ts, usageName             , "UsageName"  );
            IfcBase.SelectTransferData(ts, propertyReference, "PropertyReference"  );

            if ( ts.nestingProperty == 0 ) ts.PropertyEnd();
        }
        
    } // IfcPropertyReferenceValue
    
} // namespace
