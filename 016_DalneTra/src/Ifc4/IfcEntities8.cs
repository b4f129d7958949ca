/*
 * Each class below reads one IFC4 entity's attributes from a STEP record, prints them for
 * debugging, and in some cases passes them to an IfcTransfer target. All of them follow one
 * nesting protocol: a derived class raises the shared nesting counter, lets its base handle the
 * inherited attributes first, lowers the counter, and then handles its own attributes. As a result
 * the counter is zero only in the most-derived class's own code. That zero test decides who reads
 * the final attribute with the closing-parenthesis delimiter, who prints the closing ')' in
 * DoDebug, and who opens and ends the entity in TransferData. References to other entities are
 * kept as IfcId values and resolved on demand through ifcDB.GetEntity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcEntity;
using static DalneTra.Core.IfcType;

namespace DalneTra.Ifc4
{
	/// <summary>
	/// Holds a swept disk solid's attributes in STEP order after those of IfcSolidModel: a
	/// reference to the directrix curve, the two radii and an optional parameter range.
	/// </summary>
	public class IfcSweptDiskSolid : IfcSolidModel
	{
		/// <summary>
		/// Reference to the directrix entity; it is null until ReadStep reads it and is resolved
		/// only by GetDirectrix.
		/// </summary>
		private IfcId directrix;
		private IfcPositiveLengthMeasure radius;
		/// <summary>
		/// Optional attributes such as this one keep their default value when ReadStep gets no
		/// value for them.
		/// </summary>
		private IfcPositiveLengthMeasure innerRadius;
		private IfcParameterValue startParam;
		private IfcParameterValue endParam;

		/// <summary>
		/// Prints the inherited attributes first with nesting raised, so the base does not close
		/// the record, then this entity's five attributes. ds.firstAttrib carries the separator
		/// state across both parts, so commas fall only between attributes. The closing parenthesis
		/// is written only when nesting is back to zero.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(directrix, ref ds.firstAttrib);
			DebugType(radius, ref ds.firstAttrib);
			DebugType(innerRadius, ref ds.firstAttrib);
			DebugType(startParam, ref ds.firstAttrib);
			DebugType(endParam, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCSWEPTDISKSOLID"; }

		// Attributes
		public IfcId Directrix { get { return directrix; } }
		/// <summary>
		/// Returns null both when no directrix was read and when the referenced entity is not an
		/// IfcCurve, because the as-cast yields null on a type mismatch.
		/// </summary>
		public IfcCurve GetDirectrix() { return directrix == null ? null : ifcDB.GetEntity(directrix.DbId) as IfcCurve; }
		public IfcPositiveLengthMeasure Radius { get { return radius; } }
		public IfcPositiveLengthMeasure InnerRadius { get { return innerRadius; } }
		public IfcParameterValue StartParam { get { return startParam; } }
		public IfcParameterValue EndParam { get { return endParam; } }

		/// <summary>
		/// The reader position moves forward with each call, so these reads must run in the same
		/// order as the attributes in the record, with the inherited ones first.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising nesting makes the base classes read their last attribute with the plain
			// comma delimiter, because more attributes follow here.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter komma = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, komma, ref directrix);
			// The parsed text is wrapped only when ReadNextAttrib returns true; otherwise the
			// field keeps its default value.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, komma, out string radius))
				this.radius = new IfcPositiveLengthMeasure(radius);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string innerRadius))
				this.innerRadius = new IfcPositiveLengthMeasure(innerRadius);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string startParam))
				this.startParam = new IfcParameterValue(startParam);
			// Example: read directly, nesting goes 0 to 1 for the base and back to 0, so endParam
			// uses KommaParen and also consumes the record's ')'. Called as a subclass's base,
			// nesting is still 1 here, so the plain comma is kept because the subclass's own
			// attributes follow.
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string endParam))
				this.endParam = new IfcParameterValue(endParam);
		}
	}

	/// <summary>
	/// Stores the swept profile reference and an optional placement after the attributes inherited
	/// from IfcSurface.
	/// </summary>
	public class IfcSweptSurface : IfcSurface
	{
		private IfcId sweptCurve;
		private IfcId position;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(sweptCurve, ref ds.firstAttrib);
			DebugIfcId(position, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString() { return "IFCSWEPTSURFACE"; }

		// Attributes
		public IfcId SweptCurve { get { return sweptCurve; } }
		/// <summary>
		/// Resolves the stored reference through the entity database; yields null when the
		/// attribute was absent or the target is not an IfcProfileDef.
		/// </summary>
		public IfcProfileDef GetSweptCurve() { return sweptCurve == null ? null : ifcDB.GetEntity(sweptCurve.DbId) as IfcProfileDef; }
		public IfcId Position { get { return position; } }
		public IfcAxis2Placement3D GetPosition() { return position == null ? null : ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D; }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter komma = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, komma, ref sweptCurve);
			// The optional position is the last attribute, so at nesting zero it is read with the
			// delimiter that also takes the closing parenthesis.
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, komma, ref position);
		}
	}

	/// <summary>
	/// Switching device occurrence whose only own attribute is the predefined type enumeration.
	/// </summary>
	public class IfcSwitchingDevice : IfcFlowController
	{
		/// <summary>
		/// Stays at the enum's zero value when no enumeration is read or its text does not parse,
		/// and TransferData can then skip it.
		/// </summary>
		private IfcSwitchingDeviceTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// ToString("G") gives the member name, or the number when the value matches no named
			// member.
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCSWITCHINGDEVICE"; }

		// Attributes
		public IfcSwitchingDeviceTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Last attribute is a select/enum/array/list and we need the ')' delimiter
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			// Enum.TryParse sets the field to the zero value when the text names no member, so an
			// unknown enumeration reads the same as an absent one.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, komma, out string predefinedType))
				Enum.TryParse(predefinedType, out this.predefinedType);
		}

		/// <summary>
		/// At nesting zero this call opens the entity, and if EntityBegin declines, nothing is
		/// transferred. Base attributes go out first with nesting raised, then PredefinedType.
		/// Attached data and the entity end are emitted once, by the outermost call only.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Example: with the zero value and IgnoreEnumsNotSet returning true, no PredefinedType
			// is added; any nonzero value is added regardless of that setting.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Type object counterpart of IfcSwitchingDevice with the same layout, except that ReadStep
	/// asks for the enumeration as Required.
	/// </summary>
	public class IfcSwitchingDeviceType : IfcFlowControllerType
	{
		private IfcSwitchingDeviceTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCSWITCHINGDEVICETYPE"; }

		// Attributes
		public IfcSwitchingDeviceTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Last attribute is a select/enum/array/list and we need the ')' delimiter
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			// A failed or unparsable read still leaves the zero value, even though the attribute
			// is marked Required.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, komma, out string predefinedType))
				Enum.TryParse(predefinedType, out this.predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Adds no attributes of its own, so each step defers to IfcGroup.
	/// </summary>
	public class IfcSystem : IfcGroup
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCSYSTEM"; }

		/// <summary>
		/// Calls the base without raising nesting. With no own attributes after it, the base's last
		/// attribute must be read with the closing-parenthesis delimiter whenever this entity is
		/// itself at nesting zero.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		/// <summary>
		/// Raising nesting around the base call keeps the entity begin and end at this level,
		/// matching the zero checks before and after it.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Furniture element occurrence with an optional predefined type, read, printed and transferred
	/// in the same way as IfcSwitchingDevice.
	/// </summary>
	public class IfcSystemFurnitureElement : IfcFurnishingElement
	{
		private IfcSystemFurnitureElementTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCSYSTEMFURNITUREELEMENT"; }

		// Attributes
		public IfcSystemFurnitureElementTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Last attribute is a select/enum/array/list and we need the ')' delimiter
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, komma, out string predefinedType))
				Enum.TryParse(predefinedType, out this.predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enumeration is omitted only when unset enums are ignored and the value is zero.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Type object for system furniture; its enumeration is read as Optional, unlike in
	/// IfcSwitchingDeviceType and IfcTankType.
	/// </summary>
	public class IfcSystemFurnitureElementType : IfcFurnishingElementType
	{
		private IfcSystemFurnitureElementTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCSYSTEMFURNITUREELEMENTTYPE"; }

		// Attributes
		public IfcSystemFurnitureElementTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Last attribute is a select/enum/array/list and we need the ')' delimiter
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, komma, out string predefinedType))
				Enum.TryParse(predefinedType, out this.predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// T-shaped profile parameters following those of IfcParameterizedProfileDef: four required
	/// lengths, then optional radii and slopes.
	/// </summary>
	public class IfcTShapeProfileDef : IfcParameterizedProfileDef
	{
		private IfcPositiveLengthMeasure depth;
		private IfcPositiveLengthMeasure flangeWidth;
		private IfcPositiveLengthMeasure webThickness;
		private IfcPositiveLengthMeasure flangeThickness;
		/// <summary>
		/// The fillet and edge radii use the non-negative measure type, while the four main
		/// dimensions use the positive one.
		/// </summary>
		private IfcNonNegativeLengthMeasure filletRadius;
		private IfcNonNegativeLengthMeasure flangeEdgeRadius;
		private IfcNonNegativeLengthMeasure webEdgeRadius;
		private IfcPlaneAngleMeasure webSlope;
		private IfcPlaneAngleMeasure flangeSlope;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugType(depth, ref ds.firstAttrib);
			DebugType(flangeWidth, ref ds.firstAttrib);
			DebugType(webThickness, ref ds.firstAttrib);
			DebugType(flangeThickness, ref ds.firstAttrib);
			DebugType(filletRadius, ref ds.firstAttrib);
			DebugType(flangeEdgeRadius, ref ds.firstAttrib);
			DebugType(webEdgeRadius, ref ds.firstAttrib);
			DebugType(webSlope, ref ds.firstAttrib);
			DebugType(flangeSlope, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCTSHAPEPROFILEDEF"; }

		// Attributes
		public IfcPositiveLengthMeasure Depth { get { return depth; } }
		public IfcPositiveLengthMeasure FlangeWidth { get { return flangeWidth; } }
		public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }
		public IfcPositiveLengthMeasure FlangeThickness { get { return flangeThickness; } }
		public IfcNonNegativeLengthMeasure FilletRadius { get { return filletRadius; } }
		public IfcNonNegativeLengthMeasure FlangeEdgeRadius { get { return flangeEdgeRadius; } }
		public IfcNonNegativeLengthMeasure WebEdgeRadius { get { return webEdgeRadius; } }
		public IfcPlaneAngleMeasure WebSlope { get { return webSlope; } }
		public IfcPlaneAngleMeasure FlangeSlope { get { return flangeSlope; } }

		/// <summary>
		/// Reads the four required lengths and then five optional values; the flange slope is last
		/// and is the only one that may take the closing parenthesis.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter komma = RStepDelimiter.Komma;
			// Each value becomes a measure object only when the reader returns one; an omitted
			// optional value leaves its field at the default.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, komma, out string depth))
				this.depth = new IfcPositiveLengthMeasure(depth);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, komma, out string flangeWidth))
				this.flangeWidth = new IfcPositiveLengthMeasure(flangeWidth);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, komma, out string webThickness))
				this.webThickness = new IfcPositiveLengthMeasure(webThickness);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, komma, out string flangeThickness))
				this.flangeThickness = new IfcPositiveLengthMeasure(flangeThickness);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string filletRadius))
				this.filletRadius = new IfcNonNegativeLengthMeasure(filletRadius);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string flangeEdgeRadius))
				this.flangeEdgeRadius = new IfcNonNegativeLengthMeasure(flangeEdgeRadius);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string webEdgeRadius))
				this.webEdgeRadius = new IfcNonNegativeLengthMeasure(webEdgeRadius);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string webSlope))
				this.webSlope = new IfcPlaneAngleMeasure(webSlope);
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string flangeSlope))
				this.flangeSlope = new IfcPlaneAngleMeasure(flangeSlope);
		}
	}

	/// <summary>
	/// Table with an optional name and two reference lists for rows and columns, deriving directly
	/// from IfcEntity.
	/// </summary>
	public class IfcTable : IfcEntity
	{
		private IfcLabel name;
		/// <summary>
		/// Created only when ReadStep finds a list; it stays null when the list attribute is
		/// absent.
		/// </summary>
		private ListOf_IfcTableRow_1_n rows;
		private ListOf_IfcTableColumn_1_n columns;

		/// <summary>
		/// Each list is opened through DebugListOpen, which also handles the attribute separator. A
		/// fresh firstInList flag puts commas only between list items, and each list's own ')' is
		/// written here before the record's closing one.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugType(name, ref ds.firstAttrib);
			bool firstInList = true;
			if (DebugListOpen(Rows, ref ds.firstAttrib))
			{
				foreach (var ifcField in Rows)
					DebugIfcId(ifcField, ref firstInList);
				Console.Write(')');
			}
			firstInList = true;
			if (DebugListOpen(Columns, ref ds.firstAttrib))
			{
				foreach (var ifcField in Columns)
					DebugIfcId(ifcField, ref firstInList);
				Console.Write(')');
			}
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCTABLE"; }

		// Attributes
		public IfcLabel Name { get { return name; } }
		public ListOf_IfcTableRow_1_n Rows { get { return rows; } }
		public ListOf_IfcTableColumn_1_n Columns { get { return columns; } }

		/// <summary>
		/// Reads the attributes directly, without raising nesting or calling the base, so nesting
		/// stays as the caller set it and decides the final delimiter.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string name))
				this.name = new IfcLabel(name);
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, komma))
			{
				rows = new ListOf_IfcTableRow_1_n();
				bool lastItem = false;
				// Items are read with KommaParen, so each may end on ',' or ')'. lastItem, set by
				// ReadIfcId, ends the loop, and a reference is added only when one is returned.
				while (!lastItem)
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId tempIfcId, ref lastItem))
						rows.Add(tempIfcId);
				// ReadListEnd then consumes the delimiter after the list, a plain comma for rows
				// because columns follow.
				rs.reader.ReadListEnd(komma);
			}
			// Columns are the final attribute, so at nesting zero their list end uses KommaParen
			// to also take the record's closing parenthesis.
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, komma))
			{
				columns = new ListOf_IfcTableColumn_1_n();
				bool lastItem = false;
				while (!lastItem)
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId tempIfcId, ref lastItem))
						columns.Add(tempIfcId);
				rs.reader.ReadListEnd(komma);
			}
		}
	}

	/// <summary>
	/// Table column description with optional identifier, name, description, unit and reference
	/// path, read directly with no base attributes.
	/// </summary>
	public class IfcTableColumn : IfcEntity
	{
		private IfcIdentifier identifier;
		private IfcLabel name;
		private IfcText description;
		private IfcUnit unit;
		private IfcId referencePath;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugType(identifier, ref ds.firstAttrib);
			DebugType(name, ref ds.firstAttrib);
			DebugType(description, ref ds.firstAttrib);
			DebugSelect(unit, ref ds.firstAttrib);
			DebugIfcId(referencePath, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCTABLECOLUMN"; }

		// Attributes
		public IfcIdentifier Identifier { get { return identifier; } }
		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }
		public IfcUnit Unit { get { return unit; } }
		public IfcId ReferencePath { get { return referencePath; } }
		/// <summary>
		/// Null when no path was read or the referenced entity is not an IfcReference.
		/// </summary>
		public IfcReference GetReferencePath() { return referencePath == null ? null : ifcDB.GetEntity(referencePath.DbId) as IfcReference; }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string identifier))
				this.identifier = new IfcIdentifier(identifier);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string name))
				this.name = new IfcLabel(name);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string description))
				this.description = new IfcText(description);
			// The unit may be written as an entity reference or as a named-type value, so the
			// generic reader returns an IfcBase that is wrapped in the IfcUnit select.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, komma, out IfcBase tmpUnit))
				unit = new IfcUnit(tmpUnit);
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, komma, ref referencePath);
		}
	}

	/// <summary>
	/// Table row holding a list of cell values and an optional heading flag.
	/// </summary>
	public class IfcTableRow : IfcEntity
	{
		private ListOf_IfcValue_1_n rowCells;
		private IfcBoolean isHeading;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool firstInList = true;
			// Cells are printed with DebugSelect because each one is an IfcValue select wrapping
			// either kind of value.
			if (DebugListOpen(RowCells, ref ds.firstAttrib))
			{
				foreach (var ifcField in RowCells)
					DebugSelect(ifcField, ref firstInList);
				Console.Write(')');
			}
			DebugType(isHeading, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCTABLEROW"; }

		// Attributes
		public ListOf_IfcValue_1_n RowCells { get { return rowCells; } }
		public IfcBoolean IsHeading { get { return isHeading; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, komma))
			{
				rowCells = new ListOf_IfcValue_1_n();
				bool lastItem = false;
				while (!lastItem)
				{
					// Each cell may be an entity reference or a named-type value. The loop ends
					// when the reader sets lastItem, and only returned values are wrapped in
					// IfcValue and added.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase tmpValue, ref lastItem))
						rowCells.Add(new IfcValue(tmpValue));
				}
				rs.reader.ReadListEnd(komma);
			}
			// isHeading is last, so at nesting zero it is read with the delimiter that also ends
			// the record.
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, komma, out string isHeading))
				this.isHeading = new IfcBoolean(isHeading);
		}
	}

	/// <summary>
	/// Tank occurrence with an optional predefined type, following the same read, debug and
	/// transfer pattern as the other enumeration-only classes here.
	/// </summary>
	public class IfcTank : IfcFlowStorageDevice
	{
		private IfcTankTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCTANK"; }

		// Attributes
		public IfcTankTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Last attribute is a select/enum/array/list and we need the ')' delimiter
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			// An absent or unparsable enumeration leaves predefinedType at zero, which
			// TransferData may then omit.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, komma, out string predefinedType))
				Enum.TryParse(predefinedType, out this.predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Tank type object; its predefined type is read as Required.
	/// </summary>
	public class IfcTankType : IfcFlowStorageDeviceType
	{
		private IfcTankTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCTANKTYPE"; }

		// Attributes
		public IfcTankTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Last attribute is a select/enum/array/list and we need the ')' delimiter
			RStepDelimiter komma = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) komma = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, komma, out string predefinedType))
				Enum.TryParse(predefinedType, out this.predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enumeration is written unless the target ignores unset enums and the value is
			// zero.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				// Attached data and the entity end are emitted only by the outermost call, after
				// all attributes.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
