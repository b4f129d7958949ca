/*
 * Adds an optional PredefinedType enum to a building element and reads, prints and transfers it
 * after the inherited attributes. The nesting counter decides which call closes the record, and
 * which call begins and ends the entity in the transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSlab), "DalneTra.Ifc2x3.IfcSlab")]
	public class IfcSlab : IfcBuildingElement 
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
		public override string TypeString() { return "IFCSLAB"; }
		public IfcSlabTypeEnum PredefinedType { get { return predefinedType; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The enum is the only attribute of this type and so the last one, which is why the
			// switch is made before it, for the outermost call only.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute PredefinedType
			string theString;
			// If no value is read, the field keeps its default. Unparsable text also yields the
			// default via Enum.TryParse.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter,  out theString)) 	Enum.TryParse<IfcSlabTypeEnum>(theString, out predefinedType); 
		} //ReadStep()
		public override void TransferData(IfcTransfer ts)
		{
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
	} // IfcSlab
} // Ifc2x3
