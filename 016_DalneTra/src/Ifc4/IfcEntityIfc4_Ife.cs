using System;

namespace DalneTra.Ifc4
{
	using Core;
	using Step;
	using Ifc4.Enums;

	// NOT ABSTRACT

	public class IfcMonetaryUnit : IfcEntity
	{
		/// <summary>
		/// CONTAINER: IFCMONETARYUNIT
		/// AVA ModelObject type code: IfcMonetaryUnit
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This entity represents the currency unit in which monetary
		/// values are expressed.
		/// </remarks>
		#region Attribute definition

		// Currency
		private IfcLabel currency;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			// The nesting is raised around the base call so the base does not print the closing
			// parenthesis. Only the outermost DoDebug ends the line after all attributes.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(currency, ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCMONETARYUNIT";
		}
		// Currency
		public DalneTra.Ifc4.IfcLabel Currency { get {
			return currency; } }
		#endregion

		#region ReadStep
		/// <summary>
		/// There is no base call here, so Currency is the entity's only attribute. At top level it
		/// ends the record with ")".
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

			string str;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) {
				// Currency
				currency = new IfcLabel(str);
			}
		}
		#endregion

	} // end class IfcMonetaryUnit


	public class IfcMotorConnection : IfcEnergyConversionDevice
	{
		/// <summary>
		/// CONTAINER: IFCMOTORCONNECTION
		/// AVA ModelObject type code: IfcMotorConnection
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: A connection for motors allowing to connect different
		/// types of driving or driven equipment.
		/// </remarks>
		#region Attribute definition

		// PredefinedType
		private IfcMotorConnectionTypeEnum predefinedType;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCMOTORCONNECTION";
		}
		// PredefinedType
		public DalneTra.Ifc4.Enums.IfcMotorConnectionTypeEnum PredefinedType { get {
			return predefinedType; } }
		#endregion

		#region ReadStep
		/// <summary>
		/// The reader's nesting is raised around the base call so the base class reads its
		/// attributes as inner ones and ends each with a plain comma, leaving the closing
		/// parenthesis for the last attribute read here.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// KommaParen is used only at nesting zero, where this class's last attribute is the
			// last one in the STEP record. When a subclass is reading, the nesting is above zero
			// and a comma follows instead.
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

			string str;
			// This value is optional, so an omitted value leaves predefinedType at its default. If
			// the text does not match an enum member, Enum.TryParse also sets it to the enum's
			// default value, so a bad token is not reported.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str)) {
				// PredefinedType
				Enum.TryParse(str, out predefinedType);
			}
		}
		#endregion

		#region Transfer data
		public override void TransferData(IfcTransfer ts)
		{	// METHOD: Entity property value transfer.
			// At top level, a false result from EntityBegin skips the whole entity, so no
			// attributes, attached data or EntityEnd are sent for it. Nested calls come from a
			// subclass that has already opened the entity.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			// The nesting is raised so the base class adds its attributes without opening or
			// closing the entity itself.
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// PredefinedType
			if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcMotorConnectionTypeEnum.NOTSET)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			// Only the outermost call closes the entity, after attached data, so each entity is
			// begun and ended exactly once.
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion

	} // end class IfcMotorConnection


	public class IfcMotorConnectionType : IfcEnergyConversionDeviceType
	{
		/// <summary>
		/// CONTAINER: IFCMOTORCONNECTIONTYPE
		/// AVA ModelObject type code: IfcMotorConnectionType
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This defines the common attributes and commonality for a
		/// set of motor connections. It is used to define a motor connection type within
		/// a project library by specifying a set of common attributes, such as name and
		/// description, and commonality properties that are valid for each instance of
		/// this motor connection type to which this motor connection type is related.
		/// </remarks>
		#region Attribute definition

		// PredefinedType
		private IfcMotorConnectionTypeEnum predefinedType;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCMOTORCONNECTIONTYPE";
		}
		// PredefinedType
		public DalneTra.Ifc4.Enums.IfcMotorConnectionTypeEnum PredefinedType { get {
			return predefinedType; } }
		#endregion

		#region ReadStep
		/// <summary>
		/// This class follows the same nesting scheme as IfcMotorConnection. Here the enum is
		/// Required, but an unparsable token still falls back to the enum's default value.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

			string str;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str)) {
				// PredefinedType
				Enum.TryParse(str, out predefinedType);
			}
		}
		#endregion

		#region Transfer data
		public override void TransferData(IfcTransfer ts)
		{	// METHOD: Entity property value transfer.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// PredefinedType
			if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcMotorConnectionTypeEnum.NOTSET)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion

	} // end class IfcMotorConnectionType


	public class IfcNamedUnit : IfcEntity
	{
		/// <summary>
		/// CONTAINER: IFCNAMEDUNIT
		/// AVA ModelObject type code: IfcNamedUnit
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This entity defines units for maintaining consistency
		/// between instances of physical quantity. A unit is associated with a dimension
		/// which is a function of the seven base physical dimensions.
		/// </remarks>
		#region Attribute definition

		// Dimensions
		private IfcId dimensions;		// IfcDimensionalExponents
		// UnitType
		private IfcUnitEnum unitType;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(dimensions, ref ds.firstAttrib);
			DebugEnum(unitType.ToString("G"), ref ds.firstAttrib);
			// Entities that are only read as part of a subclass print " ... " instead of a closing
			// parenthesis at top level.
			if (ds.nesting == 0) System.Console.WriteLine(" ... ");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCNAMEDUNIT";
		}
		// Dimensions
		public DalneTra.Ifc4.IfcId Dimensions { get {
			return dimensions; } }
		/// <summary>
		/// Returns null when no reference was read, or when the referenced entity is not an
		/// IfcDimensionalExponents, because of the 'as' cast.
		/// </summary>
		public IfcDimensionalExponents GetDimensions()
		{
			if (dimensions == null) return null;
			return ifcDB.GetEntity(dimensions.DbId) as IfcDimensionalExponents;
		}
		// UnitType
		public DalneTra.Ifc4.Enums.IfcUnitEnum UnitType { get {
			return unitType; } }
		#endregion

		#region ReadStep
		/// <summary>
		/// This reader does not call base.ReadStep, so the record starts directly with Dimensions.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			// Dimensions is never the last attribute, so it always ends with a comma whatever the
			// nesting is.
			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref dimensions);

			// The delimiter switches only before UnitType, the last attribute of this entity. A
			// subclass reading with nesting above zero expects a comma here.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			string str;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str)) {
				// UnitType
				Enum.TryParse(str, out unitType);
			}
		}
		#endregion

	} // end class IfcNamedUnit


	public class IfcObject : IfcObjectDefinition
	{
		/// <summary>
		/// CONTAINER: IFCOBJECT
		/// AVA ModelObject type code: IfcObject
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: The IfcObject denotes objects that represent spatial
		/// structures as well as physical or abstract things. The objects do have a name
		/// and a description in addition to a GlobalId, identifying each instance of an
		/// object.
		/// </remarks>
		#region Attribute definition

		// ObjectType
		private IfcLabel objectType;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(objectType, ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(" ... ");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOBJECT";
		}
		// ObjectType
		public DalneTra.Ifc4.IfcLabel ObjectType { get {
			return objectType; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

			string str;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) {
				// ObjectType
				objectType = new IfcLabel(str);
			}
		}
		#endregion

		#region Transfer data
		public override void TransferData(IfcTransfer ts)
		{	// METHOD: Entity property value transfer.
			// At top level this class transfers nothing and never calls EntityBegin. Its
			// ObjectType is sent only when a subclass calls it with nesting above zero.
			if (ts.nesting == 0) return;
			base.TransferData(ts);
			// ObjectType is passed on even when it was omitted. How a null value is handled is
			// left to TypeTransferData.
			TypeTransferData(ts, objectType, "ObjectType");
		}
		#endregion

	} // end class IfcObject


	public class IfcObjectDefinition : IfcRoot
	{
		/// <summary>
		/// CONTAINER: IFCOBJECTDEFINITION
		/// AVA ModelObject type code: IfcObjectDefinition
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This entity is the direct supertype of all the main
		/// classes that exist within an IFC model, covering physical elements as well as
		/// abstract elements such as type definitions, properties and groupings.
		/// </remarks>
		#region Attribute definition
		// none.

		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) System.Console.WriteLine(" ... ");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOBJECTDEFINITION";
		}
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			base.ReadStep(rs);
		}
		#endregion

		#region Transfer data
		/// <summary>
		/// Like IfcObject, this class gives no output of its own at top level. It only forwards to
		/// IfcRoot for a subclass.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{	// METHOD: Entity property value transfer.
			if (ts.nesting == 0) return;
			base.TransferData(ts);
		}
		#endregion

	} // end class IfcObjectDefinition


	public class IfcObjectPlacement : IfcEntity
	{
		/// <summary>
		/// CONTAINER: IFCOBJECTPLACEMENT
		/// AVA ModelObject type code: IfcObjectPlacement
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: The IfcObjectPlacement defines the placement of an object
		/// either absolute within the world coordinate system, or relative to the
		/// placement of another object.
		/// </remarks>
		#region Attribute definition
		// none.

		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) System.Console.WriteLine(" ... ");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOBJECTPLACEMENT";
		}
		#endregion

		#region ReadStep
		/// <summary>
		/// IfcObjectPlacement has no attributes of its own, so nothing is consumed. A subclass's
		/// own attributes therefore begin at the start of the record.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
		}
		#endregion

	} // end class IfcObjectPlacement


	public class IfcObjective : IfcConstraint
	{
		/// <summary>
		/// CONTAINER: IFCOBJECTIVE
		/// AVA ModelObject type code: IfcObjective
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This object defines a specific objective placed upon an IFC
		/// project. An objective typically defines a target value that might be
		/// associated to a quantity of resources, such as a target cost value or a target
		/// time value.
		/// </remarks>
		#region Attribute definition

		// BenchmarkValues
		private ListOf_IfcConstraint_1_n benchmarkValues;
		// LogicalAggregator
		private IfcLogicalOperatorEnum logicalAggregator;
		// ObjectiveQualifier
		private IfcObjectiveEnum objectiveQualifier;
		// UserDefinedQualifier
		private IfcLabel userDefinedQualifier;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// This separate flag inserts commas between list items. ds.firstAttrib still controls
			// the comma before the list as a whole.
			bool first = true;
			if (DebugListOpen(BenchmarkValues, ref ds.firstAttrib)) {
				foreach (IfcId item in BenchmarkValues) DebugIfcId(item, ref first);
				System.Console.Write(")");
			}
			DebugEnum(logicalAggregator.ToString("G"), ref ds.firstAttrib);
			DebugEnum(objectiveQualifier.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(userDefinedQualifier, ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOBJECTIVE";
		}
		// BenchmarkValues
		public DalneTra.Ifc4.ListOf_IfcConstraint_1_n BenchmarkValues { get {
			return benchmarkValues; } }
		// LogicalAggregator
		public DalneTra.Ifc4.Enums.IfcLogicalOperatorEnum LogicalAggregator { get {
			return logicalAggregator; } }
		// ObjectiveQualifier
		public DalneTra.Ifc4.Enums.IfcObjectiveEnum ObjectiveQualifier { get {
			return objectiveQualifier; } }
		// UserDefinedQualifier
		public DalneTra.Ifc4.IfcLabel UserDefinedQualifier { get {
			return userDefinedQualifier; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// BenchmarkValues, LogicalAggregator and ObjectiveQualifier are never last, so they
			// always end with a comma.
			RStepDelimiter delim = RStepDelimiter.Komma;
			string str;
			// When the list is omitted, benchmarkValues stays null rather than empty. Code using
			// BenchmarkValues must check for null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)) {
				// BenchmarkValues
				benchmarkValues = new ListOf_IfcConstraint_1_n();
				bool stop = false;
				while (!stop) {
					IfcId item;
					// Items are separated by commas and the last one is closed by the list's ")".
					// ReadIfcId sets stop at that parenthesis, which ends the loop. An item that
					// is not read is skipped, not added.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
					 benchmarkValues.Add(item);
				}
				// This consumes the delimiter after the list's closing parenthesis, the comma
				// before LogicalAggregator.
				rs.reader.ReadListEnd(delim);
			}

			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str)) {
				// LogicalAggregator
				Enum.TryParse(str, out logicalAggregator);
			}

			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str)) {
				// ObjectiveQualifier
				Enum.TryParse(str, out objectiveQualifier);
			}

			// UserDefinedQualifier is the last attribute, so only it may close the record.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) {
				// UserDefinedQualifier
				userDefinedQualifier = new IfcLabel(str);
			}
		}
		#endregion

	} // end class IfcObjective


	public class IfcOccupant : IfcActor
	{
		/// <summary>
		/// CONTAINER: IFCOCCUPANT
		/// AVA ModelObject type code: IfcOccupant
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This defines the person or organization that serves as an
		/// occupant (resident).
		/// </remarks>
		#region Attribute definition

		// PredefinedType
		private IfcOccupantTypeEnum predefinedType;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOCCUPANT";
		}
		// PredefinedType
		public DalneTra.Ifc4.Enums.IfcOccupantTypeEnum PredefinedType { get {
			return predefinedType; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

			string str;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str)) {
				// PredefinedType
				Enum.TryParse(str, out predefinedType);
			}
		}
		#endregion

		#region Transfer data
		public override void TransferData(IfcTransfer ts)
		{	// METHOD: Entity property value transfer.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// PredefinedType
			if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcOccupantTypeEnum.NOTSET)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion

	} // end class IfcOccupant


	public class IfcOffsetCurve2D : IfcCurve
	{
		/// <summary>
		/// CONTAINER: IFCOFFSETCURVE2D
		/// AVA ModelObject type code: IfcOffsetCurve2D
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This is an offset curve with regard to a basis curve which
		/// is defined in 2-dimensional space.
		/// </remarks>
		#region Attribute definition

		// BasisCurve
		private IfcId basisCurve;		// IfcCurve
		// Distance
		private IfcLengthMeasure distance;
		// SelfIntersect
		private IfcLogical selfIntersect;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(basisCurve, ref ds.firstAttrib);
			IfcType.DebugType(distance, ref ds.firstAttrib);
			IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOFFSETCURVE2D";
		}
		// BasisCurve
		public DalneTra.Ifc4.IfcId BasisCurve { get {
			return basisCurve; } }
		/// <summary>
		/// Returns null when basisCurve was not read, or when the referenced entity is not an
		/// IfcCurve.
		/// </summary>
		public IfcCurve GetBasisCurve()
		{
			if (basisCurve == null) return null;
			return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
		}
		// Distance
		public DalneTra.Ifc4.IfcLengthMeasure Distance { get {
			return distance; } }
		// SelfIntersect
		public DalneTra.Ifc4.IfcLogical SelfIntersect { get {
			return selfIntersect; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// The attributes are read in STEP order: BasisCurve, Distance, then SelfIntersect.
			// Only SelfIntersect can take the closing parenthesis.
			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisCurve);

			string str;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) {
				// Distance
				distance = new IfcLengthMeasure(str);
			}

			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) {
				// SelfIntersect
				selfIntersect = new IfcLogical(str);
			}
		}
		#endregion

	} // end class IfcOffsetCurve2D


	public class IfcOffsetCurve3D : IfcCurve
	{
		/// <summary>
		/// CONTAINER: IFCOFFSETCURVE3D
		/// AVA ModelObject type code: IfcOffsetCurve3D
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This is an offset curve with regard to a basis curve which
		/// is defined in 3-dimensional space.
		/// </remarks>
		#region Attribute definition

		// BasisCurve
		private IfcId basisCurve;		// IfcCurve
		// Distance
		private IfcLengthMeasure distance;
		// SelfIntersect
		private IfcLogical selfIntersect;
		// RefDirection
		private IfcId refDirection;		// IfcDirection
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(basisCurve, ref ds.firstAttrib);
			IfcType.DebugType(distance, ref ds.firstAttrib);
			IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
			DebugIfcId(refDirection, ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOFFSETCURVE3D";
		}
		// BasisCurve
		public DalneTra.Ifc4.IfcId BasisCurve { get {
			return basisCurve; } }
		public IfcCurve GetBasisCurve()
		{
			if (basisCurve == null) return null;
			return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
		}
		// Distance
		public DalneTra.Ifc4.IfcLengthMeasure Distance { get {
			return distance; } }
		// SelfIntersect
		public DalneTra.Ifc4.IfcLogical SelfIntersect { get {
			return selfIntersect; } }
		// RefDirection
		public DalneTra.Ifc4.IfcId RefDirection { get {
			return refDirection; } }
		/// <summary>
		/// Returns null when refDirection was not read, or when the referenced entity is not an
		/// IfcDirection.
		/// </summary>
		public IfcDirection GetRefDirection()
		{
			if (refDirection == null) return null;
			return ifcDB.GetEntity(refDirection.DbId) as IfcDirection;
		}
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// The order is the same as for the 2D offset curve, with RefDirection added at the
			// end. So the delimiter switch moves from SelfIntersect to RefDirection.
			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisCurve);

			string str;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) {
				// Distance
				distance = new IfcLengthMeasure(str);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) {
				// SelfIntersect
				selfIntersect = new IfcLogical(str);
			}

			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref refDirection);
		}
		#endregion

	} // end class IfcOffsetCurve3D


	public class IfcOpenShell : IfcConnectedFaceSet
	{
		/// <summary>
		/// CONTAINER: IFCOPENSHELL
		/// AVA ModelObject type code: IfcOpenShell
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: An open shell is a collection of connected faces that is not
		/// guaranteed to bound a volume.
		/// </remarks>
		#region Attribute definition
		// none.

		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOPENSHELL";
		}
		#endregion

		#region ReadStep
		/// <summary>
		/// This class adds no attributes, so reading is left entirely to IfcConnectedFaceSet at the
		/// caller's nesting. No increment is needed because nothing follows here.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			base.ReadStep(rs);
		}
		#endregion

	} // end class IfcOpenShell


	public class IfcOpeningElement : IfcFeatureElementSubtraction
	{
		/// <summary>
		/// CONTAINER: IFCOPENINGELEMENT
		/// AVA ModelObject type code: IfcOpeningElement
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: The opening element stands for an opening, recess or
		/// chase that voids another element.
		/// </remarks>
		#region Attribute definition

		// PredefinedType
		private IfcOpeningElementTypeEnum predefinedType;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOPENINGELEMENT";
		}
		// PredefinedType
		public DalneTra.Ifc4.Enums.IfcOpeningElementTypeEnum PredefinedType { get {
			return predefinedType; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

			string str;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str)) {
				// PredefinedType
				Enum.TryParse(str, out predefinedType);
			}
		}
		#endregion

		#region Transfer data
		public override void TransferData(IfcTransfer ts)
		{	// METHOD: Entity property value transfer.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// PredefinedType
			if (!ts.IgnoreEnumsNotSet() || predefinedType != DalneTra.Ifc4.Enums.IfcOpeningElementTypeEnum.NOTSET)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion

	} // end class IfcOpeningElement


	public class IfcOpeningStandardCase : IfcOpeningElement
	{
		/// <summary>
		/// CONTAINER: IFCOPENINGSTANDARDCASE
		/// AVA ModelObject type code: IfcOpeningStandardCase
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This class defines a standard case for openings with a
		/// restricted, parametric geometric representation.
		/// </remarks>
		#region Attribute definition
		// none.

		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOPENINGSTANDARDCASE";
		}
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			// No nesting increment is needed here, because IfcOpeningElement reads the last
			// attribute and chooses the closing delimiter at the current nesting.
			base.ReadStep(rs);
		}
		#endregion

		#region Transfer data
		public override void TransferData(IfcTransfer ts)
		{	// METHOD: Entity property value transfer.
			// EntityBegin is called with this class's TypeString, so the entity is labelled
			// IFCOPENINGSTANDARDCASE. Inside the base call the nesting is above zero, so the base
			// neither reopens nor closes it.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion

	} // end class IfcOpeningStandardCase


	public class IfcOrganization : IfcEntity
	{
		/// <summary>
		/// CONTAINER: IFCORGANIZATION
		/// AVA ModelObject type code: IfcOrganization
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: A named and structured grouping with a corporate identity,
		/// such as a company or a government association.
		/// </remarks>
		#region Attribute definition

		// Identification
		private IfcIdentifier identification;
		// Name
		private IfcLabel name;
		// Description
		private IfcText description;
		// Roles
		private ListOf_IfcActorRole_1_n roles;
		// Addresses
		private ListOf_IfcAddress_1_n addresses;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(identification, ref ds.firstAttrib);
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			bool first = true;
			if (DebugListOpen(Roles, ref ds.firstAttrib)) {
				foreach (IfcId item in Roles) DebugIfcId(item, ref first);
				System.Console.Write(")");
			}
			// The item-comma flag is reset so the first address is not preceded by a comma left
			// over from the roles list.
			first = true;
			if (DebugListOpen(Addresses, ref ds.firstAttrib)) {
				foreach (IfcId item in Addresses) DebugIfcId(item, ref first);
				System.Console.Write(")");
			}
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCORGANIZATION";
		}
		// Identification
		public DalneTra.Ifc4.IfcIdentifier Identification { get {
			return identification; } }
		// Name
		public DalneTra.Ifc4.IfcLabel Name { get {
			return name; } }
		// Description
		public DalneTra.Ifc4.IfcText Description { get {
			return description; } }
		// Roles
		public DalneTra.Ifc4.ListOf_IfcActorRole_1_n Roles { get {
			return roles; } }
		// Addresses
		public DalneTra.Ifc4.ListOf_IfcAddress_1_n Addresses { get {
			return addresses; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			// This class does not call base.ReadStep. Identification is the first field in the
			// record.
			RStepDelimiter delim = RStepDelimiter.Komma;
			string str;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) {
				// Identification
				identification = new IfcIdentifier(str);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) {
				// Name
				name = new IfcLabel(str);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) {
				// Description
				description = new IfcText(str);
			}

			// Roles, like Addresses below, stays null when omitted. When present, it holds only
			// the references that ReadIfcId returns successfully.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)) {
				// Roles
				roles = new ListOf_IfcActorRole_1_n();
				bool stop = false;
				while (!stop) {
					IfcId item;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
					 roles.Add(item);
				}
				// After Roles the delimiter is always a comma, because Addresses follows.
				rs.reader.ReadListEnd(delim);
			}

			// Addresses is the last attribute, so its list end takes the closing parenthesis at
			// top level.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)) {
				// Addresses
				addresses = new ListOf_IfcAddress_1_n();
				bool stop = false;
				while (!stop) {
					IfcId item;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
					 addresses.Add(item);
				}
				rs.reader.ReadListEnd(delim);
			}
		}
		#endregion

	} // end class IfcOrganization


	public class IfcOrganizationRelationship : IfcResourceLevelRelationship
	{
		/// <summary>
		/// CONTAINER: IFCORGANIZATIONRELATIONSHIP
		/// AVA ModelObject type code: IfcOrganizationRelationship
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: The relationship between a relating organization and its
		/// related organizations.
		/// </remarks>
		#region Attribute definition

		// RelatingOrganization
		private IfcId relatingOrganization;		// IfcOrganization
		// RelatedOrganizations
		private SetOf_IfcOrganization_1_n relatedOrganizations;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(relatingOrganization, ref ds.firstAttrib);
			bool first = true;
			if (DebugListOpen(RelatedOrganizations, ref ds.firstAttrib)) {
				foreach (IfcId item in RelatedOrganizations) DebugIfcId(item, ref first);
				System.Console.Write(")");
			}
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCORGANIZATIONRELATIONSHIP";
		}
		// RelatingOrganization
		public DalneTra.Ifc4.IfcId RelatingOrganization { get {
			return relatingOrganization; } }
		/// <summary>
		/// Returns null when the reference is missing, or when it resolves to something other than
		/// an IfcOrganization.
		/// </summary>
		public IfcOrganization GetRelatingOrganization()
		{
			if (relatingOrganization == null) return null;
			return ifcDB.GetEntity(relatingOrganization.DbId) as IfcOrganization;
		}
		// RelatedOrganizations
		public DalneTra.Ifc4.SetOf_IfcOrganization_1_n RelatedOrganizations { get {
			return relatedOrganizations; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingOrganization);

			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			// RelatedOrganizations is Required, but its items are still read as optional. A list
			// whose entries could not be read leaves a created set that may hold fewer items than
			// the file lists, or none.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
				// RelatedOrganizations
				relatedOrganizations = new SetOf_IfcOrganization_1_n();
				bool stop = false;
				while (!stop) {
					IfcId item;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
					 relatedOrganizations.Add(item);
				}
				rs.reader.ReadListEnd(delim);
			}
		}
		#endregion

	} // end class IfcOrganizationRelationship


	public class IfcOrientedEdge : IfcEdge
	{
		/// <summary>
		/// CONTAINER: IFCORIENTEDEDGE
		/// AVA ModelObject type code: IfcOrientedEdge
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: An oriented edge is an edge constructed from another edge
		/// and contains a BOOLEAN orientation flag to indicate whether or not the
		/// orientation of the constructed edge agrees with the orientation of the
		/// original edge.
		/// </remarks>
		#region Attribute definition

		// EdgeElement
		private IfcId edgeElement;		// IfcEdge
		// Orientation
		private IfcBoolean orientation;
		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(edgeElement, ref ds.firstAttrib);
			IfcType.DebugType(orientation, ref ds.firstAttrib);
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCORIENTEDEDGE";
		}
		// EdgeElement
		public DalneTra.Ifc4.IfcId EdgeElement { get {
			return edgeElement; } }
		/// <summary>
		/// Returns null when the reference is missing, or when it does not resolve to an IfcEdge.
		/// </summary>
		public IfcEdge GetEdgeElement()
		{
			if (edgeElement == null) return null;
			return ifcDB.GetEntity(edgeElement.DbId) as IfcEdge;
		}
		// Orientation
		public DalneTra.Ifc4.IfcBoolean Orientation { get {
			return orientation; } }
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref edgeElement);

			// Orientation closes the record at top level. EdgeElement before it is always followed
			// by a comma.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			string str;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) {
				// Orientation
				orientation = new IfcBoolean(str);
			}
		}
		#endregion

	} // end class IfcOrientedEdge


	public class IfcOuterBoundaryCurve : IfcBoundaryCurve
	{
		/// <summary>
		/// CONTAINER: IFCOUTERBOUNDARYCURVE
		/// AVA ModelObject type code: IfcOuterBoundaryCurve
		/// </summary>
		/// <remarks>
		/// IFC SPECIFICATION: This is a usage of a boundary curve for an outer bound of a
		/// surface.
		/// </remarks>
		#region Attribute definition
		// none.

		#endregion

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) System.Console.WriteLine(")");
		}
		#endregion

		#region Properties
		public override string TypeString()
		{	// Entity type name.
			return "IFCOUTERBOUNDARYCURVE";
		}
		#endregion

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{	// METHOD: Entity reading from STEP file.
			// No attributes of its own, so the base reader decides the closing delimiter at the
			// current nesting.
			base.ReadStep(rs);
		}
		#endregion

	} // end class IfcOuterBoundaryCurve
} // end namespace DalneTra.Ifc4
