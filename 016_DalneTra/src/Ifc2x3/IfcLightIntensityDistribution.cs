/*
 * Describes a light intensity distribution as an enumerated curve kind plus a list of ids that
 * point to IfcLightDistributionData records. ReadStep parses the enum and then the id list.
 * DoDebug prints both, and the ids are kept as ids rather than resolved to entities.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightIntensityDistribution : IfcEntity
	{
		private DalneTra.Ifc2x3.Enums.IfcLightDistributionCurveEnum lightDistributionCurve;
		private ListOf_IfcLightDistributionData_1_n distributionData;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugEnum( lightDistributionCurve.ToString("G"), ref ds.firstAttrib);
			bool first = true;
			if ( DalneTra.Core.IfcEntity.DebugListOpen( DistributionData, ref ds.firstAttrib))
			{
				foreach( IfcId ifcid in DistributionData)
				{
					DebugIfcId( ifcid, ref first);
				}
				Console.Write( ")");
			}
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTINTENSITYDISTRIBUTION";
		}

		public DalneTra.Ifc2x3.Enums.IfcLightDistributionCurveEnum LightDistributionCurve
		{
			get { return lightDistributionCurve; }
		}

		// IfcLightDistributionData
		public ListOf_IfcLightDistributionData_1_n DistributionData
		{
			get { return distributionData; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Required, delimiter, out string attrib))
			{
				// A failed parse does not raise an error; TryParse sets the enum's default value
				// instead.
				Enum.TryParse(attrib, out lightDistributionCurve);
			}
			// The list is the last attribute, so at nesting zero its delimiter also takes the
			// record's closing parenthesis.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, delimiter))
			{
				distributionData = new ListOf_IfcLightDistributionData_1_n();
				bool listEnd = false;
				while ( !listEnd)
				{
					// Each element is a reference id. Entries that do not read are skipped, and
					// the loop ends only when listEnd is set.
					if (ReadIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out IfcId ifc, ref listEnd))
					{
						distributionData.Add( ifc);
					}
				}
				rs.reader.ReadListEnd( delimiter);
			}
		}
	}
}
