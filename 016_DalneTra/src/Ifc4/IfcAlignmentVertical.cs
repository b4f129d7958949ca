/*
 * Vertical alignment entity with no attributes of its own; it only names its type and passes
 * reading, debug output and transfer through to the linear element base.
 */
namespace DalneTra.Ifc4;

using System;

public class IfcAlignmentVertical: IfcLinearElement
{
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCALIGNMENTVERTICAL";
    }
    
    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }

	//**************************************************************************
	// TransferData
	//**************************************************************************

	public override void TransferData(IfcTransfer ts)
	{
		//** Begin Entity ************************************
		if (ts.nesting == 0)
			if (!ts.EntityBegin(TypeString()))
				return;

		// Only the outermost call opens and closes the transferred entity. The raised counter
		// keeps the base from doing so, and attached data is transferred just before the entity
		// ends.
		ts.nesting++; {
	
			base.TransferData(ts);
		
		} ts.nesting--;

		//** End Entity ***************************************
		if (ts.nesting == 0)
		{
            TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
