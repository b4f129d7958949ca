/*
 * A property set definition with a type enum and three measure values: upper, most used and lower.
 * Each value is wrapped as IfcMeasureValue from either an entity id or a named type. ReadStep and
 * DoDebug handle base attributes first under a raised nesting counter. TransferData runs only when
 * the transfer accepts property definitions. It opens a property definition named from the
 * inherited Name and closes it with PropertyDefinitionEnd, without transferring attached data.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcServiceLifeFactor), "DalneTra.Ifc2x3.IfcServiceLifeFactor")]
	public class IfcServiceLifeFactor : IfcPropertySetDefinition 
	{
		private IfcServiceLifeFactorTypeEnum	predefinedType;
		private IfcMeasureValue	upperValue;
		private IfcMeasureValue	mostUsedValue;
		private IfcMeasureValue	lowerValue;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"),  ref ds.firstAttrib);
			this.DebugSelect(this.upperValue,  ref ds.firstAttrib); 
			this.DebugSelect(this.mostUsedValue,  ref ds.firstAttrib); 
			this.DebugSelect(this.lowerValue,  ref ds.firstAttrib); 
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSERVICELIFEFACTOR"; }
		public IfcServiceLifeFactorTypeEnum PredefinedType { get { return predefinedType; } }
		public IfcMeasureValue UpperValue { get { return upperValue; } }
		public IfcMeasureValue MostUsedValue { get { return mostUsedValue; } }
		public IfcMeasureValue LowerValue { get { return lowerValue; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs); 
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Attribute	PredefinedType
			string theString;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,  out theString)) 	Enum.TryParse<IfcServiceLifeFactorTypeEnum>(theString, out predefinedType); 
			// Attribute	UpperValue
			IfcBase ifcBase;
			// ifcBase is reused for all three values. A value the reader does not return leaves
			// its field unset, and only MostUsedValue is read as required.
			if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter,  out ifcBase))
				upperValue = new IfcMeasureValue(ifcBase);
			// Attribute	MostUsedValue
			if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter,  out ifcBase))
				mostUsedValue = new IfcMeasureValue(ifcBase);
			// LowerValue closes the record, so the delimiter switches for the outermost call only.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute LowerValue
			if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter,  out ifcBase))
				lowerValue = new IfcMeasureValue(ifcBase);
		} //ReadStep()
		public override void TransferData(IfcTransfer ts)
		{
			// This check runs at every nesting level, so the whole definition, base attributes
			// included, is skipped when property definitions are not wanted.
			if (!ts.TransferPropertyDefinition()) return;
			if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), this.Name.Val)) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// With IgnoreEnumsNotSet on, a NOTDEFINED type is not written.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcServiceLifeFactorTypeEnum.NOTDEFINED )
				ts.AddEnum("PredefinedType", predefinedType.ToString("G")); 
			IfcBase.SelectTransferData(ts, this.upperValue, "UpperValue");     
			IfcBase.SelectTransferData(ts, this.mostUsedValue, "MostUsedValue");     
			IfcBase.SelectTransferData(ts, this.lowerValue, "LowerValue");     
			if (ts.nesting == 0)
			{
				ts.PropertyDefinitionEnd();
			}
		} //TransferData()
	} // IfcServiceLifeFactor
} // Ifc2x3
