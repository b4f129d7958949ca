/*
 * Debug printing for connection relationships, which add no attributes of their own. At nesting
 * zero the line ends with " ... ".
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelConnects : IfcRelationship
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if(ds.nesting == 0) Console.WriteLine(" ... ");
		}

		override public string TypeString()
		{
			return "IFCRELCONNECTS";
		}

	}
}
