/*
 * Stores one light distribution sample: a main plane angle, a list of secondary plane angles and a
 * list of luminous intensities. ReadStep parses the three attributes in order and wraps each raw
 * string in its measure type. DoDebug prints them in the same order, with each list inside its own
 * parentheses.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightDistributionData : IfcEntity
	{
		private IfcPlaneAngleMeasure mainPlaneAngle;
		private ListOf_IfcPlaneAngleMeasure_1_n secondaryPlaneAngle;
		private ListOf_IfcLuminousIntensityDistributionMeasure_1_n luminousIntensity;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DalneTra.Core.IfcType.DebugType ( mainPlaneAngle, ref ds.firstAttrib);
			bool first = true;
			if ( DalneTra.Core.IfcEntity.DebugListOpen( SecondaryPlaneAngle, ref ds.firstAttrib))
			{
				foreach( IfcPlaneAngleMeasure ifcm in SecondaryPlaneAngle)
				{
					DalneTra.Core.IfcType.DebugType ( ifcm, ref first);
				}
				Console.Write( ")");
			}
			// Reset so the first element of the second list is treated as first again, just as in
			// the first list.
			first = true;
			if ( DalneTra.Core.IfcEntity.DebugListOpen( LuminousIntensity, ref ds.firstAttrib))
			{
				foreach( IfcLuminousIntensityDistributionMeasure ifcm in LuminousIntensity)
				{
					DalneTra.Core.IfcType.DebugType ( ifcm, ref first);
				}
				Console.Write( ")");
			}
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTDISTRIBUTIONDATA";
		}

		// IfcPlaneAngleMeasure
		public IfcPlaneAngleMeasure MainPlaneAngle
		{
			get { return mainPlaneAngle; }
		}

		// IfcPlaneAngleMeasure
		public ListOf_IfcPlaneAngleMeasure_1_n SecondaryPlaneAngle
		{
			get { return secondaryPlaneAngle; }
		}

		// IfcLuminousIntensityDistributionMeasure
		public ListOf_IfcLuminousIntensityDistributionMeasure_1_n LuminousIntensity
		{
			get { return luminousIntensity; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// The first list is read with plain Komma before the nesting check, because
			// luminousIntensity still follows it in the same record.
			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			string attrib;
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				mainPlaneAngle = new IfcPlaneAngleMeasure(attrib);
			}
			// Both lists are required, but if ReadListBegin reports failure the list field is not
			// created.
			if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, delimiter))
			{
				secondaryPlaneAngle = new ListOf_IfcPlaneAngleMeasure_1_n();
				bool listEnd = false;
				while ( !listEnd)
				{
					// Each entry is optional on its own, so one that does not read is skipped. The
					// loop ends only when the reader sets listEnd at the list's closing
					// parenthesis.
					if (rs.reader.ReadAttrib( DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out attrib, ref listEnd))
					{
						secondaryPlaneAngle.Add( new IfcPlaneAngleMeasure(attrib));
					}
				}
				rs.reader.ReadListEnd( delimiter);
			}
			// Only the last list may take the record's closing parenthesis, and only when no
			// derived class is still reading, which is when nesting is zero.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, delimiter))
			{
				luminousIntensity = new ListOf_IfcLuminousIntensityDistributionMeasure_1_n();
				bool listEnd = false;
				while ( !listEnd)
				{
					if (rs.reader.ReadAttrib( DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out attrib, ref listEnd))
					{
						luminousIntensity.Add( new IfcLuminousIntensityDistributionMeasure(attrib));
					}
				}
				rs.reader.ReadListEnd( delimiter);
			}
		}
	}
}
