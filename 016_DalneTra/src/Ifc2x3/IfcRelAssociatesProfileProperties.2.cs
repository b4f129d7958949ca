/*
 * Debug printing for profile property associations. The properties id and section-location id,
 * then the orientation select, follow the inherited attributes, and the outermost call closes the
 * line.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesProfileProperties : IfcRelAssociates
	{
		override public void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(RelatingProfileProperties, ref ds.firstAttrib);
			DebugIfcId(ProfileSectionLocation, ref ds.firstAttrib);
			DebugSelect(ProfileOrientation, ref ds.firstAttrib);

			if(ds.nesting == 0) Console.WriteLine(")");
		}

		override public string TypeString()
		{
			return "IFCRELASSOCIATESPROFILEPROPERTIES";
		}
	}
}
