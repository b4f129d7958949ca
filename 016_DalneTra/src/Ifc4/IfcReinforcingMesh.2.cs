/*
 * Mesh reinforcement occurrences and types are read from STEP records, printed for debugging and
 * handed to a transfer target, each class first delegating to its base so inherited attributes
 * come before its own. ReadStep must consume attributes in exact record order, and the reader's
 * nesting counter tells the class whether its final attribute ends with a comma or the closing
 * parenthesis. TransferData opens the entity only at nesting 0 and raises the counter while the
 * base runs, so IfcReinforcingElement's early return at nesting 0 does not skip SteelGrade; it
 * closes the entity after attached data. The two classes hold the same measures in a different
 * order, the type putting PredefinedType first and adding bending data.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;

namespace DalneTra.Ifc4
{
	public class IfcReinforcingMesh : IfcReinforcingElement
	{
		// Attributes

		private IfcPositiveLengthMeasure    meshLength;
		private IfcPositiveLengthMeasure    meshWidth;
		private IfcPositiveLengthMeasure    longitudinalBarNominalDiameter;
		private IfcPositiveLengthMeasure    transverseBarNominalDiameter;
		private IfcAreaMeasure              longitudinalBarCrossSectionArea;
		private IfcAreaMeasure              transverseBarCrossSectionArea;
		private IfcPositiveLengthMeasure    longitudinalBarSpacing;
		private IfcPositiveLengthMeasure    transverseBarSpacing;
		/// <summary>
		/// Filled by Enum.TryParse, which sets the enum's default value when the text matches no
		/// member name, so an unparsable value does not keep an earlier one.
		/// </summary>
		private IfcReinforcingMeshTypeEnum  predefinedType;

		/// <summary>
		/// Raising ds.nesting before the base call stops the base classes from ending the line, so
		/// inherited attributes and these nine print as one record and only the outermost call
		/// writes the closing parenthesis.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			// The same ds.firstAttrib flag is threaded through every attribute call, including
			// those made inside the base classes.
			DebugType(meshLength, ref ds.firstAttrib);

			DebugType(meshWidth, ref ds.firstAttrib);

			DebugType(longitudinalBarNominalDiameter, ref ds.firstAttrib);

			DebugType(transverseBarNominalDiameter, ref ds.firstAttrib);

			DebugType(longitudinalBarCrossSectionArea, ref ds.firstAttrib);

			DebugType(transverseBarCrossSectionArea, ref ds.firstAttrib);

			DebugType(longitudinalBarSpacing, ref ds.firstAttrib);

			DebugType(transverseBarSpacing, ref ds.firstAttrib);

			// Format "G" yields the member name, or the number if the value matches no member.
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                  TypeString() {return "IFCREINFORCINGMESH";}

		public IfcPositiveLengthMeasure         MeshLength {get {return meshLength;}}

		public IfcPositiveLengthMeasure         MeshWidth {get {return meshWidth;}}

		public IfcPositiveLengthMeasure         LongitudinalBarNominalDiameter {get {return longitudinalBarNominalDiameter;}}

		public IfcPositiveLengthMeasure         TransverseBarNominalDiameter {get {return transverseBarNominalDiameter;}}

		public IfcAreaMeasure                   LongitudinalBarCrossSectionArea {get {return longitudinalBarCrossSectionArea;}}

		public IfcAreaMeasure                   TransverseBarCrossSectionArea {get {return transverseBarCrossSectionArea;}}

		public IfcPositiveLengthMeasure         LongitudinalBarSpacing {get {return longitudinalBarSpacing;}}

		public IfcPositiveLengthMeasure         TransverseBarSpacing {get {return transverseBarSpacing;}}

		public IfcReinforcingMeshTypeEnum       PredefinedType {get {return predefinedType;}}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			// Every attribute but the last is followed by a comma whatever the nesting, so the
			// delimiter is only reconsidered before PredefinedType.
			RStepDelimiter ed = RStepDelimiter.Komma;
			string v;

			// An omitted optional attribute leaves the field unchanged.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) meshLength = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) meshWidth = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) longitudinalBarNominalDiameter = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) transverseBarNominalDiameter = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) longitudinalBarCrossSectionArea = new IfcAreaMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) transverseBarCrossSectionArea = new IfcAreaMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) longitudinalBarSpacing = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) transverseBarSpacing = new IfcPositiveLengthMeasure(v);

			// Example: reading an IfcReinforcingMesh directly leaves nesting at 0 here, so
			// PredefinedType must be followed by ")"; when a subclass reads through this method,
			// nesting is at least 1 and a comma follows.
			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;

			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, ed, out v)) Enum.TryParse(v, out predefinedType);
		}

		/// <summary>
		/// At nesting 0 this is the concrete entity, so it asks the transfer target to begin the
		/// entity and writes nothing if that is refused.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			// Without this increment IfcReinforcingElement.TransferData would see nesting 0 and
			// return before the base attributes and SteelGrade are added.
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			TypeTransferData(ts, meshLength, "MeshLength");
			TypeTransferData(ts, meshWidth, "MeshWidth");
			TypeTransferData(ts, longitudinalBarNominalDiameter, "LongitudinalBarNominalDiameter");
			TypeTransferData(ts, transverseBarNominalDiameter, "TransverseBarNominalDiameter");
			TypeTransferData(ts, longitudinalBarCrossSectionArea, "LongitudinalBarCrossSectionArea");
			TypeTransferData(ts, transverseBarCrossSectionArea, "TransverseBarCrossSectionArea");
			TypeTransferData(ts, longitudinalBarSpacing, "LongitudinalBarSpacing");
			TypeTransferData(ts, transverseBarSpacing, "TransverseBarSpacing");
			// The enum is skipped only when the target ignores unset enums and the value is
			// NOTDEFINED; otherwise its name is added.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcReinforcingMeshTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			// Only the outermost call adds attached data and ends the entity, after all own
			// attributes.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Unlike the occurrence, the type records PredefinedType as a required first attribute and
	/// adds a bending shape code and a bending parameter list after the spacings.
	/// </summary>
	public class IfcReinforcingMeshType : IfcReinforcingElementType
	{
		// Attributes

		private IfcReinforcingMeshTypeEnum          predefinedType;
		private IfcPositiveLengthMeasure            meshLength;
		private IfcPositiveLengthMeasure            meshWidth;
		private IfcPositiveLengthMeasure            longitudinalBarNominalDiameter;
		private IfcPositiveLengthMeasure            transverseBarNominalDiameter;
		private IfcAreaMeasure                      longitudinalBarCrossSectionArea;
		private IfcAreaMeasure                      transverseBarCrossSectionArea;
		private IfcPositiveLengthMeasure            longitudinalBarSpacing;
		private IfcPositiveLengthMeasure            transverseBarSpacing;
		private IfcLabel                            bendingShapeCode;
		/// <summary>
		/// Stays null when the record leaves the list out; TransferData checks for that before
		/// iterating.
		/// </summary>
		private ListOf_IfcBendingParameterSelect_1_n bendingParameters;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			DebugType(meshLength, ref ds.firstAttrib);

			DebugType(meshWidth, ref ds.firstAttrib);

			DebugType(longitudinalBarNominalDiameter, ref ds.firstAttrib);

			DebugType(transverseBarNominalDiameter, ref ds.firstAttrib);

			DebugType(longitudinalBarCrossSectionArea, ref ds.firstAttrib);

			DebugType(transverseBarCrossSectionArea, ref ds.firstAttrib);

			DebugType(longitudinalBarSpacing, ref ds.firstAttrib);

			DebugType(transverseBarSpacing, ref ds.firstAttrib);

			DebugType(bendingShapeCode, ref ds.firstAttrib);

			// A separate flag spaces list items from each other, independent of the attribute
			// separator in ds.firstAttrib.
			bool first = true;
			// The closing parenthesis of the list is written only when DebugListOpen reports that
			// it opened the list.
			if (DebugListOpen(BendingParameters, ref ds.firstAttrib))
			{
				foreach (IfcBendingParameterSelect e in BendingParameters)
					DebugSelect(e, ref first);
				Console.Write(")");
			}

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                      TypeString() {return "IFCREINFORCINGMESHTYPE";}

		public IfcReinforcingMeshTypeEnum           PredefinedType {get {return predefinedType;}}

		public IfcPositiveLengthMeasure             MeshLength {get {return meshLength;}}

		public IfcPositiveLengthMeasure             MeshWidth {get {return meshWidth;}}

		public IfcPositiveLengthMeasure             LongitudinalBarNominalDiameter {get {return longitudinalBarNominalDiameter;}}

		public IfcPositiveLengthMeasure             TransverseBarNominalDiameter {get {return transverseBarNominalDiameter;}}

		public IfcAreaMeasure                       LongitudinalBarCrossSectionArea {get {return longitudinalBarCrossSectionArea;}}

		public IfcAreaMeasure                       TransverseBarCrossSectionArea {get {return transverseBarCrossSectionArea;}}

		public IfcPositiveLengthMeasure             LongitudinalBarSpacing {get {return longitudinalBarSpacing;}}

		public IfcPositiveLengthMeasure             TransverseBarSpacing {get {return transverseBarSpacing;}}

		public IfcLabel                             BendingShapeCode {get {return bendingShapeCode;}}

		public ListOf_IfcBendingParameterSelect_1_n BendingParameters {get {return bendingParameters;}}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;
			string v;

			// Required here because the type record puts PredefinedType first, where the
			// occurrence reads it last and optional.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, ed, out v)) Enum.TryParse(v, out predefinedType);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) meshLength = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) meshWidth = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) longitudinalBarNominalDiameter = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) transverseBarNominalDiameter = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) longitudinalBarCrossSectionArea = new IfcAreaMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) transverseBarCrossSectionArea = new IfcAreaMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) longitudinalBarSpacing = new IfcPositiveLengthMeasure(v);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) transverseBarSpacing = new IfcPositiveLengthMeasure(v);

			// BendingShapeCode is still followed by a comma since the list comes after it.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) bendingShapeCode = new IfcLabel(v);

			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;

			// The list is the last attribute, so its end gets the nesting-dependent delimiter,
			// while each item inside is read against a comma or the list's own closing
			// parenthesis.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, ed))
			{
				bendingParameters = new ListOf_IfcBendingParameterSelect_1_n();
				IfcBase b;
				bool stopLoop = false;
				// The loop runs until the item read sets stopLoop; an item that reads as false is
				// skipped rather than added.
				while (!stopLoop)
					if ((ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out b, ref stopLoop)))
						bendingParameters.Add(new IfcBendingParameterSelect(b));
				rs.reader.ReadListEnd(ed);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcReinforcingMeshTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			TypeTransferData(ts, meshLength, "MeshLength");
			TypeTransferData(ts, meshWidth, "MeshWidth");
			TypeTransferData(ts, longitudinalBarNominalDiameter, "LongitudinalBarNominalDiameter");
			TypeTransferData(ts, transverseBarNominalDiameter, "TransverseBarNominalDiameter");
			TypeTransferData(ts, longitudinalBarCrossSectionArea, "LongitudinalBarCrossSectionArea");
			TypeTransferData(ts, transverseBarCrossSectionArea, "TransverseBarCrossSectionArea");
			TypeTransferData(ts, longitudinalBarSpacing, "LongitudinalBarSpacing");
			TypeTransferData(ts, transverseBarSpacing, "TransverseBarSpacing");
			TypeTransferData(ts, bendingShapeCode, "BendingShapeCode");
			// An absent list adds nothing; otherwise each element is added separately under the
			// same name BendingParameters.
			if (bendingParameters != null)
				foreach (IfcBendingParameterSelect e in BendingParameters)
					SelectTransferData(ts, e, "BendingParameters");
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

}
