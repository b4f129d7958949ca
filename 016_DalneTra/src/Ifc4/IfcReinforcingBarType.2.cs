/*
 * Describes a reinforcing bar type: a required type enum, optional dimensions, a surface, a shape
 * code and a list of bending parameters that may be entity ids or named type values. ReadStep
 * reads them after the base type attributes, DoDebug prints them in the same order, and
 * TransferData sends them inside an entity opened at the top level.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcReinforcingBarType : IfcReinforcingElementType
	{
		IfcReinforcingBarTypeEnum predefinedType;
		IfcPositiveLengthMeasure nominalDiameter;
		IfcAreaMeasure crossSectionArea;
		IfcPositiveLengthMeasure barLength;
		IfcReinforcingBarSurfaceEnum barSurface;
		IfcLabel bendingShapeCode;
		ListOf_IfcBendingParameterSelect_1_n bendingParameters;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
			IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
			IfcType.DebugType(barLength, ref ds.firstAttrib);
			DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(bendingShapeCode, ref ds.firstAttrib);

			bool first = true;
			// Bending parameters are printed through DebugSelect, since each element can be an id
			// or a named type value.
			if (DebugListOpen(BendingParameters, ref ds.firstAttrib))
			{
				foreach (var e3 in BendingParameters) DebugSelect(e3, ref first);
				System.Console.Write(")");
			}

			if (ds.nesting == 0) System.Console.WriteLine(")");
		}

		public override string TypeString() => "IFCREINFORCINGBARTYPE";

		public IfcReinforcingBarTypeEnum PredefinedType => predefinedType;
		public IfcPositiveLengthMeasure NominalDiameter => nominalDiameter;
		public IfcAreaMeasure CrossSectionArea => crossSectionArea;
		public IfcPositiveLengthMeasure BarLength => barLength;
		public IfcReinforcingBarSurfaceEnum BarSurface => barSurface;
		public IfcLabel BendingShapeCode => bendingShapeCode;
		public ListOf_IfcBendingParameterSelect_1_n BendingParameters => bendingParameters;

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is raised so the base reader does not treat its last attribute as the end of
			// the record.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var sd = RStepDelimiter.Komma;
			// predefinedType is required in the record, yet a token that fails to parse still
			// leaves it at 0.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, sd, out var s10))
				if (Enum.TryParse(s10, out IfcReinforcingBarTypeEnum e1))
					predefinedType = e1;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s11))
				nominalDiameter = new IfcPositiveLengthMeasure(s11);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s12))
				crossSectionArea = new IfcAreaMeasure(s12);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s13))
				barLength = new IfcPositiveLengthMeasure(s13);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, sd, out var s14))
				if (Enum.TryParse(s14, out IfcReinforcingBarSurfaceEnum e2))
					barSurface = e2;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sd, out var s15))
				bendingShapeCode = new IfcLabel(s15);

			// The bending list is the final attribute, so at nesting zero its trailing delimiter
			// is KommaParen.
			if (rs.reader.nesting == 0) sd = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, sd))
			{
				bendingParameters = new ListOf_IfcBendingParameterSelect_1_n();
				IfcBase e3;
				bool readout = false;
				// ReadIfcIdOrNamedType yields either a reference or a named type value, and each
				// one is wrapped in an IfcBendingParameterSelect before it is added.
				while (!readout)
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out e3, ref readout))
						bendingParameters.Add(new IfcBendingParameterSelect(e3));
				rs.reader.ReadListEnd(sd);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// Enums equal to 0 are written unless unset enums are ignored.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			TypeTransferData(ts, nominalDiameter, "NominalDiameter");
			TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
			TypeTransferData(ts, barLength, "BarLength");
			if (!ts.IgnoreEnumsNotSet() || barSurface != 0) ts.AddEnum("BarSurface", barSurface.ToString("G"));
			TypeTransferData(ts, bendingShapeCode, "BendingShapeCode");
			// Each bending parameter is sent separately under the same attribute name, so the
			// receiver sees repeated BendingParameters entries; a null list sends none.
			if (bendingParameters != null)
				foreach (var e1 in BendingParameters)
					SelectTransferData(ts, e1, "BendingParameters");

			// Attached data is transferred before the entity is closed, and only by the outermost
			// call.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
