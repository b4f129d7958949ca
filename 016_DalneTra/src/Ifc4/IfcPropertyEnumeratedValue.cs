/*
 * Maps the IFCPROPERTYENUMERATEDVALUE property: a list of selected values plus the id of the
 * enumeration they come from. ReadStep fills the list item by item and then reads the id, and
 * DoDebug prints both. TransferData sends the list values inside a property block opened and
 * closed only by the outermost call. GetEnumerationReference resolves the stored id into an
 * IfcPropertyEnumeration through the entity database.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyEnumeratedValue
    public class IfcPropertyEnumeratedValue : IfcSimpleProperty
    {
        private ListOf_IfcValue_1_n enumerationValues;
        private IfcId               enumerationReference;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            // Items use their own first flag, so separators inside the list do not depend on
            // ds.firstAttrib; the list's closing parenthesis is printed only when DebugListOpen
            // opened it.
            if( DebugListOpen (EnumerationValues, ref ds.firstAttrib) ) {
                foreach (var item in EnumerationValues) DebugSelect(item, ref first);
                Console.Write(")");
            }
            DebugIfcId(enumerationReference, ref ds.firstAttrib);

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYENUMERATEDVALUE";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public ListOf_IfcValue_1_n  EnumerationValues    { get { return this.enumerationValues; }}
        public IfcId                EnumerationReference    { get { return this.enumerationReference; }}
        public IfcPropertyEnumeration GetEnumerationReference() { return enumerationReference == null ? null : ifcDB.GetEntity (enumerationReference.DbId) as IfcPropertyEnumeration; }
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            // The list stays unset when the optional attribute is absent; otherwise items are read
            // with KommaParen until listEnd is set, and only items that were read are added.
            if( rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delim) ) {
                enumerationValues = new ListOf_IfcValue_1_n();
                var listEnd = false;
                while( listEnd==false ) {
                    if( ReadIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var current, ref listEnd) ) enumerationValues.Add (new IfcValue(current));
                }
                // The list as a whole ends with the outer delimiter, still Komma here because the
                // enumeration reference follows.
                rs.reader.ReadListEnd(delim);
            }
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, Step.RStepOccurrence.Optional   , delim, ref enumerationReference);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            if( ts.TransferProperty() == false ) return;
            if( ts.nestingProperty == 0 && ! ts.PropertyBegin(this.TypeString(), Name.Val) ) return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;

            // Each list item is sent under the same EnumerationValues name; a null list sends
            // nothing.
            if( enumerationValues != null ) foreach( var item in EnumerationValues) IfcBase.SelectTransferData(ts, item  , "EnumerationValues" );

            if ( ts.nestingProperty == 0 ) ts.PropertyEnd();
        }
        
    } // IfcPropertyEnumeratedValue
    
} // namespace
