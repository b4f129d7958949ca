/*
 * Reads and prints a rigid coordinate operation: after the base coordinate-operation attributes
 * come two required coordinates and an optional height. Each coordinate may be either an entity
 * reference or a typed value. It is therefore read as a generic selection and wrapped in
 * IfcMeasureValue.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcRigidOperation : IfcCoordinateOperation
	{
		private IfcMeasureValue firstCoordinate;
		private IfcMeasureValue secondCoordinate;
		private IfcLengthMeasure height;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			// The coordinates go through DebugSelect because they are select values, not simple
			// types.
			DebugSelect(firstCoordinate, ref ds.firstAttrib);
			DebugSelect(secondCoordinate, ref ds.firstAttrib);
			IfcType.DebugType(height, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

        public override string TypeString()
		{
			return "IFCRIGIDOPERATION";
		}
		public IfcMeasureValue FirstCoordinate { get { return firstCoordinate; } }
		public IfcMeasureValue SecondCoordinate { get { return secondCoordinate; } }
		public IfcLengthMeasure Height { get { return height; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// If the reader reports nothing for a coordinate, the field stays null even though
			// Required was requested. The selection variable is reused for the second read.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out IfcBase selection))
				firstCoordinate = new IfcMeasureValue(selection);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out selection))
				secondCoordinate = new IfcMeasureValue(selection);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string value))
				height = new IfcLengthMeasure(value);
		}
	}
}
