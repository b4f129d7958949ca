/*
 * Reads, prints and exports IFC4 entities for material profiles, profile sets and their usages,
 * material properties, measures with units, mechanical fasteners, medical devices and members.
 * Each ReadStep lets its base class read the inherited STEP attributes first and then reads its
 * own in record order. A nesting counter on the reader decides which class reads the record's last
 * attribute with the closing delimiter. DoDebug prints in the same base-first order, and only the
 * outermost call ends the line. Attributes that point at other records are kept as IfcId and
 * resolved on demand through ifcDB; where TransferData exists, only the outermost class opens and
 * closes the exported entity or property.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	/// <summary>
	/// Material profile record: the inherited attributes come first, then Name, Description,
	/// Material, Profile, Priority and Category, read and printed in that order.
	/// </summary>
	public class IfcMaterialProfile : IfcMaterialDefinition
	{
		/// <summary>
		/// Optional attributes stay null when the record has no value for them, and their
		/// properties then return null.
		/// </summary>
		IfcLabel name; // : OPTIONAL IfcLabel;
		IfcText description; // : OPTIONAL IfcText;
		IfcId material; // : OPTIONAL IfcMaterial;
		/// <summary>
		/// Profile is read as Required, unlike the other IfcId attribute in this class.
		/// </summary>
		IfcId profile; // : IfcProfileDef;
		IfcInteger priority; // : OPTIONAL IfcInteger;
		IfcLabel category; // : OPTIONAL IfcLabel;

		/// <summary>
		/// Raising ds.nesting around the base call tells the base class it is not the outermost
		/// printer, so it does not write the closing ")"; this class then prints its own attributes
		/// and closes only when nesting is back at zero.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// ds.firstAttrib is passed by ref through every printer, the base class's included, so
			// its state carries over from the inherited attributes into these.
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			DebugIfcId(material, ref ds.firstAttrib);
			DebugIfcId(profile, ref ds.firstAttrib);
			IfcType.DebugType(priority, ref ds.firstAttrib);
			IfcType.DebugType(category, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMATERIALPROFILE";
		}

		// Name
		public IfcLabel Name { get { return name; } }
		// Description
		public IfcText Description { get { return description; } }
		// Material
		public IfcId Material { get { return material; } }
		/// <summary>
		/// Looks up the referenced record in ifcDB by DbId; the "as" cast gives null when that
		/// record is not an IfcMaterial, and null is also returned when the attribute was absent.
		/// </summary>
		public IfcMaterial GetMaterial()
		{
			if (material != null)
				return ifcDB.GetEntity(material.DbId) as IfcMaterial;
			return null;
		}
		// Profile
		public IfcId Profile { get { return profile; } }
		public IfcProfileDef GetProfile()
		{
			if (profile != null)
				return ifcDB.GetEntity(profile.DbId) as IfcProfileDef;
			return null;
		}
		// Priority
		public IfcInteger Priority { get { return priority; } }
		// Category
		public IfcLabel Category { get { return category; } }

		/// <summary>
		/// Nesting example for IfcMaterialProfileWithOffsets: its ReadStep raises nesting to 1 and
		/// calls this method, which raises it to 2 for its own base and lowers it back to 1.
		/// Category is then read with Komma, and the subclass, back at 0, reads OffsetValues with
		/// KommaParen.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// Every attribute but the last is followed by a comma inside the record, so Komma is
			// the delimiter until the last one.
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// Name
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				name = new IfcLabel(str);
			// Description
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				description = new IfcText(str);
			// Material
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref material);
			// Profile
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref profile);
			// Priority
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				priority = new IfcInteger(str);
			// Category
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Category ends this class's attributes. When no subclass is reading (nesting 0),
			// KommaParen lets the read end at the record's closing parenthesis; otherwise a comma
			// and the subclass's attributes follow.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				category = new IfcLabel(str);
		}
	}

	/// <summary>
	/// Profile set record whose MaterialProfiles attribute is a required list of IfcId references,
	/// followed by an optional CompositeProfile reference.
	/// </summary>
	public class IfcMaterialProfileSet : IfcMaterialDefinition
	{
		IfcLabel name; // : OPTIONAL IfcLabel;
		IfcText description; // : OPTIONAL IfcText;
		/// <summary>
		/// Stays null if ReadListBegin reports no list, and DebugListOpen then receives null.
		/// </summary>
		ListOf_IfcMaterialProfile_1_n materialProfiles; // : LIST [1:?] OF IfcMaterialProfile;
		IfcId compositeProfile; // : OPTIONAL IfcCompositeProfileDef;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			// A separate flag for the list items keeps their separators apart from ds.firstAttrib,
			// which goes on to the next attribute.
			bool nextParam = true;
			if (IfcEntity.DebugListOpen(MaterialProfiles, ref ds.firstAttrib))
			{
				foreach (IfcId id in MaterialProfiles)
					DebugIfcId(id, ref nextParam);
				// Closes the list's own parenthesis, not the record's.
				Console.Write(")");

			}
			DebugIfcId(compositeProfile, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMATERIALPROFILESET";
		}

		// Name
		public IfcLabel Name { get { return name; } }
		// Description
		public IfcText Description { get { return description; } }
		// MaterialProfiles
		public ListOf_IfcMaterialProfile_1_n MaterialProfiles { get { return materialProfiles; } }
		// CompositeProfile
		public IfcId CompositeProfile { get { return compositeProfile; } }
		/// <summary>
		/// Resolves CompositeProfile through ifcDB, giving null when it is absent or the record
		/// found is not an IfcCompositeProfileDef.
		/// </summary>
		public IfcCompositeProfileDef GetCompositeProfile()
		{
			if (compositeProfile != null)
				return ifcDB.GetEntity(compositeProfile.DbId) as IfcCompositeProfileDef;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// Name
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				name = new IfcLabel(str);
			// Description
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				description = new IfcText(str);
			// MaterialProfiles
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// The list object exists only once a list opening has been read.
				materialProfiles = new ListOf_IfcMaterialProfile_1_n();
				bool finished = false;
				while (!finished)
				{
					IfcId id;
					// Each element is followed either by a comma or by the list's closing
					// parenthesis, hence KommaParen; ReadIfcId sets finished at the end of the
					// list, and only ids it reports as read are added.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref finished))
						materialProfiles.Add(id);
				}
				// Consumes what follows the list with the outer delimiter, so the reader sits at
				// CompositeProfile afterwards.
				rs.reader.ReadListEnd(delimiter);
			}
			// CompositeProfile
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// CompositeProfile is the last attribute, so its delimiter follows the nesting rule.
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref compositeProfile);
		}
	}

	/// <summary>
	/// Its base IfcMaterialUsageDefinition reads nothing in ReadStep, so ForProfileSet is the first
	/// attribute consumed from the record.
	/// </summary>
	public class IfcMaterialProfileSetUsage : IfcMaterialUsageDefinition
	{
		IfcId forProfileSet; // : IfcMaterialProfileSet;
		IfcCardinalPointReference cardinalPoint; // : OPTIONAL IfcCardinalPointReference;
		IfcPositiveLengthMeasure referenceExtent; // : OPTIONAL IfcPositiveLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(forProfileSet, ref ds.firstAttrib);
			IfcType.DebugType(cardinalPoint, ref ds.firstAttrib);
			IfcType.DebugType(referenceExtent, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMATERIALPROFILESETUSAGE";
		}

		// ForProfileSet
		public IfcId ForProfileSet { get { return forProfileSet; } }
		/// <summary>
		/// Resolves ForProfileSet through ifcDB; null when absent or not an IfcMaterialProfileSet.
		/// </summary>
		public IfcMaterialProfileSet GetForProfileSet()
		{
			if (forProfileSet != null)
				return ifcDB.GetEntity(forProfileSet.DbId) as IfcMaterialProfileSet;
			return null;
		}
		// CardinalPoint
		public IfcCardinalPointReference CardinalPoint { get { return cardinalPoint; } }
		// ReferenceExtent
		public IfcPositiveLengthMeasure ReferenceExtent { get { return referenceExtent; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// ForProfileSet
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref forProfileSet);
			// CardinalPoint
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				cardinalPoint = new IfcCardinalPointReference(str);
			// ReferenceExtent
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// ReferenceExtent is read with Komma when IfcMaterialProfileSetUsageTapering is
			// reading, because ForProfileEndSet and CardinalEndPoint still follow.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				referenceExtent = new IfcPositiveLengthMeasure(str);
		}
	}

	/// <summary>
	/// Adds an end profile set and end cardinal point after the three inherited usage attributes.
	/// </summary>
	public class IfcMaterialProfileSetUsageTapering : IfcMaterialProfileSetUsage
	{
		IfcId forProfileEndSet; // : IfcMaterialProfileSet;
		IfcCardinalPointReference cardinalEndPoint; // : OPTIONAL IfcCardinalPointReference;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(forProfileEndSet, ref ds.firstAttrib);
			IfcType.DebugType(cardinalEndPoint, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMATERIALPROFILESETUSAGETAPERING";
		}

		// ForProfileEndSet
		public IfcId ForProfileEndSet { get { return forProfileEndSet; } }
		/// <summary>
		/// Resolves ForProfileEndSet through ifcDB; null when absent or of another type.
		/// </summary>
		public IfcMaterialProfileSet GetForProfileEndSet()
		{
			if (forProfileEndSet != null)
				return ifcDB.GetEntity(forProfileEndSet.DbId) as IfcMaterialProfileSet;
			return null;
		}
		// CardinalEndPoint
		public IfcCardinalPointReference CardinalEndPoint { get { return cardinalEndPoint; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// ForProfileEndSet
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref forProfileEndSet);
			// CardinalEndPoint
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// CardinalEndPoint is the last attribute, so it takes KommaParen when this class is
			// the outermost reader.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				cardinalEndPoint = new IfcCardinalPointReference(str);
		}
	}

	/// <summary>
	/// Adds the OffsetValues list after all of IfcMaterialProfile's attributes.
	/// </summary>
	public class IfcMaterialProfileWithOffsets : IfcMaterialProfile
	{
		ArrayOf_IfcLengthMeasure_1_2 offsetValues; // : ARRAY [1:2] OF OPTIONAL IfcLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			bool nextParam = true;
			if (IfcEntity.DebugListOpen(OffsetValues, ref ds.firstAttrib))
			{
				foreach (IfcLengthMeasure val in OffsetValues)
					IfcType.DebugType(val, ref nextParam);
				Console.Write(")");

			}

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMATERIALPROFILEWITHOFFSETS";
		}

		// OffsetValues
		public ArrayOf_IfcLengthMeasure_1_2 OffsetValues { get { return offsetValues; } }

		/// <summary>
		/// OffsetValues is this class's only attribute, so it is also the last one, and its
		/// delimiter is chosen before the list is opened.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// OffsetValues
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;

			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// The array is created only after a list opening was read; otherwise it stays
				// null.
				offsetValues = new ArrayOf_IfcLengthMeasure_1_2();
				bool finished = false;
				while (!finished)
				{
					string str;
					// Elements are read as strings until ReadAttrib reports the closing
					// parenthesis; only elements it reports as read are converted and appended.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out str, ref finished))
						offsetValues.Add(new IfcLengthMeasure(str));
				}
				// Consumes the delimiter after the list, which is the record's closing one when
				// nesting is 0.
				rs.reader.ReadListEnd(delimiter);
			}
		}
	}

	/// <summary>
	/// Material properties record that adds one required Material reference after the inherited
	/// extended-property attributes.
	/// </summary>
	public class IfcMaterialProperties : IfcExtendedProperties
	{
		IfcId material; // : IfcMaterialDefinition;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(material, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMATERIALPROPERTIES";
		}

		// Material
		public IfcId Material { get { return material; } }
		/// <summary>
		/// Casts to IfcMaterialDefinition, so any record of that type or a subclass is returned;
		/// null otherwise or when absent.
		/// </summary>
		public IfcMaterialDefinition GetMaterial()
		{
			if (material != null)
				return ifcDB.GetEntity(material.DbId) as IfcMaterialDefinition;
			return null;
		}

		/// <summary>
		/// Material is the only and therefore last own attribute, so its delimiter follows the
		/// nesting rule directly.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// Material
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;

			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref material);
		}

		/// <summary>
		/// Goes through the property path of IfcTransfer rather than the entity path. It stops at
		/// once when TransferProperty is false. Only the outermost call opens a property, named by
		/// TypeString and the inherited Name, and ends it, and it gives up if PropertyBegin returns
		/// false.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (!ts.TransferProperty()) return;

			if (ts.nestingProperty == 0 && !ts.PropertyBegin(TypeString(), Name.Val))
				return;

			ts.nestingProperty++;
			base.TransferData(ts);
			ts.nestingProperty--;

			if (ts.nestingProperty == 0)
				ts.PropertyEnd();
		}
	}

	/// <summary>
	/// Base for material usages; it has no attributes of its own to read.
	/// </summary>
	public class IfcMaterialUsageDefinition : IfcEntity
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// At the outermost level this prints " ... " to end the line instead of ")".
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCMATERIALUSAGEDEFINITION";
		}

		public override void ReadStep(IfcReadStruct rs)
		{

		}
	}

	/// <summary>
	/// Holds a value and a unit as select types, each built from whatever IfcBase the reader
	/// returns.
	/// </summary>
	public class IfcMeasureWithUnit : IfcEntity
	{
		IfcValue valueComponent; // : IfcValue;
		IfcUnit unitComponent; // : IfcUnit;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugSelect(valueComponent, ref ds.firstAttrib);
			DebugSelect(unitComponent, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMEASUREWITHUNIT";
		}

		// ValueComponent
		public IfcValue ValueComponent { get { return valueComponent; } }
		// UnitComponent
		public IfcUnit UnitComponent { get { return unitComponent; } }

		/// <summary>
		/// Neither raises nesting nor calls a base ReadStep, so the nesting value as found decides
		/// the delimiter of UnitComponent.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			IfcBase attrib;

			// ValueComponent
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out attrib))
				valueComponent = new IfcValue(attrib);
			// UnitComponent
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Both attributes may be either a reference or a named type, hence
			// ReadNextIfcIdOrNamedType.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out attrib))
				unitComponent = new IfcUnit(attrib);
		}
	}

	/// <summary>
	/// Fastener element adding an optional diameter, length and predefined type after the inherited
	/// element attributes.
	/// </summary>
	public class IfcMechanicalFastener : IfcElementComponent
	{
		IfcPositiveLengthMeasure nominalDiameter; // : OPTIONAL IfcPositiveLengthMeasure;
		IfcPositiveLengthMeasure nominalLength; // : OPTIONAL IfcPositiveLengthMeasure;
		/// <summary>
		/// An enum field is never null: when the attribute is absent it keeps its default value.
		/// </summary>
		IfcMechanicalFastenerTypeEnum predefinedType; // : OPTIONAL IfcMechanicalFastenerTypeEnum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
			IfcType.DebugType(nominalLength, ref ds.firstAttrib);
			// The "G" format prints the enum member's name.
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMECHANICALFASTENER";
		}

		// NominalDiameter
		public IfcPositiveLengthMeasure NominalDiameter { get { return nominalDiameter; } }
		// NominalLength
		public IfcPositiveLengthMeasure NominalLength { get { return nominalLength; } }
		// PredefinedType
		public IfcMechanicalFastenerTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// NominalDiameter
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				nominalDiameter = new IfcPositiveLengthMeasure(str);
			// NominalLength
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				nominalLength = new IfcPositiveLengthMeasure(str);
			// PredefinedType
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Enum.TryParse sets predefinedType to the enum's default when the text names no
			// member.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out str))
				Enum.TryParse(str, out predefinedType);
		}

		/// <summary>
		/// Entity path of the transfer: only the outermost call starts the entity, and it returns
		/// at once if EntityBegin refuses; the nesting raise keeps base classes from starting or
		/// ending it again.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			TypeTransferData(ts, nominalDiameter, "NominalDiameter");
			TypeTransferData(ts, nominalLength, "NominalLength");
			// The enum is exported unless the transfer ignores unset enums and the value is
			// not_set.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMechanicalFastenerTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				// Attached data and EntityEnd come only at the outermost level, after all
				// inherited and own attributes.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Type record whose attribute order differs from IfcMechanicalFastener: the required
	/// PredefinedType comes first, then diameter and length.
	/// </summary>
	public class IfcMechanicalFastenerType : IfcElementComponentType
	{
		IfcMechanicalFastenerTypeEnum predefinedType; // : IfcMechanicalFastenerTypeEnum;
		IfcPositiveLengthMeasure nominalDiameter; // : OPTIONAL IfcPositiveLengthMeasure;
		IfcPositiveLengthMeasure nominalLength; // : OPTIONAL IfcPositiveLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
			IfcType.DebugType(nominalLength, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMECHANICALFASTENERTYPE";
		}

		// PredefinedType
		public IfcMechanicalFastenerTypeEnum PredefinedType { get { return predefinedType; } }
		// NominalDiameter
		public IfcPositiveLengthMeasure NominalDiameter { get { return nominalDiameter; } }
		// NominalLength
		public IfcPositiveLengthMeasure NominalLength { get { return nominalLength; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// PredefinedType
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
				Enum.TryParse(str, out predefinedType);
			// NominalDiameter
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				nominalDiameter = new IfcPositiveLengthMeasure(str);
			// NominalLength
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				nominalLength = new IfcPositiveLengthMeasure(str);
		}

		/// <summary>
		/// Exports in the same order as ReadStep: enum first, then the two lengths.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMechanicalFastenerTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			TypeTransferData(ts, nominalDiameter, "NominalDiameter");
			TypeTransferData(ts, nominalLength, "NominalLength");

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Medical device element whose single own attribute is an optional predefined type.
	/// </summary>
	public class IfcMedicalDevice : IfcFlowTerminal
	{
		IfcMedicalDeviceTypeEnum predefinedType; // : OPTIONAL IfcMedicalDeviceTypeEnum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMEDICALDEVICE";
		}

		// PredefinedType
		public IfcMedicalDeviceTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// PredefinedType
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// PredefinedType is the only own attribute, so it is also the last and its delimiter
			// follows the nesting rule.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out str))
				Enum.TryParse(str, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMedicalDeviceTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Type record for medical devices; the same shape as IfcMedicalDevice except that
	/// PredefinedType is read as Required.
	/// </summary>
	public class IfcMedicalDeviceType : IfcFlowTerminalType
	{
		IfcMedicalDeviceTypeEnum predefinedType; // : IfcMedicalDeviceTypeEnum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMEDICALDEVICETYPE";
		}

		// PredefinedType
		public IfcMedicalDeviceTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// PredefinedType
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
				Enum.TryParse(str, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMedicalDeviceTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Member element whose single own attribute is an optional predefined type.
	/// </summary>
	public class IfcMember : IfcBuiltElement
	{
		IfcMemberTypeEnum predefinedType; // : OPTIONAL IfcMemberTypeEnum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMEMBER";
		}

		// PredefinedType
		public IfcMemberTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string str;

			// PredefinedType
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// If the enum is absent or does not parse, predefinedType holds the enum's default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out str))
				Enum.TryParse(str, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMemberTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Adds no attributes to IfcMember, only its own type string.
	/// </summary>
	public class IfcMemberStandardCase : IfcMember
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCMEMBERSTANDARDCASE";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is not raised here, so IfcMember sees the same level and, when this record
			// is outermost, reads PredefinedType with KommaParen to close the record.
			base.ReadStep(rs);
		}

		/// <summary>
		/// Raising nesting makes IfcMember's TransferData skip its own EntityBegin and EntityEnd,
		/// so one entity is exported under this class's type string.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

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
}
