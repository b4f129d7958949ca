/*
 * Horizontal alignment entity with no attributes of its own: reading, debugging and transfer all
 * defer to the linear element base, and the nesting counter decides which level opens and closes
 * the record.
 */
namespace DalneTra.Ifc4;

using System;

public class IfcAlignmentHorizontal: IfcLinearElement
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
        return "IFCALIGNMENTHORIZONTAL";
    }
    
    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
        // Nesting is not changed here, so the base sees this class's level and closes the STEP
        // record itself.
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

		// Raising the counter around the base call stops the base from beginning or ending its own
		// entity, so only this outermost call emits EntityBegin and, after the attached data,
		// EntityEnd.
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
