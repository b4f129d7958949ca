/*
 * Maps the IFCPROPERTYENUMERATION entity: a named, required list of values with an optional unit,
 * derived from IfcPropertyAbstraction. ReadStep parses name, list and unit in that order, and
 * DoDebug prints them. TransferData sends them inside a property block opened with the type string
 * and this entity's own name. IfcPropertyEnumeratedValue.GetEnumerationReference resolves ids to
 * objects of this type.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyEnumeration
    public class IfcPropertyEnumeration : IfcPropertyAbstraction
    {
        /// <summary>
        /// Read as a required attribute; TransferData passes its Val to PropertyBegin.
        /// </summary>
        private IfcLabel            name;
        private ListOf_IfcValue_1_n enumerationValues;
        private IfcUnit             unit;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugType (name, ref ds.firstAttrib );
            bool first = true;
            // The list's closing parenthesis is printed only when DebugListOpen reports that it
            // opened one.
            if( DebugListOpen (EnumerationValues, ref ds.firstAttrib) ) {
                foreach (var item in EnumerationValues) DebugSelect(item, ref first);
                Console.Write(")");
            }
            DebugSelect(unit, ref ds.firstAttrib);

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYENUMERATION";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public IfcLabel               Name                 { get { return this.name; }}
        public ListOf_IfcValue_1_n    EnumerationValues    { get { return this.enumerationValues; }}
        public IfcUnit                Unit                 { get { return this.unit; }}
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            if( rs.reader.ReadNextAttrib (Step.RStepOccurrence.Required   , delim, out var strval) ) name = new IfcLabel (strval);
            // The list is required, yet the values inside are read as optional, so only the items
            // that are present get added.
            if( rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim) ) {
                enumerationValues = new ListOf_IfcValue_1_n();
                var listEnd = false;
                while( listEnd==false ) {
                    if( ReadIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var current, ref listEnd) ) enumerationValues.Add (new IfcValue(current));
                }
                rs.reader.ReadListEnd(delim);
            }
            // The unit is last, so only it may take KommaParen, and only when this class is the
            // outermost reader.
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if( ReadNextIfcIdOrNamedType (rs, Step.RStepOccurrence.Optional   , delim, out var selval) ) unit = new IfcUnit (selval);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            if( ts.TransferProperty() == false ) return;
            if( ts.nestingProperty == 0 && ! ts.PropertyBegin(this.TypeString(), Name.Val) ) return;
            // Raising nestingProperty lets IfcPropertyAbstraction forward to its base instead of
            // returning, since it sends nothing at nestingProperty 0.
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;

            IfcBase.TypeTransferData(ts, name               , "Name"  );
            // Every value goes out under the same EnumerationValues name, one call per item, in
            // list order.
            if( enumerationValues != null ) foreach( var item in EnumerationValues) IfcBase.SelectTransferData(ts, item  , "EnumerationValues" );
            IfcBase.SelectTransferData(ts, unit                , "Unit"  );

            if ( ts.nestingProperty == 0 ) ts.PropertyEnd();
        }
        
    } // IfcPropertyEnumeration
    
} // namespace
