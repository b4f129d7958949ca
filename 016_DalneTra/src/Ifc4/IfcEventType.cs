/*
 * Event type entity holding two required enums and an optional label. ReadStep takes them in that
 * order after the type-process attributes, and DoDebug and TransferData append them in the same
 * order.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEventType : IfcTypeProcess
	{
		private IfcEventTypeEnum predefinedType;
		private IfcEventTriggerTypeEnum eventTriggerType;
		private IfcLabel userDefinedEventTriggerType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcEntity.DebugEnum(eventTriggerType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(userDefinedEventTriggerType, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCEVENTTYPE";
		}

		public IfcEventTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public IfcEventTriggerTypeEnum EventTriggerType
		{
			get { return eventTriggerType; }
		}

		public IfcLabel UserDefinedEventTriggerType
		{
			get { return userDefinedEventTriggerType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			string rsEnum;
			// Both enums are read as Required, and both always use Komma because the label still
			// follows them.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out rsEnum))
				Enum.TryParse<IfcEventTypeEnum>(rsEnum, out predefinedType);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out rsEnum))
				Enum.TryParse<IfcEventTriggerTypeEnum>(rsEnum, out eventTriggerType);
			// From here the delimiter is KommaParen only when this class is the outermost reader,
			// so only the label can close the entity.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			string rsString;
			// A false return leaves userDefinedEventTriggerType unchanged. On a new object it
			// stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out rsString))
				userDefinedEventTriggerType = new IfcLabel(rsString);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// The outermost call opens the entity, and base calls run at nesting 1 so they add
			// attributes without opening or closing one. A false EntityBegin stops everything.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;

			base.TransferData(ts);

			ts.nesting--;

			// Example: with IgnoreEnumsNotSet false, both enums are written even when they are
			// not_set. With it true, each is skipped only when it equals its own not_set.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEventTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (!ts.IgnoreEnumsNotSet() || eventTriggerType != IfcEventTriggerTypeEnum.not_set)
				ts.AddEnum("EventTriggerType", eventTriggerType.ToString("G"));
			// The label is handed to TypeTransferData under the name
			// "UserDefinedEventTriggerType", after both enums.
			TypeTransferData(ts, userDefinedEventTriggerType, "UserDefinedEventTriggerType");

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEventType

}	// namespace DalneTra.Ifc4
