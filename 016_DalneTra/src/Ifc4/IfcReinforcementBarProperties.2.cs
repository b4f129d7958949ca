/*
 * Stores reinforcement bar property values and moves them through three paths: ReadStep parses
 * them after the base attributes, DoDebug prints them, and TransferData passes each one to an
 * IfcTransfer under its attribute name. All three paths use the same attribute order.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcReinforcementBarProperties : IfcPreDefinedProperties
	{
		IfcAreaMeasure totalCrossSectionArea;
		IfcLabel steelGrade;
		IfcReinforcingBarSurfaceEnum barSurface;
		IfcLengthMeasure effectiveDepth;
		IfcPositiveLengthMeasure nominalBarDiameter;
		IfcCountMeasure barCount;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(totalCrossSectionArea, ref ds.firstAttrib);
			IfcType.DebugType(steelGrade, ref ds.firstAttrib);
			DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(effectiveDepth, ref ds.firstAttrib);
			IfcType.DebugType(nominalBarDiameter, ref ds.firstAttrib);
			IfcType.DebugType(barCount, ref ds.firstAttrib);

			if (ds.nesting == 0) System.Console.WriteLine(")");
		}

		public override string TypeString() => "IFCREINFORCEMENTBARPROPERTIES";

		public IfcAreaMeasure TotalCrossSectionArea => totalCrossSectionArea;
		public IfcLabel SteelGrade => steelGrade;
		public IfcReinforcingBarSurfaceEnum BarSurface => barSurface;
		public IfcLengthMeasure EffectiveDepth => effectiveDepth;
		public IfcPositiveLengthMeasure NominalBarDiameter => nominalBarDiameter;
		public IfcCountMeasure BarCount => barCount;

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var sd = RStepDelimiter.Komma;
			// The first two values are read as required; the bar surface enum keeps 0 if its token
			// is absent or does not parse.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sd, out var s1))
				totalCrossSectionArea = new IfcAreaMeasure(s1);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sd, out var s2))
				steelGrade = new IfcLabel(s2);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, sd, out var s3))
				if (Enum.TryParse(s3, out IfcReinforcingBarSurfaceEnum e))
					barSurface = e;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s4))
				effectiveDepth = new IfcLengthMeasure(s4);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s5))
				nominalBarDiameter = new IfcPositiveLengthMeasure(s5);

			// barCount is the last attribute, so KommaParen is used only when no subclass has
			// raised nesting.
			if (rs.reader.nesting == 0) sd = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s6))
				barCount = new IfcCountMeasure(s6);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Nothing is sent when the transfer does not accept properties; at the top level,
			// PropertyBegin, given no name, can also cancel the transfer.
			if (!ts.TransferProperty()) return;
			if (ts.nesting == 0 && !ts.PropertyBegin(TypeString(), null)) return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			TypeTransferData(ts, totalCrossSectionArea, "TotalCrossSectionArea");
			TypeTransferData(ts, steelGrade, "SteelGrade");
			// An enum equal to 0 counts as not set, and it is skipped only when the transfer asks
			// to ignore unset enums.
			if (!ts.IgnoreEnumsNotSet() || barSurface != 0) ts.AddEnum("BarSurface", barSurface.ToString("G"));
			TypeTransferData(ts, effectiveDepth, "EffectiveDepth");
			TypeTransferData(ts, nominalBarDiameter, "NominalBarDiameter");
			TypeTransferData(ts, barCount, "BarCount");

			// Only the outermost call closes the property, so base classes transferring at nesting
			// one leave it open.
			if (ts.nesting == 0) ts.PropertyEnd();
		}
	}
}
