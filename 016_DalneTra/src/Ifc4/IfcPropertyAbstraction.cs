/*
 * Maps the attribute-less IFCPROPERTYABSTRACTION entity: ReadStep consumes nothing, DoDebug prints
 * " ... " at top level instead of a closing parenthesis, and TransferData passes data on only when
 * reached through a subclass call.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyAbstraction Ignored
    public class IfcPropertyAbstraction : IfcEntity
    {
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if( ds.nesting == 0 ) Console.WriteLine(" ... ");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYABSTRACTION";
        }
        // --------------------------------------------
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs) { }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        { 
            // With nestingProperty 0 this class is being transferred on its own rather than
            // through a subclass, so nothing is sent.
            if( ts.nestingProperty == 0 ) return;
            base.TransferData(ts);
        }
        
    } // IfcPropertyAbstraction
    
} // namespace
