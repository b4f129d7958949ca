/*
 * Extends a composite curve segment with one required parameter length, read and printed after the
 * inherited attributes.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcReparametrisedCompositeCurveSegment : IfcCompositeCurveSegment
	{
		IfcParameterValue paramLength;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			IfcType.DebugType(paramLength, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCREPARAMETRISEDCOMPOSITECURVESEGMENT";
		}
		public IfcParameterValue ParamLength { get { return paramLength; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// This is the only own attribute: at nesting 0 its delimiter closes the entity, and
			// otherwise a comma keeps it open for a subclass.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// If nothing is read, paramLength stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out var value))
				paramLength = new IfcParameterValue(value);
		}
	}
}
