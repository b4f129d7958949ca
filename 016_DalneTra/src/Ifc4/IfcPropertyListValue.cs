/*
 * Maps the IFCPROPERTYLISTVALUE property, an ordered list of selected values with an optional
 * unit, built on IfcSimpleProperty. ReadStep reads the list and then the unit, and DoDebug prints
 * both. TransferData sends them inside a property block that only the outermost call opens and
 * closes.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyListValue
    public class IfcPropertyListValue : IfcSimpleProperty
    {
        private ListOf_IfcValue_1_n listValues;
        private IfcUnit             unit;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            // List items use their own first flag, separate from ds.firstAttrib, which governs
            // separators between attributes.
            if( DebugListOpen (ListValues, ref ds.firstAttrib) ) {
                foreach (var item in ListValues) DebugSelect(item, ref first);
                Console.Write(")");
            }
            DebugSelect(unit, ref ds.firstAttrib);

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYLISTVALUE";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public ListOf_IfcValue_1_n  ListValues           { get { return this.listValues; }}
        public IfcUnit              Unit                 { get { return this.unit; }}
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            // An absent list leaves listValues unset; otherwise each item is read with KommaParen
            // until listEnd turns true, and is added only when a value was read.
            if( rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delim) ) {
                listValues = new ListOf_IfcValue_1_n();
                var listEnd = false;
                while( listEnd==false ) {
                    if( ReadIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var current, ref listEnd) ) listValues.Add (new IfcValue(current));
                }
                // ReadListEnd uses the outer delimiter, still Komma here because the unit follows.
                rs.reader.ReadListEnd(delim);
            }
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if( ReadNextIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional   , delim, out var strval) ) unit = new IfcUnit (strval);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            if( ts.TransferProperty() == false ) return;
            // The property block is opened with the type string and the inherited Name value; a
            // refusal skips both the base attributes and these.
            if( ts.nestingProperty == 0 && ! ts.PropertyBegin(this.TypeString(), Name.Val) ) return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;

            // The null check keeps an absent list from being enumerated; each item is sent under
            // the name ListValues.
            if( listValues != null ) foreach( var item in ListValues) IfcBase.SelectTransferData(ts, item  , "ListValues" );
            IfcBase.SelectTransferData(ts, unit                , "Unit"  );

            if ( ts.nestingProperty == 0 ) ts.PropertyEnd();
        }
        
    } // IfcPropertyListValue
    
} // namespace
