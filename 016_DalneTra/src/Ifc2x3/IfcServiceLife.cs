/*
 * Reads, prints and transfers two attributes after those of the base type: a service-life type
 * enum and a duration. The reader and the transfer both raise the nesting counter around the base
 * call, so inherited attributes come first. Only the outermost call closes the record, begins the
 * entity, and at the end transfers attached data and ends it.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcServiceLife), "DalneTra.Ifc2x3.IfcServiceLife")]
	public class IfcServiceLife : IfcControl 
	{
		private IfcServiceLifeTypeEnum	serviceLifeType;
		private IfcTimeMeasure	serviceLifeDuration;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(serviceLifeType.ToString("G"),  ref ds.firstAttrib);
			IfcType.DebugType(serviceLifeDuration, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSERVICELIFE"; }
		public IfcServiceLifeTypeEnum ServiceLifeType { get { return serviceLifeType; } }
		public IfcTimeMeasure ServiceLifeDuration { get { return serviceLifeDuration; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Attribute	ServiceLifeType
			string theString;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,  out theString)) 	Enum.TryParse<IfcServiceLifeTypeEnum>(theString, out serviceLifeType); 
			// ServiceLifeDuration is the last attribute, so only the outermost call reads it with
			// the closing parenthesis as delimiter.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute	ServiceLifeDuration
			if 	(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter,  out theString)) 
			{
				serviceLifeDuration = new IfcTimeMeasure(theString);
			} 
		} //ReadStep()
		public override void TransferData(IfcTransfer ts)
		{
			// At top level, nothing at all is transferred when EntityBegin refuses the entity.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return; 
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The value treated as unset here is not_set, not NOTDEFINED. With IgnoreEnumsNotSet
			// on, that value is skipped.
			if(!ts.IgnoreEnumsNotSet() || serviceLifeType != IfcServiceLifeTypeEnum.not_set )
				ts.AddEnum("ServiceLifeType", serviceLifeType.ToString("G"));
			IfcBase.TypeTransferData(ts, serviceLifeDuration, "ServiceLifeDuration"); 
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		} //TransferData()
	} // IfcServiceLife
} // Ifc2x3
