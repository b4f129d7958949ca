/*
 * Process entity describing an event. After the process attributes it reads a predefined type, a
 * trigger type, an optional label and a reference to an event-time entity, in that order. DoDebug
 * prints all four. TransferData writes the two enums and the label, with each enum subject to the
 * unset-enum rule. GetEventOccurenceTime resolves the reference through the shared entity database
 * on demand.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEvent : IfcProcess
	{
		private IfcEventTypeEnum predefinedType;
		private IfcEventTriggerTypeEnum eventTriggerType;
		private IfcLabel userDefinedEventTriggerType;
		/// <summary>
		/// Stays null unless ReadNextIfcId assigns it. GetEventOccurenceTime turns it into an
		/// IfcEventTime.
		/// </summary>
		private IfcId eventOccurenceTime;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcEntity.DebugEnum(eventTriggerType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(userDefinedEventTriggerType, ref ds.firstAttrib);
			DebugIfcId(eventOccurenceTime, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCEVENT";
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

		public IfcId EventOccurenceTime
		{
			get { return eventOccurenceTime; }
		}
		public IfcEventTime GetEventOccurenceTime()
		{
			// The `as` cast returns null when the looked-up object is not an IfcEventTime. So a
			// null result can mean either an unset reference or an entity of another type.
			if (eventOccurenceTime != null)
				return ifcDB.GetEntity(eventOccurenceTime.DbId) as IfcEventTime;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			string a;
			// The two enums and the label always use Komma, because the reference is read after
			// them. Only that last attribute can close the entity, and only when this class is
			// outermost.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out a))
				Enum.TryParse<IfcEventTypeEnum>(a, out predefinedType);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out a))
				Enum.TryParse<IfcEventTriggerTypeEnum>(a, out eventTriggerType);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out a))
				userDefinedEventTriggerType = new IfcLabel(a);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// The reference is optional. The delimiter chosen here is KommaParen when this class
			// is the outermost reader, and Komma when a subclass continues reading.
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref eventOccurenceTime);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// The two enums are tested independently. Example: with ignoring on, predefinedType
			// set and eventTriggerType not_set, only PredefinedType is written.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEventTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (!ts.IgnoreEnumsNotSet() || eventTriggerType != IfcEventTriggerTypeEnum.not_set)
				ts.AddEnum("EventTriggerType", eventTriggerType.ToString("G"));
			TypeTransferData(ts, userDefinedEventTriggerType, "UserDefinedEventTriggerType");

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEvent

}	// namespace DalneTra.Ifc4
