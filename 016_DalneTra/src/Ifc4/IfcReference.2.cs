/*
 * Holds a reference entity: two identifiers, an instance label, an optional list of integer
 * positions and an optional id of another reference. ReadStep reads these from a STEP record, and
 * DoDebug prints them in the same order. The inner reference is kept as an id and resolved only on
 * demand through GetInnerReference.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcReference : IfcEntity
	{
		IfcIdentifier typeIdentifier;
		IfcIdentifier attributeIdentifier;
		IfcLabel instanceName;
		ListOf_IfcInteger_1_n listPositions;
		IfcId innerReference;

		/// <summary>
		/// Nesting is raised around the base call so that only this outermost call writes the
		/// closing parenthesis and newline.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(typeIdentifier, ref ds.firstAttrib);
			IfcType.DebugType(attributeIdentifier, ref ds.firstAttrib);
			IfcType.DebugType(instanceName, ref ds.firstAttrib);

			bool first = true;
			if (DebugListOpen(ListPositions, ref ds.firstAttrib))
			{
				foreach (var e3 in ListPositions) IfcType.DebugType(e3, ref first);
				System.Console.Write(")");
			}

			DebugIfcId(innerReference, ref ds.firstAttrib);

			if (ds.nesting == 0) System.Console.WriteLine(")");
		}

		public override string TypeString() => "IFCREFERENCE";

		public IfcIdentifier TypeIdentifier => typeIdentifier;
		public IfcIdentifier AttributeIdentifier => attributeIdentifier;
		public IfcLabel InstanceName => instanceName;
		public ListOf_IfcInteger_1_n ListPositions => listPositions;
		public IfcId InnerReference => innerReference;
		/// <summary>
		/// Looks up the stored id in ifcDB. It returns null when no inner reference was read, and
		/// the as cast also yields null if the stored entity is not an IfcReference.
		/// </summary>
		public IfcReference GetInnerReference()
		{
			if (innerReference != null) return ifcDB.GetEntity(innerReference.DbId) as IfcReference;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			var sd = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s1))
				typeIdentifier = new IfcIdentifier(s1);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s2))
				attributeIdentifier = new IfcIdentifier(s2);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s3))
				instanceName = new IfcLabel(s3);

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, sd))
			{
				listPositions = new ListOf_IfcInteger_1_n();
				bool readout = false;
				while (!readout)
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var s4, ref readout))
						listPositions.Add(new IfcInteger(s4));
				rs.reader.ReadListEnd(sd);
			}

			// innerReference is the last attribute, so at nesting zero it is read with KommaParen;
			// if it is absent, it stays null.
			if (rs.reader.nesting == 0) sd = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, sd, ref innerReference);
		}
	}
}
