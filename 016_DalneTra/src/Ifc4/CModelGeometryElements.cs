/*
 * Entity classes for a group of IFC4 types that read their attributes from a STEP data line, print
 * a debug form to the console, and in some cases pass their attributes on through an IfcTransfer.
 * Each class calls its base class first, so inherited attributes are read, printed and transferred
 * before its own, in declared order. A nesting counter on the reader, the debug struct or the
 * transfer object is raised around each base call. Code that sees nesting zero is the most derived
 * class, so it alone handles the closing parenthesis, the last delimiter, and the begin and end of
 * a transfer. References to other entities are stored as IfcId values and resolved on request
 * through ifcDB by the Get methods.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using System.Runtime.InteropServices;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
	/// <summary>
	/// Adds no attributes of its own; only its type string sets it apart from IfcGeometricSet when
	/// read or printed.
	/// </summary>
	public class IfcGeometricCurveSet : IfcGeometricSet
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			// Raising nesting before the base call stops IfcGeometricSet from printing the closing
			// parenthesis, so it is printed once, here, when this is the outermost call.
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGEOMETRICCURVESET";
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			// Calls the base without raising rs.reader.nesting, so IfcGeometricSet sees the level
			// this call was made at. At level zero the set's element list therefore takes
			// KommaParen and ends the entity; raising nesting here would make the set expect a
			// comma after its list.
			base.ReadStep( rs );
		}
	}
	/// <summary>
	/// Context holding a dimension count, an optional precision, a world coordinate system and an
	/// optional true north reference; IfcGeometricRepresentationSubContext extends it.
	/// </summary>
	public class IfcGeometricRepresentationContext : IfcRepresentationContext
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			// The four context attributes print after the inherited ones and share ds.firstAttrib
			// with them for separation.
			IfcType.DebugType( this.coordinateSpaceDimension, ref ds.firstAttrib );
			IfcType.DebugType( this.precision, ref ds.firstAttrib );
			DebugSelect( this.worldCoordinateSystem, ref ds.firstAttrib );
			DebugIfcId( this.trueNorth, ref ds.firstAttrib );
			// Only the outermost DoDebug call closes the entity; a subcontext calls this at
			// nesting 1 and closes it itself.
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGEOMETRICREPRESENTATIONCONTEXT";
		}
		public IfcDimensionCount CoordinateSpaceDimension
		{
			get
			{
				return this.coordinateSpaceDimension;
			}
		}
		public IfcReal Precision
		{
			get
			{
				return this.precision;
			}
		}
		public IfcAxis2Placement WorldCoordinateSystem
		{
			get
			{
				return this.worldCoordinateSystem;
			}
		}
		public IfcId TrueNorth
		{
			get
			{
				return this.trueNorth;
			}
		}
		public IfcDirection GetTrueNorth()
		{
			if ( this.trueNorth != null )
			{
				// Resolves the stored id through ifcDB. Because of the as cast, this returns null
				// when the entity found is not an IfcDirection, as well as when no reference was
				// read.
				return this.ifcDB.GetEntity( this.trueNorth.DbId ) as IfcDirection;
			}
			return null;
			
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			// Raising nesting makes the base read its attributes with comma delimiters, since this
			// class's attributes still follow them.
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			string str;
			// Required dimension count; when the reader returns false the field is not assigned.
			if ( rs.reader.ReadNextAttrib( RStepOccurrence.Required, del, out str ) )
			{
				this.coordinateSpaceDimension = new IfcDimensionCount( str );
			}
			if ( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out str ) )
			{
				this.precision = new IfcReal( str );
			}
			IfcBase ib;
			// The world coordinate system can be any member of a select, so the raw IfcBase is
			// wrapped in an IfcAxis2Placement.
			if ( this.ReadNextIfcIdOrNamedType( rs, RStepOccurrence.Required, del, out ib ) )
			{
				this.worldCoordinateSystem = new IfcAxis2Placement( ib );
			}
			// TrueNorth is the last context attribute, so its delimiter includes the closing
			// parenthesis only when this is the most derived class. Example: when an
			// IfcGeometricRepresentationSubContext is read, this runs at nesting 1 and keeps
			// Komma, because four subcontext attributes follow.
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			this.ReadNextIfcId( rs, RStepOccurrence.Optional, del, ref this.trueNorth );
		}
		
		private IfcDimensionCount coordinateSpaceDimension;
		private IfcReal precision;
		private IfcAxis2Placement worldCoordinateSystem;
		/// <summary>
		/// Stored as an id, not an entity; GetTrueNorth resolves it.
		/// </summary>
		private IfcId trueNorth;
	}
	/// <summary>
	/// Adds no attributes; ReadStep passes straight to the base at the same nesting.
	/// </summary>
	public class IfcGeometricRepresentationItem : IfcRepresentationItem
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			// At the outermost level this prints an ellipsis rather than a closing parenthesis.
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( " ... " );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGEOMETRICREPRESENTATIONITEM";
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			base.ReadStep( rs );
		}
	}
	/// <summary>
	/// Context that adds a parent context reference, target scale, target view and a user-defined
	/// view label to the inherited context attributes.
	/// </summary>
	public class IfcGeometricRepresentationSubContext : IfcGeometricRepresentationContext
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			DebugIfcId( this.parentContext, ref ds.firstAttrib );
			IfcType.DebugType( this.targetScale, ref ds.firstAttrib );
			// The enum is printed by its member name, using the "G" format.
			DebugEnum( this.targetView.ToString( "G" ), ref ds.firstAttrib );
			IfcType.DebugType( this.userDefinedTargetView, ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGEOMETRICREPRESENTATIONSUBCONTEXT";
		}
		public IfcId ParentContext
		{
			get
			{
				return this.parentContext;
			}
		}
		public IfcGeometricRepresentationContext GetParentContext()
		{
			if ( this.parentContext != null )
			{
				// A parent that resolves to another subcontext is also returned, because the
				// subcontext derives from IfcGeometricRepresentationContext.
				return this.ifcDB.GetEntity( this.parentContext.DbId ) as IfcGeometricRepresentationContext;
			}
			return null;
			
		}
		public IfcPositiveRatioMeasure TargetScale
		{
			get
			{
				return this.targetScale;
			}
		}
		public IfcGeometricProjectionEnum TargetView
		{
			get
			{
				return this.targetView;
			}
		}
		public IfcLabel UserDefinedTargetView
		{
			get
			{
				return this.userDefinedTargetView;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			// The inherited context attributes are read first at nesting 1, which keeps their
			// delimiters as commas.
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			// The parent context is always read with Komma, because three attributes follow it.
			this.ReadNextIfcId( rs, RStepOccurrence.Required, del, ref this.parentContext );
			string str;
			if ( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out str ) )
			{
				this.targetScale = new IfcPositiveRatioMeasure( str );
			}
			// A value that reads but does not parse as an IfcGeometricProjectionEnum member leaves
			// targetView unchanged. Unless it was set earlier, that is the enum's default zero
			// value.
			if ( rs.reader.ReadNextEnum( RStepOccurrence.Required, del, out str ) )
			{
				IfcGeometricProjectionEnum igpeTmp;
				if ( IfcGeometricProjectionEnum.TryParse( str, out igpeTmp ) )
				{
					this.targetView = igpeTmp;
				}
			}
			// userDefinedTargetView is the last attribute, so it takes the closing delimiter when
			// this is the most derived class.
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			if ( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out str ) )
			{
				this.userDefinedTargetView = new IfcLabel( str );
			}
		}
		
		private IfcId parentContext;
		private IfcPositiveRatioMeasure targetScale;
		private IfcGeometricProjectionEnum targetView;
		private IfcLabel userDefinedTargetView;
	}
	public class IfcGeometricSet : IfcGeometricRepresentationItem
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			// A local flag separates the list elements. It is kept apart from ds.firstAttrib,
			// which separates attributes.
			bool firstAttrib = true;
			// The elements and their closing parenthesis are printed only when DebugListOpen
			// returns true.
			if ( this.DebugListOpen( this.Elements, ref ds.firstAttrib ) )
			{
				foreach ( IfcGeometricSetSelect igss in this.Elements )
				{
					this.DebugSelect( igss, ref firstAttrib );
				}
				Console.Write( ")" );
			}
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGEOMETRICSET";
		}
		public SetOf_IfcGeometricSetSelect_1_n Elements
		{
			get
			{
				return this.elements;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			// The element list is the only attribute, so at nesting zero its end is also the
			// entity's end and uses KommaParen.
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			// If the list does not begin, elements stays unassigned.
			if ( rs.reader.ReadListBegin( RStepOccurrence.Required, del ) )
			{
				this.elements = new SetOf_IfcGeometricSetSelect_1_n();
				bool listEnd = false;
				// The loop can end only when ReadIfcIdOrNamedType sets listEnd through its ref
				// argument. Each element is read with KommaParen so that either a comma or the
				// list's closing parenthesis ends it. A read that returns false adds nothing, so a
				// failed entry is skipped.
				while ( !listEnd )
				{
					IfcBase ib;
					if ( this.ReadIfcIdOrNamedType( rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ib, ref listEnd ) )
					{
						this.elements.Add( new IfcGeometricSetSelect( ib ) );
					}
				}
				// Consumes the list's end using the attribute delimiter chosen above.
				rs.reader.ReadListEnd( del );
			}
		}
		
		private SetOf_IfcGeometricSetSelect_1_n elements;
	}
	/// <summary>
	/// Grid made of up to three axis lists plus a predefined type. It is the only class here whose
	/// TransferData sends an enum after the inherited attributes while holding axis lists.
	/// </summary>
	public class IfcGrid : IfcProduct
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			// firstAttrib is reset before each axis list so that each list's entries are separated
			// on their own.
			bool firstAttrib = true;
			if ( this.DebugListOpen( this.UAxes, ref ds.firstAttrib ) )
			{
				foreach ( IfcId ii in this.UAxes )
				{
					this.DebugIfcId( ii, ref firstAttrib );
				}
				Console.Write( ")" );
			}
			firstAttrib = true;
			if ( this.DebugListOpen( this.VAxes, ref ds.firstAttrib ) )
			{
				foreach ( IfcId ii in this.VAxes )
				{
					this.DebugIfcId( ii, ref firstAttrib );
				}
				Console.Write( ")" );
			}
			firstAttrib = true;
			if ( this.DebugListOpen( this.WAxes, ref ds.firstAttrib ) )
			{
				foreach ( IfcId ii in this.WAxes )
				{
					this.DebugIfcId( ii, ref firstAttrib );
				}
				Console.Write( ")" );
			}
			// The enum prints after all three lists, matching the read order.
			this.DebugEnum( this.predefinedType.ToString( "G" ), ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGRID";
		}
		public ListOf_IfcGridAxis_1_n UAxes
		{
			get
			{
				return this.uAxes;
			}
		}
		public ListOf_IfcGridAxis_1_n VAxes
		{
			get
			{
				return this.vAxes;
			}
		}
		public ListOf_IfcGridAxis_1_n WAxes
		{
			get
			{
				return this.wAxes;
			}
		}
		public IfcGridTypeEnum PredefinedType
		{
			get
			{
				return this.predefinedType;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			string str;
			// The U and V lists are required and W is optional. All three end with Komma because
			// the predefined type follows them; only that last enum switches to KommaParen at
			// nesting zero.
			if ( rs.reader.ReadListBegin( RStepOccurrence.Required, del ) )
			{
				this.uAxes = new ListOf_IfcGridAxis_1_n();
				bool listEnd = false;
				while ( !listEnd )
				{
					IfcId ii;
					// ReadIfcId reports the end of the list through listEnd, which ends the loop;
					// entries that fail to read are not added.
					if ( this.ReadIfcId( rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ii, ref listEnd ) )
					{
						this.uAxes.Add( ii );
					}
				}
				rs.reader.ReadListEnd( del );
			}
			if ( rs.reader.ReadListBegin( RStepOccurrence.Required, del ) )
			{
				this.vAxes = new ListOf_IfcGridAxis_1_n();
				bool listEnd = false;
				while ( !listEnd )
				{
					IfcId ii;
					if ( this.ReadIfcId( rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ii, ref listEnd ) )
					{
						this.vAxes.Add( ii );
					}
				}
				rs.reader.ReadListEnd( del );
			}
			// When the optional W list is absent, wAxes stays unassigned rather than becoming an
			// empty list.
			if ( rs.reader.ReadListBegin( RStepOccurrence.Optional, del ) )
			{
				this.wAxes = new ListOf_IfcGridAxis_1_n();
				bool listEnd = false;
				while ( !listEnd )
				{
					IfcId ii;
					if ( this.ReadIfcId( rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ii, ref listEnd ) )
					{
						this.wAxes.Add( ii );
					}
				}
				rs.reader.ReadListEnd( del );
			}
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			if ( rs.reader.ReadNextEnum( RStepOccurrence.Optional, del, out str ) )
			{
				IfcGridTypeEnum igteTmp;
				// A string that does not parse leaves predefinedType at its previous value.
				if ( IfcGridTypeEnum.TryParse( str, out igteTmp ) )
				{
					this.predefinedType = igteTmp;
				}
			}
		}
		public override void TransferData( IfcTransfer ts )
		{
			// At the outermost level the entity is opened with its type string, and the whole
			// transfer stops if EntityBegin returns false. Nested calls from subclasses skip both
			// this and EntityEnd.
			if ( ts.nesting == 0 && !ts.EntityBegin( this.TypeString() ) )
			{
				return;
			}
			++ts.nesting;
			base.TransferData( ts );
			--ts.nesting;
			// PredefinedType is sent unless the transfer ignores unset enums and the value is
			// NOTDEFINED. Example: if IgnoreEnumsNotSet is true and the value is NOTDEFINED,
			// nothing is added; if it is false, "NOTDEFINED" is added by name.
			if ( ! ( ts.IgnoreEnumsNotSet() && this.PredefinedType == IfcGridTypeEnum.NOTDEFINED ) )
			{
				ts.AddEnum( "PredefinedType", this.PredefinedType.ToString( "G" ) );
			}
			if ( ts.nesting == 0 )
			{
				// Attached data is transferred after all attributes and before the entity closes,
				// and only by the outermost call.
				this.TransferAttached( ts );
				ts.EntityEnd();
			}
		}
		
		/// <summary>
		/// Each list holds axis ids, not resolved IfcGridAxis entities.
		/// </summary>
		private ListOf_IfcGridAxis_1_n uAxes;
		private ListOf_IfcGridAxis_1_n vAxes;
		private ListOf_IfcGridAxis_1_n wAxes;
		private IfcGridTypeEnum predefinedType;
	}
	public class IfcGridAxis : IfcEntity
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			IfcType.DebugType( this.axisTag, ref ds.firstAttrib );
			DebugIfcId( this.axisCurve, ref ds.firstAttrib );
			IfcType.DebugType( this.sameSense, ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGRIDAXIS";
		}
		public IfcLabel AxisTag
		{
			get
			{
				return this.axisTag;
			}
		}
		public IfcId AxisCurve
		{
			get
			{
				return this.axisCurve;
			}
		}
		public IfcCurve GetAxisCurve()
		{
			if ( this.axisCurve != null )
			{
				// Returns null when no curve id was read or when the entity found is not an
				// IfcCurve.
				return this.ifcDB.GetEntity( this.axisCurve.DbId ) as IfcCurve;
			}
			return null;
			
		}
		public IfcBoolean SameSense
		{
			get
			{
				return this.sameSense;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			// Reads its three attributes directly, with no base call and no change to nesting.
			RStepDelimiter del = RStepDelimiter.Komma;
			string str;
			if ( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out str ) )
			{
				this.axisTag = new IfcLabel( str );
			}
			this.ReadNextIfcId( rs, RStepOccurrence.Required, del, ref this.axisCurve );
			// sameSense is last, so it takes the closing delimiter when nesting is zero.
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			if ( rs.reader.ReadNextAttrib( RStepOccurrence.Required, del, out str ) )
			{
				this.sameSense = new IfcBoolean( str );
			}
		}
		
		private IfcLabel axisTag;
		private IfcId axisCurve;
		private IfcBoolean sameSense;
	}
	public class IfcGridPlacement : IfcObjectPlacement
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			this.DebugIfcId( this.placementLocation, ref ds.firstAttrib );
			this.DebugSelect( this.placementRefDirection, ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGRIDPLACEMENT";
		}
		public IfcId PlacementLocation
		{
			get
			{
				return this.placementLocation;
			}
		}
		public IfcVirtualGridIntersection GetPlacementLocation()
		{
			if ( this.placementLocation != null )
			{
				// Returns null when no location id was read or when the entity found is not an
				// IfcVirtualGridIntersection.
				return this.ifcDB.GetEntity( this.placementLocation.DbId ) as IfcVirtualGridIntersection;
			}
			return null;
			
		}
		public IfcGridPlacementDirectionSelect PlacementRefDirection
		{
			get
			{
				return this.placementRefDirection;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			// The location is required and always read with Komma, because the reference direction
			// follows it.
			this.ReadNextIfcId( rs, RStepOccurrence.Required, del, ref this.placementLocation );
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			IfcBase ib;
			// The optional direction is last and closes the entity at nesting zero. Because it can
			// be an entity reference or a named type, the value read is wrapped in an
			// IfcGridPlacementDirectionSelect.
			if ( this.ReadNextIfcIdOrNamedType( rs, RStepOccurrence.Optional, del, out ib ) )
			{
				this.placementRefDirection = new IfcGridPlacementDirectionSelect( ib );
			}
		}
		
		private IfcId placementLocation;
		private IfcGridPlacementDirectionSelect placementRefDirection;
	}
	/// <summary>
	/// Adds no attributes. ReadStep leaves nesting unchanged, so the base sees the level this call
	/// was made at.
	/// </summary>
	public class IfcGroup : IfcObject
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCGROUP";
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			base.ReadStep( rs );
		}
		public override void TransferData( IfcTransfer ts )
		{
			// Only brackets the inherited transfer with begin, attached data and end, and does so
			// at the outermost level alone.
			if ( ts.nesting == 0 && !ts.EntityBegin( this.TypeString() ) )
			{
				return;
			}
			++ts.nesting;
			base.TransferData( ts );
			--ts.nesting;
			if ( ts.nesting == 0 )
			{
				this.TransferAttached( ts );
				ts.EntityEnd();
			}
		}
	}
	public class IfcHalfSpaceSolid : IfcGeometricRepresentationItem
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			this.DebugIfcId( this.baseSurface, ref ds.firstAttrib );
			IfcType.DebugType( this.agreementFlag, ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCHALFSPACESOLID";
		}
		public IfcId BaseSurface
		{
			get
			{
				return this.baseSurface;
			}
		}
		public IfcSurface GetBaseSurface()
		{
			if ( this.baseSurface != null )
			{
				// Returns null when no surface id was read or when the entity found is not an
				// IfcSurface.
				return this.ifcDB.GetEntity( this.baseSurface.DbId ) as IfcSurface;
			}
			return null;
			
		}
		public IfcBoolean AgreementFlag
		{
			get
			{
				return this.agreementFlag;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			// The base surface is read with Komma, because the agreement flag follows it.
			this.ReadNextIfcId( rs, RStepOccurrence.Required, del, ref this.baseSurface );
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			string str;
			// The agreement flag is last, so it takes KommaParen at nesting zero. It is required,
			// yet a failed read leaves it unassigned.
			if ( rs.reader.ReadNextAttrib( RStepOccurrence.Required, del, out str ) )
			{
				this.agreementFlag = new IfcBoolean( str );
			}
		}
		
		private IfcId baseSurface;
		private IfcBoolean agreementFlag;
	}
	public class IfcHeatExchanger : IfcEnergyConversionDevice
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			this.DebugEnum( this.predefinedType.ToString( "G" ), ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCHEATEXCHANGER";
		}
		public IfcHeatExchangerTypeEnum PredefinedType
		{
			get
			{
				return this.predefinedType;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			// The predefined type is the only attribute this class adds, so it is always last; on
			// this occurrence entity it is read as optional.
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			string str;
			if ( rs.reader.ReadNextEnum( RStepOccurrence.Optional, del, out str ) )
			{
				IfcHeatExchangerTypeEnum ihete;
				// A string that is not a member name leaves predefinedType at its default zero
				// value.
				if ( IfcHeatExchangerTypeEnum.TryParse( str, out ihete ) )
				{
					this.predefinedType = ihete;
				}
			}
		}
		public override void TransferData( IfcTransfer ts )
		{
			if ( ts.nesting == 0 && !ts.EntityBegin( this.TypeString() ) )
			{
				return;
			}
			++ts.nesting;
			base.TransferData( ts );
			--ts.nesting;
			// Same rule as the other TransferData methods: the enum is skipped only when unset
			// enums are ignored and the value is NOTDEFINED.
			if ( ! ( ts.IgnoreEnumsNotSet() && this.PredefinedType == IfcHeatExchangerTypeEnum.NOTDEFINED ) )
			{
				ts.AddEnum( "PredefinedType", this.PredefinedType.ToString( "G" ) );
			}
			if ( ts.nesting == 0 )
			{
				this.TransferAttached( ts );
				ts.EntityEnd();
			}
		}
		
		private IfcHeatExchangerTypeEnum predefinedType;
	}
	public class IfcHeatExchangerType : IfcEnergyConversionDeviceType
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			this.DebugEnum( this.predefinedType.ToString( "G" ), ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCHEATEXCHANGERTYPE";
		}
		public IfcHeatExchangerTypeEnum PredefinedType
		{
			get
			{
				return this.predefinedType;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			string str;
			// Unlike IfcHeatExchanger, the type entity reads the predefined type as required; a
			// value that does not parse still leaves it at its default.
			if ( rs.reader.ReadNextEnum( RStepOccurrence.Required, del, out str ) )
			{
				IfcHeatExchangerTypeEnum ihete;
				if ( IfcHeatExchangerTypeEnum.TryParse( str, out ihete ) )
				{
					this.predefinedType = ihete;
				}
			}
		}
		public override void TransferData( IfcTransfer ts )
		{
			if ( ts.nesting == 0 && !ts.EntityBegin( this.TypeString() ) )
			{
				return;
			}
			++ts.nesting;
			base.TransferData( ts );
			--ts.nesting;
			// The enum is sent after the inherited type attributes and before any attached data.
			if ( ! ( ts.IgnoreEnumsNotSet() && this.PredefinedType == IfcHeatExchangerTypeEnum.NOTDEFINED ) )
			{
				ts.AddEnum( "PredefinedType", this.PredefinedType.ToString( "G" ) );
			}
			if ( ts.nesting == 0 )
			{
				this.TransferAttached( ts );
				ts.EntityEnd();
			}
		}
		
		private IfcHeatExchangerTypeEnum predefinedType;
	}
	public class IfcHumidifier : IfcEnergyConversionDevice
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			this.DebugEnum( this.predefinedType.ToString( "G" ), ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCHUMIDIFIER";
		}
		public IfcHumidifierTypeEnum PredefinedType
		{
			get
			{
				return this.predefinedType;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			string str;
			// Optional on the occurrence entity, as for IfcHeatExchanger; a value that does not
			// parse leaves the field unchanged.
			if ( rs.reader.ReadNextEnum( RStepOccurrence.Optional, del, out str ) )
			{
				IfcHumidifierTypeEnum ihumte;
				if ( IfcHumidifierTypeEnum.TryParse( str, out ihumte ) )
				{
					this.predefinedType = ihumte;
				}
			}
		}
		public override void TransferData( IfcTransfer ts )
		{
			if ( ts.nesting == 0 && !ts.EntityBegin( this.TypeString() ) )
			{
				return;
			}
			++ts.nesting;
			base.TransferData( ts );
			--ts.nesting;
			// The enum is skipped only when unset enums are ignored and the value is NOTDEFINED.
			if ( ! ( ts.IgnoreEnumsNotSet() && this.PredefinedType == IfcHumidifierTypeEnum.NOTDEFINED ) )
			{
				ts.AddEnum( "PredefinedType", this.PredefinedType.ToString( "G" ) );
			}
			if ( ts.nesting == 0 )
			{
				this.TransferAttached( ts );
				ts.EntityEnd();
			}
		}
		
		private IfcHumidifierTypeEnum predefinedType;
	}
	public class IfcHumidifierType : IfcEnergyConversionDeviceType
	{
		public override void DoDebug( ref DebugStruct ds )
		{
			++ds.nesting;
			base.DoDebug( ref ds );
			--ds.nesting;
			this.DebugEnum( this.predefinedType.ToString( "G" ), ref ds.firstAttrib );
			if ( ds.nesting == 0 )
			{
				Console.WriteLine( ")" );
			}
			
		}
		public override string TypeString()
		{
			return "IFCHUMIDIFIERTYPE";
		}
		public IfcHumidifierTypeEnum PredefinedType
		{
			get
			{
				return this.predefinedType;
			}
		}
		public override void ReadStep( IfcReadStruct rs )
		{
			++rs.reader.nesting;
			base.ReadStep( rs );
			--rs.reader.nesting;
			RStepDelimiter del = RStepDelimiter.Komma;
			if ( rs.reader.nesting == 0 )
			{
				del = RStepDelimiter.KommaParen;
			}
			string str;
			// Required on the type entity; the enum is still assigned only if TryParse succeeds.
			if ( rs.reader.ReadNextEnum( RStepOccurrence.Required, del, out str ) )
			{
				IfcHumidifierTypeEnum ihumte;
				if ( IfcHumidifierTypeEnum.TryParse( str, out ihumte ) )
				{
					this.predefinedType = ihumte;
				}
			}
		}
		public override void TransferData( IfcTransfer ts )
		{
			if ( ts.nesting == 0 && !ts.EntityBegin( this.TypeString() ) )
			{
				return;
			}
			++ts.nesting;
			base.TransferData( ts );
			--ts.nesting;
			if ( ! ( ts.IgnoreEnumsNotSet() && this.PredefinedType == IfcHumidifierTypeEnum.NOTDEFINED ) )
			{
				ts.AddEnum( "PredefinedType", this.PredefinedType.ToString( "G" ) );
			}
			// Only the outermost call adds attached data and closes the entity, after the enum.
			if ( ts.nesting == 0 )
			{
				this.TransferAttached( ts );
				ts.EntityEnd();
			}
		}
		
		private IfcHumidifierTypeEnum predefinedType;
	}
}
