/*
 * Maps the IFCPROPERTYDEFINITION supertype, which adds no attributes to IfcRoot and only forwards
 * reading and transfer to the base class.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertyDefinition Supertype of ONEOF(IfcPropertySetDefinition;IfcPropertyTemplateDefinition)
    public class IfcPropertyDefinition : IfcRoot
    {
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // As a supertype with nothing of its own, it prints " ... " rather than a closing
            // parenthesis when it is the outermost.
            if( ds.nesting == 0 ) Console.WriteLine(" ... ");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYDEFINITION";
        }
        // --------------------------------------------
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        { 
            // At nesting 0 no subclass called in, so a bare instance transfers nothing.
            if( ts.nesting == 0 ) return;
            base.TransferData(ts);
        }
        
    } // IfcPropertyDefinition
    
} // namespace
