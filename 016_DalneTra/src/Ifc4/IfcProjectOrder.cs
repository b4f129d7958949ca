/*
 * Maps the IFCPROJECTORDER entity, adding a predefined type, a status and a long description to
 * what IfcControl holds. ReadStep, DoDebug and TransferData each run the base class first inside a
 * raised nesting counter, then handle these three attributes. As a result only the outermost call
 * prints the closing parenthesis or ends the transferred entity.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcProjectOrder
    public class IfcProjectOrder : IfcControl
    {
        private Enums.IfcProjectOrderTypeEnum predefinedType;
        private IfcLabel            status;
        private IfcText             longDescription;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum (predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugType (status, ref ds.firstAttrib );
            DebugType (longDescription, ref ds.firstAttrib );

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROJECTORDER";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public Enums.IfcProjectOrderTypeEnum        PredefinedType       { get { return this.predefinedType; }}
        public IfcLabel               Status               { get { return this.status; }}
        public IfcText                LongDescription      { get { return this.longDescription; }}
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            // If the text does not parse, TryParse leaves predefinedType at the enum's zero value;
            // if the attribute is absent, the field is left unchanged.
            if( rs.reader.ReadNextEnum (Step.RStepOccurrence.Optional   , delim, out var strenum) ) System.Enum.TryParse<Enums.IfcProjectOrderTypeEnum>(strenum, out predefinedType);
            if( rs.reader.ReadNextAttrib (Step.RStepOccurrence.Optional   , delim, out var strval) ) status = new IfcLabel (strval);
            // Only the outermost class reads its last attribute with KommaParen; when a subclass
            // calls in, nesting is above zero and Komma stays because more attributes follow.
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if( rs.reader.ReadNextAttrib (Step.RStepOccurrence.Optional   , delim, out    strval) ) longDescription = new IfcText (strval);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            // When EntityBegin refuses this type at the outermost level, the method returns before
            // any attribute is added and EntityEnd is not called.
            if( ts.nesting == 0 && ! ts.EntityBegin(this.TypeString()) ) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            
            // Example: with IgnoreEnumsNotSet true and predefinedType 0 the enum is skipped; with
            // it false, the name of value 0 is still added.
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != 0 ) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            IfcBase.TypeTransferData(ts, status                , "Status");
            IfcBase.TypeTransferData(ts, longDescription       , "LongDescription");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        
    } // IfcProjectOrder
    
} // namespace
