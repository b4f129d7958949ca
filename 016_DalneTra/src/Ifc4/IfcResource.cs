/*
 * Adds an optional identification and a long description to an object. Both are read and printed
 * after the base attributes, and TransferData passes them on by property name after the base data.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcResource : IfcObject
	{
		IfcIdentifier identification;
		IfcText longDescription;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			IfcType.DebugType(identification, ref ds.firstAttrib);
			IfcType.DebugType(longDescription, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(" ... ");    // Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRESOURCE";
		}
		public IfcIdentifier Identification { get { return identification; } }
		public IfcText LongDescription { get { return longDescription; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out var text))
				identification = new IfcIdentifier(text);

			// longDescription is the last own attribute, so its delimiter closes the entity only
			// at nesting 0.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out text))
				longDescription = new IfcText(text);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// At ts.nesting 0 the method returns before the base call, so neither inherited nor
			// own attributes are passed on.
			if (ts.nesting == 0)
				return;
			base.TransferData(ts);

			TypeTransferData(ts, identification, nameof(Identification));
			TypeTransferData(ts, longDescription, nameof(LongDescription));
		}
	}
}
