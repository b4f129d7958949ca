/*
 * Clothoid spiral that adds a clothoid constant after the spiral attributes, in both debug output
 * and STEP reading.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcClothoid : IfcSpiral
	{
		/// <summary>
		/// Typed as a plain length measure rather than a positive length.
		/// </summary>
		private IfcLengthMeasure clothoidConstant; // : IfcLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(clothoidConstant, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCLOTHOID"; }

		public IfcLengthMeasure ClothoidConstant { get { return clothoidConstant; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The constant is read as required. At nesting zero it is the entity's last attribute
			// and is read with KommaParen.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string val))
			{
				clothoidConstant = new IfcLengthMeasure(val);
			}
		}
	} // class IfcClothoid
} // namespace DalneTra.Ifc4
