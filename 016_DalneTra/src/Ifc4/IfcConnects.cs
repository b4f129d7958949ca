using System;
using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// ENTITY IfcRelConnects
	public class IfcRelConnects : IfcRelationship
	{
		//=============================================
		//ATTRIBUTES
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// This level adds no attributes of its own; nesting is still raised so the base leaves
			// the line open.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Printed at nesting zero when this abstract level is the outermost, to show the
			// record was not closed by a concrete subclass.
			if (ds.nesting == 0) { Console.WriteLine(" ... "); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTS";
		}

		//=============================================
		//ATTRIBUTE STRINGS
		//=============================================
		//ATTRIBUTE ACCESS
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			// No nesting change here, so at the outermost level the base itself treats its last
			// attribute as the one closing the record.
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
		}
	}
	// ENTITY IfcRelConnectsElements
	public class IfcRelConnectsElements : IfcRelConnects
	{
		//=============================================
		//ATTRIBUTES
		private IfcId connectionGeometry;   // optional, actually IfcConnectionGeometry
		/// <summary>
		/// Relating and related elements are required; geometry is optional and may be left null.
		/// </summary>
		private IfcId relatingElement;   // mandatory, IfcElement or derived
		private IfcId relatedElement;   // mandatory, IfcElement or derived
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(this.connectionGeometry, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.relatingElement, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.relatedElement, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTSELEMENTS";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// ConnectionGeometry     : IfcConnectionGeometry

		// RelatingElement     : IfcElement

		// RelatedElement     : IfcElement

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute ConnectionGeometry: IfcConnectionGeometry</summary>
		public IfcId ConnectionGeometry { get { return connectionGeometry; } }
		/// <summary>Attribute ConnectionGeometry: IfcConnectionGeometry, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcConnectionGeometry GetConnectionGeometry()
		{
			if (connectionGeometry != null) { return ifcDB.GetEntity(connectionGeometry.DbId) as IfcConnectionGeometry; }
			return null;
		}

		/// <summary>Attribute RelatingElement : IfcElement</summary>
		public IfcId RelatingElement { get { return relatingElement; } }
		/// <summary>Attribute RelatingElement : IfcElement, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcElement GetRelatingElement()
		{
			if (relatingElement != null) { return ifcDB.GetEntity(relatingElement.DbId) as IfcElement; }
			return null;
		}
		/// <summary>Attribute RelatedElement : IfcElement</summary>
		public IfcId RelatedElement { get { return relatedElement; } }
		/// <summary>Attribute RelatedElement : IfcElement, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcElement GetRelatedElement()
		{
			if (relatedElement != null) { return ifcDB.GetEntity(relatedElement.DbId) as IfcElement; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			// The optional geometry is read first with a comma because two required attributes
			// still follow.
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref this.connectionGeometry);   // Attribute 6
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatingElement);   // Attribute 7
			// Only attribute 8 can end the record, so the delimiter switches just before it.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatedElement);   // Attribute 8
		}
	}
	// ENTITY IfcRelConnectsPathElements
	public class IfcRelConnectsPathElements : IfcRelConnectsElements
	{
		//=============================================
		//ATTRIBUTES
		private ListOf_IfcInteger_0_n relatingPriorities;   // mandatory
		/// <summary>
		/// Both priority lists are required, but each may hold zero items.
		/// </summary>
		private ListOf_IfcInteger_0_n relatedPriorities;   // mandatory
		/// <summary>
		/// Declared related before relating, and read and printed in that same order, which must
		/// match the record layout.
		/// </summary>
		private DalneTra.Ifc4.Enums.IfcConnectionTypeEnum relatedConnectionType;   // mandatory
		private DalneTra.Ifc4.Enums.IfcConnectionTypeEnum relatingConnectionType;   // mandatory
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The list flag is reset before each list so each opens without a leading comma.
			bool first = true;
			// List of IfcInteger
			if (DebugListOpen(this.RelatingPriorities, ref ds.firstAttrib))
			{
				foreach (IfcInteger item in this.RelatingPriorities)
				{
					IfcType.DebugType(item, ref first);
				}
				Console.Write(")");
			}
			first = true;
			// List of IfcInteger
			if (DebugListOpen(this.RelatedPriorities, ref ds.firstAttrib))
			{
				foreach (IfcInteger item in this.RelatedPriorities)
				{
					IfcType.DebugType(item, ref first);
				}
				Console.Write(")");
			}
			// The "G" format prints the enum member name; a value that failed to parse prints as
			// the default member.
			DebugEnum(this.relatedConnectionType.ToString("G"), ref ds.firstAttrib);				// Attribute
			DebugEnum(this.relatingConnectionType.ToString("G"), ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTSPATHELEMENTS";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingPriorities     : LIST [0:?] OF IfcInteger

		// RelatedPriorities     : LIST [0:?] OF IfcInteger

		// RelatedConnectionType

		// RelatingConnectionType

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingPriorities : LIST [0:?] OF IfcInteger</summary>
		public ListOf_IfcInteger_0_n RelatingPriorities { get { return relatingPriorities; } }
		/// <summary>Attribute RelatedPriorities : LIST [0:?] OF IfcInteger</summary>
		public ListOf_IfcInteger_0_n RelatedPriorities { get { return relatedPriorities; } }
		/// <summary>Attribute RelatedConnectionType</summary>
		public DalneTra.Ifc4.Enums.IfcConnectionTypeEnum RelatedConnectionType { get { return relatedConnectionType; } }
		/// <summary>Attribute RelatingConnectionType</summary>
		public DalneTra.Ifc4.Enums.IfcConnectionTypeEnum RelatingConnectionType { get { return relatingConnectionType; } }
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			// Both lists are read with a comma delimiter since the two enums always follow them.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				relatingPriorities = new ListOf_IfcInteger_0_n();
				string textLower;
				bool end = false;
				while (!end)
				{
					// Empty slots are skipped; end is set by the reader when the list closing
					// parenthesis is reached.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out textLower, ref end))
					{
						// Integers are kept as text wrapped in IfcInteger; no numeric check is
						// made here.
						relatingPriorities.Add(new IfcInteger(textLower));
					}
				}
				rs.reader.ReadListEnd(delim);
			}
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				relatedPriorities = new ListOf_IfcInteger_0_n();
				string textLower;
				bool end = false;
				while (!end)
				{
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out textLower, ref end))
					{
						relatedPriorities.Add(new IfcInteger(textLower));
					}
				}
				rs.reader.ReadListEnd(delim);
			}
			// Enum
			string textUpper;
			// TryParse is case sensitive, so a text that does not match a member name leaves the
			// default value without any error.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out textUpper)) { Enum.TryParse(textUpper, out this.relatedConnectionType); }
			// Only the relating connection type closes the record, so the delimiter switches after
			// the related one.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			// Enum
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out textUpper)) { Enum.TryParse(textUpper, out this.relatingConnectionType); }
		}
	}
	// ENTITY IfcRelConnectsPortToElement
	public class IfcRelConnectsPortToElement : IfcRelConnects
	{
		//=============================================
		//ATTRIBUTES
		private IfcId relatingPort;   // mandatory
		/// <summary>
		/// Typed as IfcDistributionElement when resolved, unlike the IfcElement used by the element
		/// connection.
		/// </summary>
		private IfcId relatedElement;   // mandatory
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(this.relatingPort, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.relatedElement, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTSPORTTOELEMENT";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingPort     : IfcPort

		// RelatedElement     : IfcDistributionElement

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingPort : IfcPort</summary>
		public IfcId RelatingPort { get { return relatingPort; } }
		/// <summary>Attribute RelatingPort : IfcPort, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcPort GetRelatingPort()
		{
			if (relatingPort != null) { return ifcDB.GetEntity(relatingPort.DbId) as IfcPort; }
			return null;
		}
		/// <summary>Attribute RelatedElement : IfcDistributionElement</summary>
		public IfcId RelatedElement { get { return relatedElement; } }
		/// <summary>Attribute RelatedElement : IfcDistributionElement, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcDistributionElement GetRelatedElement()
		{
			// An id that resolves to an element outside IfcDistributionElement returns null
			// because of the as cast.
			if (relatedElement != null) { return ifcDB.GetEntity(relatedElement.DbId) as IfcDistributionElement; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			// The port is never last, so it is read with a comma regardless of nesting.
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatingPort);   // Attribute 6
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatedElement);   // Attribute 7
		}
	}
	// ENTITY IfcRelConnectsPorts
	public class IfcRelConnectsPorts : IfcRelConnects
	{
		//=============================================
		//ATTRIBUTES
		private IfcId relatingPort;   // mandatory
		private IfcId relatedPort;   // mandatory
		/// <summary>
		/// Optional and last, so an omitted value leaves it null while still consuming the closing
		/// parenthesis.
		/// </summary>
		private IfcId realizingElement;   // optional
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(this.relatingPort, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.relatedPort, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.realizingElement, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTSPORTS";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingPort     : IfcPort

		// RelatedPort     : IfcPort

		// RealizingElement     : IfcElement

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingPort : IfcPort</summary>
		public IfcId RelatingPort { get { return relatingPort; } }
		/// <summary>Attribute RelatingPort : IfcPort, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcPort GetRelatingPort()
		{
			if (relatingPort != null) { return ifcDB.GetEntity(relatingPort.DbId) as IfcPort; }
			return null;
		}
		/// <summary>Attribute RelatedPort : IfcPort</summary>
		public IfcId RelatedPort { get { return relatedPort; } }
		/// <summary>Attribute RelatedPort : IfcPort, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcPort GetRelatedPort()
		{
			if (relatedPort != null) { return ifcDB.GetEntity(relatedPort.DbId) as IfcPort; }
			return null;
		}
		/// <summary>Attribute RealizingElement: IfcElement</summary>
		public IfcId RealizingElement { get { return realizingElement; } }
		/// <summary>Attribute RealizingElement: IfcElement, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcElement GetRealizingElement()
		{
			if (realizingElement != null) { return ifcDB.GetEntity(realizingElement.DbId) as IfcElement; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatingPort);   // Attribute 6
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatedPort);   // Attribute 7
			// The delimiter switches only for attribute 8, the final one.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref this.realizingElement);   // Attribute 8
		}
	}
	// ENTITY IfcRelConnectsStructuralActivity
	public class IfcRelConnectsStructuralActivity : IfcRelConnects
	{
		//=============================================
		//ATTRIBUTES
		private IfcStructuralActivityAssignmentSelect relatingElement;   // mandatory, SELECT
		/// <summary>
		/// The relating element is a select wrapper while the activity is a bare id resolved on
		/// demand.
		/// </summary>
		private IfcId relatedStructuralActivity;   // mandatory
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(this.relatingElement, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.relatedStructuralActivity, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTSSTRUCTURALACTIVITY";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingElement : IfcStructuralActivityAssignmentSelect

		// RelatedStructuralActivity     : IfcStructuralActivity

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingElement : IfcStructuralActivityAssignmentSelect</summary>
		public IfcStructuralActivityAssignmentSelect RelatingElement { get { return relatingElement; } }
		/// <summary>Attribute RelatedStructuralActivity : IfcStructuralActivity</summary>
		public IfcId RelatedStructuralActivity { get { return relatedStructuralActivity; } }
		/// <summary>Attribute RelatedStructuralActivity : IfcStructuralActivity, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcStructuralActivity GetRelatedStructuralActivity()
		{
			if (relatedStructuralActivity != null) { return ifcDB.GetEntity(relatedStructuralActivity.DbId) as IfcStructuralActivity; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			IfcBase n;
			// The relating element may be an id or a named type; a failed read leaves the field
			// null.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out n))           // Attribute 6
			{
				this.relatingElement = new IfcStructuralActivityAssignmentSelect(n);
			}
			// Attribute 7 is the last, so only it gets the closing delimiter at nesting zero.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatedStructuralActivity);   // Attribute 7
		}
	}
	// ENTITY IfcRelConnectsStructuralMember
	public class IfcRelConnectsStructuralMember : IfcRelConnects
	{
		//=============================================
		//ATTRIBUTES
		private IfcId relatingStructuralMember;   // mandatory, IfcStructuralMember or derived
		/// <summary>
		/// Two required ids are followed by four optional ones; any optional one may stay null.
		/// </summary>
		private IfcId relatedStructuralConnection;   // mandatory, IfcStructuralConnection or derived
		private IfcId appliedCondition;   // optional, IfcBoundaryCondition or derived
		private IfcId additionalConditions;   // optional, IfcStructuralConnectionCondition or derived
		/// <summary>
		/// Kept as text wrapped in IfcLengthMeasure; an omitted value leaves the field null.
		/// </summary>
		private IfcLengthMeasure supportedLength;   // optional
		private IfcId conditionCoordinateSystem;   // optional, IfcAxis2Placement3D
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(this.relatingStructuralMember, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.relatedStructuralConnection, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.appliedCondition, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.additionalConditions, ref ds.firstAttrib);				// Attribute
			IfcType.DebugType(this.supportedLength, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.conditionCoordinateSystem, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTSSTRUCTURALMEMBER";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingStructuralMember     : IfcStructuralMember

		// RelatedStructuralConnection     : IfcStructuralConnection

		// AppliedCondition : OPTIONAL IfcBoundaryCondition

		// AdditionalConditions     : IfcStructuralConnectionCondition

		// SupportedLength : OPTIONAL IfcLengthMeasure

		// ConditionCoordinateSystem     : IfcAxis2Placement3D

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingStructuralMember : IfcStructuralMember</summary>
		public IfcId RelatingStructuralMember { get { return relatingStructuralMember; } }
		/// <summary>Attribute RelatingStructuralMember : IfcStructuralMember, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcStructuralMember GetRelatingStructuralMember()
		{
			if (relatingStructuralMember != null) { return ifcDB.GetEntity(relatingStructuralMember.DbId) as IfcStructuralMember; }
			return null;
		}
		/// <summary>Attribute RelatedStructuralConnection : IfcStructuralConnection</summary>
		public IfcId RelatedStructuralConnection { get { return relatedStructuralConnection; } }
		/// <summary>Attribute RelatedStructuralConnection : IfcStructuralConnection, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcStructuralConnection GetRelatedStructuralConnection()
		{
			if (relatedStructuralConnection != null) { return ifcDB.GetEntity(relatedStructuralConnection.DbId) as IfcStructuralConnection; }
			return null;
		}

		/// <summary>Attribute AppliedCondition: OPTIONAL IfcBoundaryCondition</summary>
		public IfcId AppliedCondition { get { return appliedCondition; } }
		/// <summary>Attribute AppliedCondition: OPTIONAL IfcBoundaryCondition, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcBoundaryCondition GetAppliedCondition()
		{
			if (appliedCondition != null) { return ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition; }
			return null;
		}
		/// <summary>Attribute AdditionalConditions : IfcStructuralConnectionCondition</summary>
		public IfcId AdditionalConditions { get { return additionalConditions; } }
		/// <summary>Attribute AdditionalConditions : IfcStructuralConnectionCondition, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcStructuralConnectionCondition GetAdditionalConditions()
		{
			if (additionalConditions != null) { return ifcDB.GetEntity(additionalConditions.DbId) as IfcStructuralConnectionCondition; }
			return null;
		}
		/// <summary>Attribute SupportedLength: OPTIONAL IfcLengthMeasure</summary>
		public IfcLengthMeasure SupportedLength { get { return supportedLength; } }

		/// <summary>Attribute ConditionCoordinateSystem: IfcAxis2Placement3D</summary>
		public IfcId ConditionCoordinateSystem { get { return conditionCoordinateSystem; } }
		/// <summary>Attribute ConditionCoordinateSystem: IfcAxis2Placement3D, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcAxis2Placement3D GetConditionCoordinateSystem()
		{
			if (conditionCoordinateSystem != null) { return ifcDB.GetEntity(conditionCoordinateSystem.DbId) as IfcAxis2Placement3D; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatingStructuralMember);   // Attribute 6
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatedStructuralConnection);   // Attribute 7
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref this.appliedCondition);   // Attribute 8
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref this.additionalConditions);   // Attribute 9
			string text;
			// Supported length precedes the coordinate system, so it always ends with a comma.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))   // Attribute 10
			{
				this.supportedLength = new IfcLengthMeasure(text);
			}
			// The coordinate system is the final attribute of this entity, so it alone may close
			// the record.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref this.conditionCoordinateSystem);   // Attribute 11
		}
	}
	// ENTITY IfcRelConnectsWithEccentricity
	public class IfcRelConnectsWithEccentricity : IfcRelConnectsStructuralMember
	{
		//=============================================
		//ATTRIBUTES
		private IfcId connectionConstraint;   // IfcConnectionGeometry
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Nesting is raised so the structural member base prints its six attributes without
			// closing the line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(this.connectionConstraint, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELCONNECTSWITHECCENTRICITY";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// ConnectionConstraint     : IfcConnectionGeometry

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute ConnectionConstraint: IfcConnectionGeometry</summary>
		public IfcId ConnectionConstraint { get { return connectionConstraint; } }
		/// <summary>Attribute ConnectionConstraint: IfcConnectionGeometry, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcConnectionGeometry GetConnectionConstraint()
		{
			if (connectionConstraint != null) { return ifcDB.GetEntity(connectionConstraint.DbId) as IfcConnectionGeometry; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			// With nesting raised, the structural member reader reads attributes 6 to 11 and ends
			// at a comma, leaving attribute 12 for this class.
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			// The constraint is the final attribute, so at nesting zero it is read with the
			// delimiter that consumes the closing parenthesis.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.connectionConstraint);   // Attribute 12
		}
	}
}
