/*
 * Maps the IFCPROPERTYBOUNDEDVALUE property, holding upper and lower bound values, a unit and a
 * set point as select values on top of IfcSimpleProperty. ReadStep parses the four selects after
 * the base attributes, and DoDebug prints them. TransferData sends them inside a property block
 * that only the outermost call opens and closes, tracked by the transfer's nestingProperty counter
 * rather than its entity nesting.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyBoundedValue
    public class IfcPropertyBoundedValue : IfcSimpleProperty
    {
        private IfcValue            upperBoundValue;
        private IfcValue            lowerBoundValue;
        private IfcUnit             unit;
        private IfcValue            setPointValue;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(upperBoundValue, ref ds.firstAttrib);
            DebugSelect(lowerBoundValue, ref ds.firstAttrib);
            DebugSelect(unit, ref ds.firstAttrib);
            DebugSelect(setPointValue, ref ds.firstAttrib);

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYBOUNDEDVALUE";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public IfcValue             UpperBoundValue      { get { return this.upperBoundValue; }}
        public IfcValue             LowerBoundValue      { get { return this.lowerBoundValue; }}
        public IfcUnit              Unit                 { get { return this.unit; }}
        public IfcValue             SetPointValue        { get { return this.setPointValue; }}
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            // Each select is read as either an entity id or a named typed value; an absent
            // optional attribute leaves the field unset.
            if( ReadNextIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional   , delim, out var strval) ) upperBoundValue = new IfcValue (strval);
            if( ReadNextIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional   , delim, out     strval) ) lowerBoundValue = new IfcValue (strval);
            if( ReadNextIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional   , delim, out     strval) ) unit = new IfcUnit (strval);
            // The set point is the last attribute, so it alone gets KommaParen when this class is
            // the outermost reader.
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if( ReadNextIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional   , delim, out     strval) ) setPointValue = new IfcValue (strval);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            // The transfer object can decline properties altogether; then nothing, not even the
            // base attributes, is sent.
            if( ts.TransferProperty() == false ) return;
            // PropertyBegin receives the type string and the property's Name value; if it refuses,
            // the method returns and PropertyEnd is never reached.
            if( ts.nestingProperty == 0 && ! ts.PropertyBegin(this.TypeString(), Name.Val) ) return;
            // Raising nestingProperty keeps the base classes from opening or closing a second
            // property block.
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;

            IfcBase.SelectTransferData(ts, upperBoundValue, "UpperBoundValue"  );
            IfcBase.SelectTransferData(ts, lowerBoundValue, "LowerBoundValue"  );
            IfcBase.SelectTransferData(ts, unit                , "Unit"  );
            IfcBase.SelectTransferData(ts, setPointValue, "SetPointValue"  );

            if ( ts.nestingProperty == 0 ) ts.PropertyEnd();
        }
        
    } // IfcPropertyBoundedValue
    
} // namespace
