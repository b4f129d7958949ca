/*
 * Holds an optional definition type and a required list of section reinforcement references.
 * TransferData resolves each referenced entity through ifcDB and lets it transfer itself inside
 * this property definition.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcReinforcementDefinitionProperties : IfcPreDefinedPropertySet
	{
		IfcLabel definitionType;
		ListOf_IfcSectionReinforcementProperties_1_n reinforcementSectionDefinitions;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(definitionType, ref ds.firstAttrib);

			bool first = true;
			if (DebugListOpen(ReinforcementSectionDefinitions, ref ds.firstAttrib))
			{
				foreach (var e3 in ReinforcementSectionDefinitions) DebugIfcId(e3, ref first);
				System.Console.Write(")");
			}

			if (ds.nesting == 0) System.Console.WriteLine(")");
		}

		public override string TypeString() => "IFCREINFORCEMENTDEFINITIONPROPERTIES";

		public IfcLabel DefinitionType => definitionType;
		public ListOf_IfcSectionReinforcementProperties_1_n ReinforcementSectionDefinitions => reinforcementSectionDefinitions;

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var sd = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s3))
				definitionType = new IfcLabel(s3);

			if (rs.reader.nesting == 0) sd = RStepDelimiter.KommaParen;
			// The list is required; its elements are read as ids until readout is set, and a
			// missing list leaves the field null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, sd))
			{
				reinforcementSectionDefinitions = new ListOf_IfcSectionReinforcementProperties_1_n();
				bool readout = false;
				while (!readout)
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref readout))
						reinforcementSectionDefinitions.Add(id);
				rs.reader.ReadListEnd(sd);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (!ts.TransferPropertyDefinition()) return;
			// At the top level, the definition is opened with this type string and the set's Name
			// value, and the transfer can refuse it.
			if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			TypeTransferData(ts, definitionType, "DefinitionType");

			if (reinforcementSectionDefinitions != null)
			{
				// nestingProperty is set to 0 while child entities transfer and reset to -1
				// afterwards; ids whose entity is not found are skipped.
				ts.nestingProperty = 0;
				foreach (var e1 in ReinforcementSectionDefinitions)
				{
					IfcEntity e2 = ifcDB.GetEntity(e1.DbId);
					if (e2 != null) e2.TransferData(ts);
				}
				ts.nestingProperty = -1;
			}

			if (ts.nesting == 0) ts.PropertyDefinitionEnd();
		}
	}
}
