/*
 * Adds one enum attribute, PredefinedType, to the base type and reads, prints and transfers it
 * after the inherited attributes. Each method raises the nesting counter around its base call. So
 * only the outermost call closes the record, or, in TransferData, begins the entity, transfers
 * attached data and ends it.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSensorType), "DalneTra.Ifc2x3.IfcSensorType")]
	public class IfcSensorType : IfcDistributionControlElementType 
	{
		private IfcSensorTypeEnum	predefinedType;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"),  ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSENSORTYPE"; }
		public IfcSensorTypeEnum PredefinedType { get { return predefinedType; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute PredefinedType
			string theString;
			// If the text does not parse, Enum.TryParse sets the field to the enum's default
			// value. If no enum is read, the field keeps its value.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,  out theString)) 	Enum.TryParse<IfcSensorTypeEnum>(theString, out predefinedType); 
		} //ReadStep()
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// With IgnoreEnumsNotSet on, a NOTDEFINED value is left out of the transfer.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcSensorTypeEnum.NOTDEFINED )
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		} //TransferData()
	} // IfcSensorType
} // Ifc2x3
