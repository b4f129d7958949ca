/*
 * Adds no attributes of its own, so reading passes to the base with the nesting unchanged, and
 * debug output and transfer do work only when a subtype has raised the nesting.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcPropertySetDefinition : IfcPropertyDefinition
	{

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			if (ds.nesting == 0) { Console.WriteLine(" ... "); }
		}

		public override string TypeString()
		{
			return "IFCPROPERTYSETDEFINITION";
		}

		/*
		ENTITY IfcPropertySetDefinition 
		SUBTYPE OF(IfcPropertyDefinition);
		END_ENTITY;
		*/


		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) { return; }
			base.TransferData(ts);
		}
	
	}

}
