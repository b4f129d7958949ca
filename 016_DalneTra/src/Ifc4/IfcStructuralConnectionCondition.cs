/*
 * Reads and prints one optional label attribute for a structural connection condition record; the
 * class has no TransferData override of its own.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;
using static DalneTra.Core.IfcType;

namespace DalneTra.Ifc4
{
public class IfcStructuralConnectionCondition : IfcEntity {

	IfcLabel name;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugType(name, ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALCONNECTIONCONDITION";
	}

	public IfcLabel Name
	{
		get {
			return this.name;
		}
	}

	/// <summary>
	/// The base ReadStep is not called, so name is the only attribute read. At nesting 0 it takes
	/// KommaParen as the record's last attribute.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs)
	{
		RStepDelimiter dl = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;

		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out var sbuf))
			name = new IfcLabel(sbuf);
		
	}
	
}
}
