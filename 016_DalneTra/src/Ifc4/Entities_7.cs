/*
 * Holds the classes for ten STEP entities, from outlets and owner history to permits and persons.
 * Each class fills its private fields from a STEP record in ReadStep and prints them in DoDebug,
 * and five of the classes also write them to an IfcTransfer in TransferData. Classes with an
 * entity base call the base method first, so inherited attributes come before their own. A shared
 * nesting counter is raised around each base call, so only the outermost, most derived class sees
 * zero and closes the record: it reads the last attribute together with the closing parenthesis,
 * prints ")", or calls EntityEnd. References to other entities are kept as IfcId values and
 * resolved on request through ifcDB.GetEntity.
 */
using System;

using DalneTra.Step;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
	using DalneTra.Core;
	using DalneTra.Ifc4;
	using DalneTra.Ifc4.Enums;
	using DalneTra.Step;

	using System;


	// ENTITY IfcOutlet
	public class IfcOutlet : IfcFlowTerminal
	{
		/// <summary>
		/// Left at the enum's default until ReadStep parses a value. The attribute is optional, so
		/// an omitted value also leaves the default.
		/// </summary>
		private IfcOutletTypeEnum  predefinedType;      
		
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting makes the base see a non-zero level, so it prints its attributes but
			// leaves the closing parenthesis to this class.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Passing ds.firstAttrib by ref shares the first-attribute flag with the base output,
			// so separators stay correct across the inherited and own attributes.
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCOUTLET";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcOutletTypeEnum PredefinedType 
		{		
			get
			{
				return predefinedType;
			}		
		}
        
		// method to fill the entity with data		
		public override void ReadStep(IfcReadStruct rs)
		{
			// The same nesting scheme as DoDebug. The base reads its attributes with plain comma
			// delimiters, because nesting is 1 while it runs.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			
			// Example: read at top level, nesting is 1 inside base.ReadStep and back to 0 here, so
			// PredefinedType, the last attribute, is read with KommaParen and also consumes the
			// record's closing parenthesis.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;			
			
			// ReadNextEnum returns false when the optional value is absent, and the field then
			// keeps its default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string enumStr))
			{
				// The string is parsed by enum member name, and the bool that TryParse returns is
				// not checked.
				Enum.TryParse(enumStr, out predefinedType);
			}
		} // readStep()
		
		// method to transfer the data during a data exchange
		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity. When EntityBegin refuses the type, nothing
			// of this entity or its bases is written.
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			// With IgnoreEnumsNotSet true, a NotDefined value is skipped. Otherwise the member
			// name from ToString("G") is written whatever its value.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcOutletTypeEnum.NotDefined)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			// Attached data and the entity end are written once, by the top-level call, after all
			// attributes of every class level.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}						
		}
		
	}
	// ENDENTITY IfcOutlet
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcOutletType
	public class IfcOutletType : IfcFlowTerminalType
	{
		private IfcOutletTypeEnum predefinedType;
		
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCOUTLETTYPE";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcOutletTypeEnum PredefinedType 
		{		
			get
			{
				return predefinedType;
			}		
		}
		
		// method to fill the entity with data		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			// Unlike IfcOutlet, this attribute is read as Required, though parsing and storage are
			// the same.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumStr))
			{
				Enum.TryParse(enumStr, out predefinedType);
			}
		} // readStep()
		
		// method to transfer the data during a data exchange
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcOutletTypeEnum.NotDefined)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// ENDENTITY IfcOutletType
	
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcOwnerHistory
	public class IfcOwnerHistory : IfcEntity
	{
		/// <summary>
		/// Holds a reference to another entity, resolved by GetOwningUser.
		/// </summary>
		private IfcId owningUser;
		private IfcId owningApplication;
		private IfcStateEnum state;
		private IfcChangeActionEnum changeAction;
		/// <summary>
		/// The optional fields start as null and stay null when their attribute is absent in the
		/// record.
		/// </summary>
		private IfcTimeStamp lastModifiedDate = null;
		private IfcId lastModifyingUser = null;
		private IfcId lastModifyingApplication = null;
		private IfcTimeStamp creationDate;
				
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(owningUser, ref ds.firstAttrib);
			DebugIfcId(owningApplication, ref ds.firstAttrib);
			DebugEnum(state.ToString("G"), ref ds.firstAttrib);
			DebugEnum(changeAction.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(lastModifiedDate, ref ds.firstAttrib);
			DebugIfcId(lastModifyingUser, ref ds.firstAttrib);
			DebugIfcId(lastModifyingApplication, ref ds.firstAttrib);
			IfcType.DebugType(creationDate, ref ds.firstAttrib);
			
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCOWNERHISTORY";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcId OwningUser 
		{		
			get
			{
				return owningUser;
			}		
		}
		
		// pointer to data entity
		public IfcPersonAndOrganization GetOwningUser()
		{ 
			// The lookup is by DbId. The `as` cast gives null if the stored entity is not an
			// IfcPersonAndOrganization, as does a null id.
			if (owningUser != null)
				return ifcDB.GetEntity(owningUser.DbId) as IfcPersonAndOrganization;	
			else
				return null;
		} // GetOwningUser()
		
		public IfcId OwningApplication 
		{		
			get
			{
				return owningApplication;
			}		
		}
		
		// pointer to data entity
		public IfcApplication GetOwningApplication()
		{ 
			if (owningApplication != null)
				return ifcDB.GetEntity(owningApplication.DbId) as IfcApplication;	
			else
				return null;
		} // GetOwningApplication()
		
		public IfcStateEnum State 
		{		
			get
			{
				return state;
			}		
		}
		
		public IfcChangeActionEnum ChangeAction 
		{		
			get
			{
				return changeAction;
			}		
		}
		
		public IfcTimeStamp LastModifiedDate 
		{		
			get
			{
				return lastModifiedDate;
			}		
		}
		
		public IfcId LastModifyingUser 
		{		
			get
			{
				return lastModifyingUser;
			}		
		}
		
		// pointer to data entity
		public IfcPersonAndOrganization GetLastModifyingUser()
		{ 
			if (lastModifyingUser != null)
				return ifcDB.GetEntity(lastModifyingUser.DbId) as IfcPersonAndOrganization;	
			else
				return null;
		} // GetLastModifyingUser()
		
		public IfcId LastModifyingApplication 
		{		
			get
			{
				return lastModifyingApplication;
			}		
		}
		
		// pointer to data entity
		public IfcApplication GetLastModifyingApplication()
		{ 
			if (lastModifyingApplication != null)
				return ifcDB.GetEntity(lastModifyingApplication.DbId) as IfcApplication;	
			else
				return null;
		} // GetLastModifyingApplication()
		
		public IfcTimeStamp CreationDate 
		{		
			get
			{
				return creationDate;
			}		
		}
		
/* OPTIONAL WITH DERIVE ONLY FIELDS */ 
  
		// method to fill the entity with data
		public override void ReadStep(IfcReadStruct rs)
		{
			// No base.ReadStep call and no nesting change here, so all eight attributes come from
			// this method in record order.
			var delim = RStepDelimiter.Komma;
			// These Required reads run first, because STEP attributes are positional and the order
			// must match the record.
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref owningUser);
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref owningApplication);
			
			// The same enumStr variable is reused for the second enum below.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string enumStr))
				Enum.TryParse(enumStr, out state);
			
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out enumStr))
				Enum.TryParse(enumStr, out changeAction);
			
			// An IfcTimeStamp is built from the raw attribute text only when a value is present.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attrib))
				lastModifiedDate = new IfcTimeStamp(attrib);
			
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref lastModifyingUser);
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref lastModifyingApplication);
					
			// Only CreationDate, the final attribute, switches to KommaParen, and only when this
			// entity is read at top level.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;	
			
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attrib))
				creationDate = new IfcTimeStamp(attrib);		
		} 
	}
	// ENDENTITY IfcOwnerHistory
	
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcParameterizedProfileDef
	public class IfcParameterizedProfileDef : IfcProfileDef
	{
		/// <summary>
		/// Optional reference to a 2D placement, null when the record omits it.
		/// </summary>
		private IfcId position = null;
	   
		// access method for debug information 
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(position, ref ds.firstAttrib);
				   
			// At top level this class ends its debug output with " ... " rather than ")".
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}	
			
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCPARAMETERIZEDPROFILEDEF";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		public IfcId Position 
		{		
			get
			{
				return position;
			}		
		}
		
		// pointer to data entity
		public IfcAxis2Placement2D GetPosition()
		{ 
			// Returns null when no position was read or when the referenced entity is not an
			// IfcAxis2Placement2D.
			if (position != null)
				return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement2D;	
			else
				return null;
		} // GetPosition()
		
		// method to fill the entity with data	
		public override void ReadStep(IfcReadStruct rs)
		{
			// The delimiter is chosen after base.ReadStep returns, because nesting is only back to
			// its caller's level by then.
			var delim = RStepDelimiter.Komma;
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			if(rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;	
			
			// Position is the only own attribute, so it carries the closing delimiter at top
			// level.
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref position);
		} 
	}
	// ENDENTITY IfcParameterizedProfileDef
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcPath
	public class IfcPath : IfcTopologicalRepresentationItem
	{
		/// <summary>
		/// Stays null if the list is never read. Once read, it holds IfcId references in file
		/// order.
		/// </summary>
		private ListOf_IfcOrientedEdge_1_n edgeList = null;
				
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Kept separate from ds.firstAttrib so separators inside the list start fresh at the
			// first element.
			bool first = true;
			
			// DebugListOpen uses ds.firstAttrib for the separator before the list. The block
			// prints the elements and ")" only when it returns true.
			if (DebugListOpen(EdgeList, ref ds.firstAttrib))
			{
				foreach (IfcId e in EdgeList)  DebugIfcId(e, ref first);
				Console.Write(")");
			}
			
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCPATH";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public ListOf_IfcOrientedEdge_1_n EdgeList 
		{		
			get
			{
				return edgeList;
			}		
		}
		
		// method to fill the entity with data		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delim = RStepDelimiter.Komma;
			
			if (rs.reader.nesting == 0)  delim = RStepDelimiter.KommaParen;	
			
			// The edge list is Required. The list object is created only when a list opening is
			// found.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				bool readError = false;
				edgeList = new ListOf_IfcOrientedEdge_1_n();
				
				// Elements are read until ReadIfcId sets readError, which is the loop's only exit.
				while (!readError)
				{
					// Each element is read with KommaParen, so an element ends at either a comma
					// or the list's closing parenthesis. Only ids that come back true are added.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
						out IfcId localId, ref readError))
					{
						edgeList.Add(localId);
					}
				}
				
				// After the elements, the list end is read with the entity-level delimiter chosen
				// above.
				rs.reader.ReadListEnd(delim);
			}
		}
	}
	// ENDENTITY IfcPath
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcPcurve
	public class IfcPcurve : IfcCurve
	{
		private IfcId basisSurface = null;
		private  IfcId referenceCurve = null;
	   
				
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(basisSurface, ref ds.firstAttrib);
			DebugIfcId(referenceCurve, ref ds.firstAttrib);
			  
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCPCURVE";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcId BasisSurface 
		{		
			get
			{
				return basisSurface;
			}		
		}
		
		// pointer to data entity
		public IfcSurface GetBasisSurface()
		{ 
			if (basisSurface != null)
				return ifcDB.GetEntity(basisSurface.DbId) as IfcSurface;	
			else
				return null;
		} // GetBasisSurface()
		
		public IfcId ReferenceCurve 
		{		
			get
			{
				return referenceCurve;
			}		
		}
		
		// pointer to data entity
		public IfcCurve GetReferenceCurve()
		{ 
			if (referenceCurve != null)
				return ifcDB.GetEntity(referenceCurve.DbId) as IfcCurve;	
			else
				return null;
		} // GetReferenceCurve()
		
		// method to fill the entity with data		
		public override void ReadStep(IfcReadStruct rs)
		{
			// BasisSurface is never the last attribute, so it is always read with Komma.
			var delim = RStepDelimiter.Komma;
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisSurface);
			
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;	
			
			// ReferenceCurve is last and so takes KommaParen at top level. Both references are
			// Required.
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref referenceCurve);
		} 
	}
	// ENDENTITY IfcPcurve
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcPerformanceHistory
	public class IfcPerformanceHistory : IfcControl
	{
		private IfcLabel lifeCyclePhase;
		/// <summary>
		/// An omitted value leaves the enum default, because the read is optional.
		/// </summary>
		private IfcPerformanceHistoryTypeEnum  predefinedType; //IfcPerformanceHistoryTypeEnum = .NOTDEFINED.;
		
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(lifeCyclePhase, ref ds.firstAttrib);
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCPERFORMANCEHISTORY";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcLabel LifeCyclePhase 
		{		
			get
			{
				return lifeCyclePhase;
			}		
		}
		
		public IfcPerformanceHistoryTypeEnum PredefinedType 
		{		
			get
			{
				return predefinedType;
			}		
		}
		
		// method to fill the entity with data		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delim = RStepDelimiter.Komma;
			
			// LifeCyclePhase is Required and is read before the delimiter switch, because
			// PredefinedType follows it.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string attrib))
				lifeCyclePhase = new IfcLabel(attrib);
			
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string enumStr))
			{
				Enum.TryParse(enumStr, out predefinedType);
			}
		} // readStep()
		
		// method to transfer the data during a data exchange
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			// TypeTransferData receives the label and its attribute name, and it may be null if
			// nothing was read.
			TypeTransferData(ts, lifeCyclePhase, "LifeCyclePhase");
			// The same NotDefined rule as IfcOutlet, applied to this entity's enum.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcPerformanceHistoryTypeEnum.NotDefined)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// ENDENTITY IfcPerformanceHistory
	
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcPermeableCoveringProperties
	public class IfcPermeableCoveringProperties : IfcPreDefinedPropertySet
	{
		/// <summary>
		/// The two enums are read as Required, while both frame measures and the shape aspect
		/// reference are Optional.
		/// </summary>
		private IfcPermeableCoveringOperationEnum  operationType;
		private IfcWindowPanelPositionEnum  panelPosition;
		private IfcPositiveLengthMeasure frameDepth;
		private IfcPositiveLengthMeasure frameThickness;
		private IfcId shapeAspectStyle;
		
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
			DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(frameDepth, ref ds.firstAttrib);
			IfcType.DebugType(frameThickness, ref ds.firstAttrib);
			DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
			
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCPERMEABLECOVERINGPROPERTIES";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcPermeableCoveringOperationEnum OperationType 
		{		
			get
			{
				return operationType;
			}		
		}		
		
		public IfcWindowPanelPositionEnum PanelPosition 
		{		
			get
			{
				return panelPosition;
			}		
		}
		
		public IfcPositiveLengthMeasure FrameDepth 
		{		
			get
			{
				return frameDepth;
			}		
		}
		
		public IfcPositiveLengthMeasure FrameThickness 
		{		
			get
			{
				return frameThickness;
			}		
		}
		
		public IfcId ShapeAspectStyle 
		{		
			get
			{
				return shapeAspectStyle;
			}		
		}
		
		// pointer to data entity
		public IfcShapeAspect GetShapeAspectStyle()
		{ 
			if (shapeAspectStyle != null)
				return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;	
			else
				return null;
		} // GetShapeAspectStyle()		
		
		// method to fill the entity with data		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delim = RStepDelimiter.Komma;
			
			// The enum variables are reused in order. OperationType must be read before
			// PanelPosition to match the record.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumStr))
			{
				Enum.TryParse(enumStr, out operationType);
			}
			
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out enumStr))
			{
				Enum.TryParse(enumStr, out panelPosition);
			}
			
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attrib))
				frameDepth = new IfcPositiveLengthMeasure(attrib);
			
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				frameThickness = new IfcPositiveLengthMeasure(attrib);
			
			// ShapeAspectStyle is the last attribute and takes the closing delimiter at top level.
			if(rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;	
			
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref shapeAspectStyle);
		} 
		
		// method to transfer the data during a data exchange
		public override void TransferData(IfcTransfer ts)
		{
			// This check comes before the nesting test, so a false result skips the transfer at
			// every nesting level, not only at the top.
			if (!ts.TransferPropertyDefinition())
				return;
			
			// Property sets open with PropertyDefinitionBegin, using the type string and Name.Val,
			// instead of EntityBegin. A false result ends the transfer.
			if (ts.nesting == 0)
				if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
					return;
			
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			if (!ts.IgnoreEnumsNotSet() || operationType != IfcPermeableCoveringOperationEnum.NotDefined)
				ts.AddEnum("OperationType", operationType.ToString("G"));
			if (!ts.IgnoreEnumsNotSet() || panelPosition != IfcWindowPanelPositionEnum.NotDefined)
				ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
			
			// Both measures go through TypeTransferData even when null after an optional read.
			TypeTransferData(ts, frameDepth, "FrameDepth");
			TypeTransferData(ts, frameThickness, "FrameThickness");
			
			// Closes with PropertyDefinitionEnd and calls no TransferAttached, unlike the
			// EntityBegin classes in this file.
			if (ts.nesting == 0)
				ts.PropertyDefinitionEnd();
		}
	}
	// ENDENTITY IfcPermeableCoveringProperties
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcPermit
	public class IfcPermit : IfcControl
	{
		/// <summary>
		/// Read as Optional, so an omitted value leaves the enum default.
		/// </summary>
		private IfcPermitTypeEnum  predefinedType; //IfcPermitTypeEnum  = .NOTDEFINED.
		private IfcLabel  status = null;
		private IfcText  longDescription = null;
				
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(status, ref ds.firstAttrib);
			IfcType.DebugType(longDescription, ref ds.firstAttrib);
			
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCPERMIT";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcPermitTypeEnum PredefinedType 
		{		
			get
			{
				return predefinedType;
			}		
		}
		
		public IfcLabel Status 
		{		
			get
			{
				return status;
			}		
		}
		
		public IfcText LongDescription 
		{		
			get
			{
				return longDescription;
			}		
		}
		
		// method to fill the entity with data		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delim = RStepDelimiter.Komma;
			
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string enumStr))
			{
				Enum.TryParse(enumStr, out predefinedType);
			}
			
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attrib))
				status = new IfcLabel(attrib);
			
			// LongDescription is the last attribute, so the switch comes after Status and before
			// it.
			if(rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				longDescription = new IfcText(attrib);
		} 
		
		// method to transfer the data during a data exchange
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			// The enum is written first, so the transfer order of PredefinedType, Status and
			// LongDescription follows the read order.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcPermitTypeEnum.NotDefined)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			TypeTransferData(ts, status, "Status");
			TypeTransferData(ts, longDescription, "LongDescription");
			
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// ENDENTITY IfcPermit
   
