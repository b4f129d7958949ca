using DalneTra.Core;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from ISO/CD 10303-46:1991: pre-defined text font.
    /// </summary>
	public class IfcDraughtingPreDefinedTextFont : IfcPreDefinedTextFont
	{
		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// This entity adds no attributes; the line is closed only at the outermost level.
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
			return "IFCDRAUGHTINGPREDEFINEDTEXTFONT";
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			// Every attribute is inherited, so reading is left entirely to the base.
			base.ReadStep(rs);
		}
	};
}
