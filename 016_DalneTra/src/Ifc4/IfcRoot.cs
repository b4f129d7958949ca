/*
 * Holds the identity attributes at the root of the entity chain: a required global id, an optional
 * owner-history reference, a name and a description. ReadStep calls no base reader, so these are
 * the first four attributes it consumes. TransferData contributes only when nesting is already
 * raised. It then adds the id, name and description, but not the owner history.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcRoot : IfcEntity
	{
		private IfcGloballyUniqueId globalId;
		private IfcId ownerHistory;
		private IfcLabel name;
		private IfcText description;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
            IfcType.DebugType(globalId, ref ds.firstAttrib);
			DebugIfcId(ownerHistory, ref ds.firstAttrib);
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");

        }

        public override string TypeString()
		{
			return "IFCROOT";
		}
		public IfcGloballyUniqueId GlobalId { get { return globalId; } }
		public IfcId OwnerHistory { get { return ownerHistory; } }
		public IfcOwnerHistory GetOwnerHistory()
		{
			// The owner history is stored as an id and resolved on demand. The as cast gives null
			// if the entity found is not an IfcOwnerHistory.
			if (ownerHistory != null)
				return ifcDB.GetEntity(ownerHistory.DbId) as IfcOwnerHistory;
			return null;
		}
		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string value))
				globalId = new IfcGloballyUniqueId(value);
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref ownerHistory);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				name = new IfcLabel(value);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				description = new IfcText(value);
		}
		public override void TransferData(IfcTransfer ts)
		{
			// At nesting 0 nothing is transferred, so only a caller that has already raised
			// nesting gets these fields.
			if (ts.nesting == 0)
				return;
			base.TransferData(ts);
			TypeTransferData(ts, globalId, "GlobalId");
			TypeTransferData(ts, name, "Name");
			TypeTransferData(ts, description, "Description");
		}
	}
}