/* OPTIONAL WITH DERIVE ONLY FIELDS */


	// ENTITY IfcPerson
	public class IfcPerson : IfcEntity
	{
		/// <summary>
		/// Every attribute of this entity is optional. The scalar fields and the five lists stay
		/// null unless present in the record.
		/// </summary>
		private IfcIdentifier identification = null;
		private IfcLabel  familyName = null;
		private IfcLabel  givenName = null;
		private ListOf_IfcLabel_1_n middleNames = null;
		private ListOf_IfcLabel_1_n prefixTitles = null;
		private ListOf_IfcLabel_1_n suffixTitles = null;
		private ListOf_IfcActorRole_1_n roles = null;
		private ListOf_IfcAddress_1_n addresses = null;	   
				
		// access method for debug information
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(identification, ref ds.firstAttrib);
			IfcType.DebugType(familyName, ref ds.firstAttrib);
			IfcType.DebugType(givenName, ref ds.firstAttrib);
			// The per-list flag is reset before each list, so every list starts its own separator
			// sequence.
			bool first = true;
			if (DebugListOpen(MiddleNames, ref ds.firstAttrib))
			{
				foreach (IfcLabel e in MiddleNames) IfcType.DebugType(e, ref first);
				Console.Write(")");
			}
			
			first = true;
			if (DebugListOpen(PrefixTitles, ref ds.firstAttrib))
			{
				foreach (IfcLabel e in PrefixTitles) IfcType.DebugType(e, ref first);
				Console.Write(")");
			}
			
			first = true;
			if (DebugListOpen(SuffixTitles, ref ds.firstAttrib))
			{
				foreach (IfcLabel e in SuffixTitles) IfcType.DebugType(e, ref first);
				Console.Write(")");
			}
			
			first = true;
			if (DebugListOpen(Roles, ref ds.firstAttrib))
			{
				foreach (IfcId e in Roles) DebugIfcId(e, ref first);
				Console.Write(")");
			}
			
			first = true;
			if (DebugListOpen(Addresses, ref ds.firstAttrib))
			{
				foreach (IfcId e in Addresses) DebugIfcId(e, ref first);
				Console.Write(")");
			}
			
			
			if (ds.nesting == 0)
				Console.WriteLine(")");
		} 
		
		// Returns uppercase type name exactly as specified in STEP 
		public override string TypeString()
		{
			return "IFCPERSON";
		}
	
