/*
 * Defines IFC entity classes that each read their attributes from a STEP record, print them for
 * debugging and hand them to an IfcTransfer target. Each class goes through its base class first,
 * so attributes come in STEP order: inherited fields first, then the class's own. A nesting
 * counter is shared along that chain and raised around every base call. As a result, only the
 * outermost class (counter 0) closes the record: it reads its last attribute with the
 * closing-paren delimiter, prints the closing marker, and opens and closes the transfer entity.
 * Entity references are kept as IfcId values and resolved through ifcDB only when asked for.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region Entities

	/// <summary>
	/// Occurrence entity whose only own attribute is the predefined type enum, read after
	/// everything inherited from IfcEnergyConversionDevice.
	/// </summary>
	public class IfcCooledBeam : IfcEnergyConversionDevice
	{
		/// <summary>
		/// Stays at the enum's zero value when the STEP attribute is absent or does not parse.
		/// </summary>
		private IfcCooledBeamTypeEnum predefinedType;

		/// <summary>
		/// Prints inherited attributes first, then this enum, and only closes the line when called
		/// directly rather than from a subclass.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Raising the counter tells the base chain it is not outermost, so it does not print
			// ")" before this class's attribute.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// ds.firstAttrib is passed by ref along the whole chain, so the separator state
			// carries over from the base's last printed attribute.
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOOLEDBEAM";
		}

		public IfcCooledBeamTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		/// <summary>
		/// Consumes the inherited attributes through base.ReadStep and then the enum as the
		/// record's last field.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			// With the counter raised, the base reads its final attribute with a plain comma, so
			// the record is not closed early. Example: a top-level read runs the base at nesting
			// 1, drops back to 0, and reads the enum with KommaParen.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// The delimiter has to be chosen after the counter is restored; a subclass calling
			// this method keeps nesting above 0 and gets Komma instead.
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// Optional occurrence: an unset value leaves the field alone. If a present value fails
			// to parse, Enum.TryParse writes the enum's default (zero) into the field.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		/// <summary>
		/// Writes this entity to the transfer target, and when called from a subclass adds only its
		/// attributes into the entity the subclass already opened.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity. If EntityBegin refuses it, nothing is
			// written, including inherited attributes.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The zero value is written unless the target asks to skip unset enums, because zero
			// is also what an absent or unparsable value leaves behind.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			// Attached data and the closing EntityEnd come once, after every attribute of every
			// level has been added.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Type-object counterpart of the cooled beam. Its enum is read as Required rather than
	/// Optional, but its flow is otherwise the same.
	/// </summary>
	public class IfcCooledBeamType : IfcEnergyConversionDeviceType
	{
		private IfcCooledBeamTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOOLEDBEAMTYPE";
		}

		public IfcCooledBeamTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// Required occurrence. The reader's handling of a missing value is left to
			// ReadNextEnum. The parse failure behaviour matches the optional case.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Cooling tower occurrence entity. It follows the same read, debug and transfer sequence as
	/// the other energy conversion devices here, with an optional enum.
	/// </summary>
	public class IfcCoolingTower : IfcEnergyConversionDevice
	{
		private IfcCoolingTowerTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOOLINGTOWER";
		}

		public IfcCoolingTowerTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Cooling tower type object; its enum is Required.
	/// </summary>
	public class IfcCoolingTowerType : IfcEnergyConversionDeviceType
	{
		private IfcCoolingTowerTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOOLINGTOWERTYPE";
		}

		public IfcCoolingTowerTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// Same enum parse as the occurrence class, but read with Required occurrence.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Derives straight from IfcEntity and reads its two attributes without a base call, so no
	/// nesting adjustment is needed before them.
	/// </summary>
	public class IfcCoordinateOperation : IfcEntity
	{
		/// <summary>
		/// Wraps whatever ReadNextIfcIdOrNamedType returned, either an entity reference or an
		/// inline named value.
		/// </summary>
		private IfcCoordinateReferenceSystemSelect sourceCRS;
		/// <summary>
		/// Raw reference; GetTargetCRS resolves it against ifcDB.
		/// </summary>
		private IfcId targetCRS;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The debug output ends with " ... " rather than ")".
			DebugSelect(sourceCRS, ref ds.firstAttrib);
			DebugIfcId(targetCRS, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCCOORDINATEOPERATION";
		}

		public IfcCoordinateReferenceSystemSelect SourceCRS
		{
			get { return sourceCRS; }
		}

		public IfcId TargetCRS
		{
			get { return targetCRS; }
		}

		/// <summary>
		/// Looks up the referenced entity by DbId. Returns null when no target was read or when the
		/// stored entity is not an IfcCoordinateReferenceSystem, because of the as cast.
		/// </summary>
		public IfcCoordinateReferenceSystem GetTargetCRS()
		{
			if (targetCRS != null)
				return ifcDB.GetEntity(targetCRS.DbId) as IfcCoordinateReferenceSystem;
			return null;
		}

		/// <summary>
		/// The first attribute is never the last one, so it always uses Komma. Only targetCRS can
		/// close the record.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter d = RStepDelimiter.Komma;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, d, out IfcBase selection))
				sourceCRS = new IfcCoordinateReferenceSystemSelect(selection);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, d, ref targetCRS);
		}
	}

	/// <summary>
	/// Reads differently depending on the schema the reader and debug struct report.
	/// </summary>
	public class IfcCoordinateReferenceSystem : IfcEntity
	{
		private IfcLabel name;
		private IfcText description;
		private IfcIdentifier geodeticDatum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// In schema-4 mode the print is handed entirely to DoDebug4, and the inherited fields
			// below are skipped.
			if (ds.IsIfcSchema4())
			{
				DoDebug4(ref ds);
				return;
			}
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(name as IfcType, ref ds.firstAttrib);
			IfcType.DebugType(description as IfcType, ref ds.firstAttrib);
			IfcType.DebugType(geodeticDatum as IfcType, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCCOORDINATEREFERENCESYSTEM";
		}

		public IfcLabel Name
		{
			get { return name; }
		}

		public IfcText Description
		{
			get { return description; }
		}

		public IfcIdentifier GeodeticDatum
		{
			get { return geodeticDatum; }
		}

		/// <summary>
		/// Schema-4 layout: Name is required, Description and GeodeticDatum are optional, and a
		/// fourth attribute follows that carries the closing delimiter.
		/// </summary>
		public void ReadStep4(IfcReadStruct rs)
		{
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out string attribute))
				name = new IfcLabel(attribute);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute))
				description = new IfcText(attribute);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute))
				geodeticDatum = new IfcIdentifier(attribute);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// The fourth attribute is read only to advance past it and close the record. Its value
			// is not stored.
			rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute);
		}

		/// <summary>
		/// Picks the layout from the reader's schema flag before consuming anything, since the two
		/// layouts differ in field count and occurrence.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}
			RStepDelimiter d = RStepDelimiter.Komma;
			// In the non-4 layout all three attributes are optional, and GeodeticDatum is the last
			// field, so it takes the closing delimiter.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string attribute))
				name = new IfcLabel(attribute);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute))
				description = new IfcText(attribute);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute))
				geodeticDatum = new IfcIdentifier(attribute);
		}
	}

	/// <summary>
	/// Spiral with two length terms read after the IfcSpiral attributes.
	/// </summary>
	public class IfcCosineSpiral : IfcSpiral
	{
		private IfcLengthMeasure cosineTerm;
		private IfcLengthMeasure constantTerm;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(cosineTerm, ref ds.firstAttrib);
			IfcType.DebugType(constantTerm, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOSINESPIRAL";
		}

		public IfcLengthMeasure CosineTerm
		{
			get { return cosineTerm; }
		}

		public IfcLengthMeasure ConstantTerm
		{
			get { return constantTerm; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			// CosineTerm is required. It is never the last field, so it always takes Komma.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out string attribute))
				cosineTerm = new IfcLengthMeasure(attribute);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// ConstantTerm is optional and closes the record when this class is outermost. If it
			// is absent the field stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute))
				constantTerm = new IfcLengthMeasure(attribute);
		}
	}

	/// <summary>
	/// Cost item with a predefined type and two optional lists of entity references.
	/// </summary>
	public class IfcCostItem : IfcControl
	{
		private IfcCostItemTypeEnum predefinedType;
		/// <summary>
		/// Created only when the list is present in the STEP record; otherwise null.
		/// </summary>
		private ListOf_IfcCostValue_1_n costValues;
		private ListOf_IfcPhysicalQuantity_1_n costQuantities;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			// Each list gets its own first flag, so its first id prints without a leading
			// separator while ds.firstAttrib tracks the attribute level.
			bool first = true;
			if (DebugListOpen(CostValues, ref ds.firstAttrib))
			{
				foreach (IfcId ifcId in CostValues)
					DebugIfcId(ifcId, ref first);
				Console.Write(")");
			}
			// Reset here; otherwise the second list would start with a separator left over from
			// the first.
			first = true;
			if (DebugListOpen(CostQuantities, ref ds.firstAttrib))
			{
				foreach (IfcId ifcId in CostQuantities)
					DebugIfcId(ifcId, ref first);
				Console.Write(")");
			}
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOSTITEM";
		}

		public IfcCostItemTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public ListOf_IfcCostValue_1_n CostValues
		{
			get { return costValues; }
		}

		public ListOf_IfcPhysicalQuantity_1_n CostQuantities
		{
			get { return costQuantities; }
		}

		/// <summary>
		/// Reads the enum, then the cost value list, then the quantity list. The quantity list is
		/// last and may close the record.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
			// The list object is created only after ReadListBegin reports an opening list, so an
			// absent list leaves the field null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
			{
				costValues = new ListOf_IfcCostValue_1_n();
				bool listEnd = false;
				// Items are read until ReadIfcId sets listEnd. Each item uses KommaParen because
				// it may be followed by a comma or by the list's closing paren.
				while (!listEnd)
				{
					// Only entries that ReadIfcId reports as read are added, so the list can end
					// up shorter than the number of slots in the record.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId itemId, ref listEnd))
						costValues.Add(itemId);
				}
				// Consumes the delimiter after the list using the attribute-level d, not the item
				// delimiter.
				rs.reader.ReadListEnd(d);
			}
			// Switched only now, because the quantity list is the record's final attribute.
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
			{
				costQuantities = new ListOf_IfcPhysicalQuantity_1_n();
				bool listEnd = false;
				while (!listEnd)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId itemId, ref listEnd))
						costQuantities.Add(itemId);
				}
				rs.reader.ReadListEnd(d);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Of its own attributes, only the enum is written here. It follows the same zero-value
			// rule as the other entities.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Cost schedule with an enum and three optional text and date attributes read after the
	/// IfcControl fields.
	/// </summary>
	public class IfcCostSchedule : IfcControl
	{
		private IfcCostScheduleTypeEnum predefinedType;
		private IfcLabel status;	// optional
		private IfcDateTime submittedOn; // optional
		private IfcDateTime updateDate; // optional

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(status as IfcType, ref ds.firstAttrib);
			IfcType.DebugType(submittedOn as IfcType, ref ds.firstAttrib);
			IfcType.DebugType(updateDate as IfcType, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOSTSCHEDULE";
		}

		public IfcCostScheduleTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public IfcLabel Status
		{
			get { return status; }
		}

		public IfcDateTime SubmittedOn
		{
			get { return submittedOn; }
		}

		public IfcDateTime UpdateDate
		{
			get { return updateDate; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			// The attributes are read in fixed order, enum, status, submittedOn, updateDate, and
			// only the last may carry the closing delimiter.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string attribute))
				status = new IfcLabel(attribute);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute))
				submittedOn = new IfcDateTime(attribute);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// An absent updateDate leaves the field null, like the other optional attributes.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attribute))
				updateDate = new IfcDateTime(attribute);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			// Each optional attribute is handed to TypeTransferData with its STEP attribute name,
			// in the same order as it is read.
			TypeTransferData(ts, status, "Status");
			TypeTransferData(ts, submittedOn, "SubmittedOn");
			TypeTransferData(ts, updateDate, "UpdateDate");
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Adds no attributes of its own to IfcAppliedValue; only the type name and the debug line end
	/// differ.
	/// </summary>
	public class IfcCostValue : IfcAppliedValue
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOSTVALUE";
		}

		/// <summary>
		/// Nesting is not raised here. Because this class adds no fields, the base's last attribute
		/// really is the record's last and must use the closing delimiter.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}

	/// <summary>
	/// Course occurrence under IfcBuiltElement; an optional predefined type is its only own
	/// attribute.
	/// </summary>
	public class IfcCourse : IfcBuiltElement
	{
		private IfcCourseTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOURSE";
		}

		public IfcCourseTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Course type object; its enum is Required, unlike the occurrence's.
	/// </summary>
	public class IfcCourseType : IfcBuiltElementType
	{
		private IfcCourseTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOURSETYPE";
		}

		public IfcCourseTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// Required read, parsed with Enum.TryParse so that a value not in IfcCourseTypeEnum
			// leaves the default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Covering occurrence: an optional enum after the IfcBuiltElement attributes, with the same
	/// nesting and delimiter pattern.
	/// </summary>
	public class IfcCovering : IfcBuiltElement
	{
		private IfcCoveringTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOVERING";
		}

		public IfcCoveringTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Covering type object; it differs from the occurrence class only in the Required enum and the
	/// type string.
	/// </summary>
	public class IfcCoveringType : IfcBuiltElementType
	{
		private IfcCoveringTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCCOVERINGTYPE";
		}

		public IfcCoveringTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;
			// Required occurrence, and the record closes here when this class is outermost.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string enumValue))
				Enum.TryParse(enumValue, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	#endregion
}
