/*
 * Reads and prints an identifier, a group, a consumption kind and an optional base quantity id
 * after the resource attributes. Its TransferData returns at once at nesting zero, so it only
 * contributes when a subclass calls it at raised nesting; the subclass opens and closes the
 * entity. The base quantity is kept as an id and resolved by GetBaseQuantity.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcConstructionResource : IfcResource
	{
		private IfcIdentifier resourceIdentifier;
		private IfcLabel resourceGroup;
		private IfcResourceConsumptionEnum resourceConsumption;
		private IfcId baseQuantity;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(resourceIdentifier, ref ds.firstAttrib);
			IfcType.DebugType(resourceGroup, ref ds.firstAttrib);
			DebugEnum(resourceConsumption.ToString("G"), ref ds.firstAttrib);
			DebugIfcId(baseQuantity, ref ds.firstAttrib);

			// Prints an ellipsis rather than a closing paren when no subclass is printing around
			// this call.
			if (ds.nesting == 0)
			{
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString()
		{
			return "IFCCONSTRUCTIONRESOURCE";
		}

		public IfcIdentifier ResourceIdentifier
		{
			get { return resourceIdentifier; }
		}

		public IfcLabel ResourceGroup
		{
			get { return resourceGroup; }
		}

		public IfcResourceConsumptionEnum ResourceConsumption
		{
			get { return resourceConsumption; }
		}

		public IfcId BaseQuantity
		{
			get { return baseQuantity; }
		}

		public IfcMeasureWithUnit GetBaseQuantity()
		{
			// Returns null when the id is unset or when the entity found is not a measure with
			// unit.
			if (baseQuantity != null)
				return ifcDB.GetEntity(baseQuantity.DbId) as IfcMeasureWithUnit;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
			{
				resourceIdentifier = new IfcIdentifier(attrib);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
			{
				resourceGroup = new IfcLabel(attrib);
			}
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib))
			{
				// Unmatched text leaves the consumption at the enum's default, since TryParse
				// assigns the default on failure.
				Enum.TryParse(attrib, out resourceConsumption);
			}
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			// The base quantity is the last attribute here, so it takes the closing delimiter only
			// when no subclass reads on after it.
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref baseQuantity);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// At nesting zero this does nothing; subclasses call it after raising the nesting.
			if (ts.nesting == 0) return;
			base.TransferData(ts);

			TypeTransferData(ts, resourceIdentifier, "ResourceIdentifier");
			TypeTransferData(ts, resourceGroup, "ResourceGroup");
			// The enum is written unless the transfer ignores unset enums and the value equals the
			// enum's default.
			if (!(ts.IgnoreEnumsNotSet() && default(IfcResourceConsumptionEnum) == resourceConsumption))
				ts.AddEnum("ResourceConsumption", resourceConsumption.ToString("G"));
		}
	}
}
