/*
 * Debug printing for document associations. The document reference prints through DebugSelect
 * after the inherited attributes, and only the outermost call closes the line.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesDocument : IfcRelAssociates
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugSelect(RelatingDocument, ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSOCIATESDOCUMENT";
		}
	}
}
