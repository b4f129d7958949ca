/*
 * Adds a required PredefinedType enum to a building element type and reads, prints and transfers
 * it after the inherited attributes. Each method raises nesting around its base call, so only the
 * outermost call closes the record or begins and ends the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSlabType), "DalneTra.Ifc2x3.IfcSlabType")]
	public class IfcSlabType : IfcBuildingElementType 
	{
		private IfcSlabTypeEnum	predefinedType;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"),  ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSLABTYPE"; }
		public IfcSlabTypeEnum PredefinedType { get { return predefinedType; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute PredefinedType
			string theString;
			// Read as required, unlike in IfcSlab. Text that does not parse leaves the enum at its
			// default value.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,  out theString)) 	Enum.TryParse<IfcSlabTypeEnum>(theString, out predefinedType); 
		} //ReadStep()
		public override void TransferData(IfcTransfer ts)
		{
			// At top level, a refused EntityBegin stops the transfer before any base attributes
			// are written.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return; 
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// With IgnoreEnumsNotSet on, NOTDEFINED is dropped from the transfer.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcSlabTypeEnum.NOTDEFINED )
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		} //TransferData()
	} // IfcSlabType
} // Ifc2x3
