/*
 * Adds bar diameter, area, length, type and surface to a reinforcing element. ReadStep reads them
 * after the base attributes, DoDebug prints them after the base output, and TransferData sends
 * them inside the entity opened at the top level, followed by attached data.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcReinforcingBar : IfcReinforcingElement
	{
		IfcPositiveLengthMeasure nominalDiameter;
		IfcAreaMeasure crossSectionArea;
		IfcPositiveLengthMeasure barLength;
		IfcReinforcingBarTypeEnum predefinedType;
		IfcReinforcingBarSurfaceEnum barSurface;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
			IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
			IfcType.DebugType(barLength, ref ds.firstAttrib);
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) System.Console.WriteLine(")");
		}

		public override string TypeString() => "IFCREINFORCINGBAR";

		public IfcPositiveLengthMeasure NominalDiameter => nominalDiameter;
		public IfcAreaMeasure CrossSectionArea => crossSectionArea;
		public IfcPositiveLengthMeasure BarLength => barLength;
		public IfcReinforcingBarTypeEnum PredefinedType => predefinedType;
		public IfcReinforcingBarSurfaceEnum BarSurface => barSurface;

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is raised so the base reader ends its last attribute with a plain comma.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var sd = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s10))
				nominalDiameter = new IfcPositiveLengthMeasure(s10);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s11))
				crossSectionArea = new IfcAreaMeasure(s11);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s12))
				barLength = new IfcPositiveLengthMeasure(s12);
			// An absent or unparsable enum leaves predefinedType at its default 0, which
			// TransferData treats as not set.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, sd, out var s13))
				if (Enum.TryParse(s13, out IfcReinforcingBarTypeEnum e1))
					predefinedType = e1;

			// barSurface is this record's last attribute when nesting is zero.
			if (rs.reader.nesting == 0) sd = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, sd, out var s14))
				if (Enum.TryParse(s14, out IfcReinforcingBarSurfaceEnum e2))
					barSurface = e2;
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity, and EntityBegin may return false to skip
			// it entirely.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			TypeTransferData(ts, nominalDiameter, "NominalDiameter");
			TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
			TypeTransferData(ts, barLength, "BarLength");
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (!ts.IgnoreEnumsNotSet() || barSurface != 0) ts.AddEnum("BarSurface", barSurface.ToString("G"));

			// Attached data is transferred before EntityEnd so it lands inside this entity; base
			// calls at nesting one do neither.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
