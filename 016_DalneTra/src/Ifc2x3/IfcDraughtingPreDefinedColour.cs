using DalneTra.Core;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: 
    /// A IfcDraughtingPreDefinedColour is a pre-defined colour for general draughting usage. 
    /// </summary>
	public class IfcDraughtingPreDefinedColour : IfcPreDefinedColour
	{
		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// This entity adds no attributes; the wrapping only makes sure that the line is closed
			// once at the outermost level.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCDRAUGHTINGPREDEFINEDCOLOUR";
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			// All attributes belong to the base class; no nesting change is needed because nothing
			// follows them here.
			base.ReadStep(rs);
		}
	};
}
