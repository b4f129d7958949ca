/*
 * Debug printing for element connections. ConnectionGeometry, RelatingElement and RelatedElement
 * print in record order after the inherited attributes, and only the outermost call closes the
 * line.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelConnectsElements : IfcRelConnects
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(ConnectionGeometry, ref ds.firstAttrib);
			DebugIfcId(RelatingElement, ref ds.firstAttrib);
			DebugIfcId(RelatedElement, ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELCONNECTSELEMENTS";
		}
	}
}
