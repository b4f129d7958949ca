/*
 * Holds a sequence relation between two processes, read from a STEP entity: the relating and
 * related process ids, an optional lag-time id, a sequence kind and a free label. ReadStep lets
 * the base classes consume their attributes first and then reads these five in order. DoDebug
 * prints them in the same order, and the Get methods turn the stored ids into entities through
 * ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRelSequence : IfcRelConnects
	{
		/// <summary>
		/// Kept as ids rather than entities; GetRelatingProcess and its siblings resolve them on
		/// demand.
		/// </summary>
		IfcId relatingProcess;
		IfcId relatedProcess;
		IfcId timeLag;
		IfcSequenceEnum sequenceType;
		IfcLabel userDefinedSequenceType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			DebugIfcId(relatingProcess, ref ds.firstAttrib);
			DebugIfcId(relatedProcess, ref ds.firstAttrib);
			DebugIfcId(timeLag, ref ds.firstAttrib);
			DebugEnum(sequenceType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(userDefinedSequenceType, ref ds.firstAttrib);

			// nesting is zero only in the most-derived DoDebug, so one closing parenthesis and
			// line break end the printed entity.
			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRELSEQUENCE";
		}
		public IfcId RelatingProcess { get { return relatingProcess; } }
		public IfcProcess GetRelatingProcess()
		{
			// A null id and an entity that is not an IfcProcess both give null, the latter through
			// the as cast.
			if (relatingProcess != null)
				return ifcDB.GetEntity(relatingProcess.DbId) as IfcProcess;
			return null;
		}
		public IfcId RelatedProcess { get { return relatedProcess; } }
		public IfcProcess GetRelatedProcess()
		{
			if (relatedProcess != null)
				return ifcDB.GetEntity(relatedProcess.DbId) as IfcProcess;
			return null;
		}
		public IfcId TimeLag { get { return timeLag; } }
		public IfcLagTime GetTimeLag()
		{
			if (timeLag != null)
				return ifcDB.GetEntity(timeLag.DbId) as IfcLagTime;
			return null;
		}
		public IfcSequenceEnum SequenceType { get { return sequenceType; } }
		public IfcLabel UserDefinedSequenceType { get { return userDefinedSequenceType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingProcess);
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedProcess);
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref timeLag);
			// Enum.TryParse sets sequenceType to the enum's default value when the text matches no
			// member name. An absent value skips the parse and leaves the field untouched.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out var val))
				Enum.TryParse(val, out sequenceType);

			// Only the most-derived reader closes the entity. At nesting 0 the last attribute is
			// read with KommaParen so the closing parenthesis is consumed; under a subclass, Komma
			// leaves room for its attributes.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out var value))
				userDefinedSequenceType = new IfcLabel(value);
		}
	}
}