/* OPTIONAL WITH DERIVE ONLY FIELDS */
		
		public IfcIdentifier Identification 
		{		
			get
			{
				return identification;
			}		
		}		
		
		public IfcLabel FamilyName 
		{		
			get
			{
				return familyName;
			}		
		}
		
		public IfcLabel GivenName 
		{		
			get
			{
				return givenName;
			}		
		}
		
		public ListOf_IfcLabel_1_n MiddleNames 
		{		
			get
			{
				return middleNames;
			}		
		}
		
		public ListOf_IfcLabel_1_n PrefixTitles 
		{		
			get
			{
				return prefixTitles;
			}		
		}
		
		public ListOf_IfcLabel_1_n SuffixTitles 
		{		
			get
			{
				return suffixTitles;
			}		
		}
		
		public ListOf_IfcActorRole_1_n Roles 
		{		
			get
			{
				return roles;
			}		
		}
		
		public ListOf_IfcAddress_1_n Addresses 
		{		
			get
			{
				return addresses;
			}		
		}
        
		// method to fill the entity with data
		public override void ReadStep(IfcReadStruct rs)
		{
			// No base.ReadStep call, so the record starts with Identification and uses no nesting
			// increment.
			var delim = RStepDelimiter.Komma;
			
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attrib))
				identification = new IfcIdentifier(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				familyName = new IfcLabel(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				givenName = new IfcLabel(attrib);
			
			// Each optional list is created only when its opening is found, so an absent list
			// stays null rather than empty.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
				bool readError = false;
				middleNames = new ListOf_IfcLabel_1_n();
				while (!readError)
				{
					// Elements are read with KommaParen until readError is set. Each value is
					// wrapped in a new IfcLabel.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen,
						out attrib, ref readError))
					{
						middleNames.Add(new IfcLabel(attrib));
					}
				}
				// The list end uses Komma here, since further attributes follow in the record.
				rs.reader.ReadListEnd(delim);
			}
			
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
				bool readError = false;
				prefixTitles = new ListOf_IfcLabel_1_n();
				
				while (!readError)
				{
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen,
						out attrib, ref readError))
					{
						prefixTitles.Add(new IfcLabel(attrib));
					}
				}
				
				rs.reader.ReadListEnd(delim);
			}
			
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
				bool readError = false;
				suffixTitles = new ListOf_IfcLabel_1_n();
				
				while (!readError)
				{
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen,
						out attrib, ref readError))
					{
						suffixTitles.Add(new IfcLabel(attrib));
					}
				}
				
				rs.reader.ReadListEnd(delim);
			}
			
			// Roles and Addresses hold IfcId references, read with ReadIfcId instead of raw
			// attributes.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
				bool readError = false;
				roles = new ListOf_IfcActorRole_1_n();
				
				while (!readError)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
						out IfcId localId, ref readError))
					{
						roles.Add(localId);
					}
				}
				
				rs.reader.ReadListEnd(delim);
			}
			
			// Only Addresses, the final list, needs the closing delimiter, so the switch comes
			// just before it.
			if(rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
				bool readError = false;
				addresses = new ListOf_IfcAddress_1_n();
				
				while (!readError)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
						out IfcId localId, ref readError))
					{
						addresses.Add(localId);
					}
				}
				
				rs.reader.ReadListEnd(delim);
			}
		} // ReadStep()
		
	}
	// ENDENTITY IfcPerson
}
