/*
 * Defines curve, bounded-surface, curve segment, curve style and cylindrical surface entities.
 * ReadStep reads the base attributes first with nesting raised, then reads this class's attributes
 * in order, using Komma between attributes and KommaParen only for the last attribute of the
 * outermost class. Reference attributes are kept as IfcId values and resolved on demand through
 * ifcDB by the Get methods. Set and list attributes are filled item by item between ReadListBegin
 * and ReadListEnd. DoDebug prints the same attributes in the same order.
 */
using System;
using System.Collections.Generic;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
	//ENTITY IfcCurve
	public class IfcCurve : IfcGeometricRepresentationItem
	{

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// IfcCurve ends its outermost debug line with " ... " rather than ")".
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURVE";
		}
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is not raised here, so the base reader sees the caller's level. Since
			// IfcCurve adds no attributes, the base's last attribute is also this entity's last.
			base.ReadStep(rs);
		}		
	}

	//ENTITY IfcCurveBoundedPlane
	public class IfcCurveBoundedPlane : IfcBoundedSurface
	{
		IfcId basisSurface;
		IfcId outerBoundary;
		/// <summary>
		/// Holds the inner boundary curve ids in the order they were read; it is null until
		/// ReadStep has read the list.
		/// </summary>
		SetOf_IfcCurve_0_n innerBoundaries;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// The base class prints first, with nesting raised, so it leaves the line open for
			// this class's attributes.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcId
			DebugIfcId(basisSurface, ref ds.firstAttrib);
			//IfcId
			DebugIfcId(outerBoundary, ref ds.firstAttrib);
			//SetOf IfcId
			bool first = true;
			// A local first flag restarts the comma logic inside the list, while ds.firstAttrib
			// tracks commas between attributes. Items and the closing ")" are printed only when
			// DebugListOpen returns true.
			if ( IfcEntity.DebugListOpen(InnerBoundaries, ref ds.firstAttrib) )
			{
				foreach(IfcId item in this.InnerBoundaries)
					DebugIfcId(item, ref first);
				Console.Write(")");
			}
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURVEBOUNDEDPLANE";
		}
		
		
		public IfcId BasisSurface { get { return basisSurface; } }
		public IfcPlane GetBasisSurface()
		{
			if (basisSurface == null) return null;
			// The as cast yields null when the referenced entity is not an IfcPlane, so a set id
			// does not guarantee a non-null result.
			return ifcDB.GetEntity(basisSurface.DbId) as IfcPlane;
		}
		
		public IfcId OuterBoundary { get { return outerBoundary; } }
		public IfcCurve GetOuterBoundary()
		{
			if (outerBoundary == null) return null;
			// Any subtype of IfcCurve passes this cast, because as accepts derived types.
			return ifcDB.GetEntity(outerBoundary.DbId) as IfcCurve;
		}
		
		public SetOf_IfcCurve_0_n InnerBoundaries { get { return innerBoundaries; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			//basisSurface					: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisSurface);
			
			
			//outerBoundary					: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref outerBoundary);
			
			bool b;
			// innerBoundaries is the last attribute, so only it can take KommaParen; the two
			// references before it use Komma.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//innerBoundaries				: SetOf IfcId
			b = rs.reader.ReadListBegin(RStepOccurrence.Required, delim);
			if (b)
			{
				this.innerBoundaries = new SetOf_IfcCurve_0_n();
				bool last = false;
				while (!last)
				{
					IfcId ifcId;
					// The loop runs until ReadIfcId sets last to true, reading each item with
					// KommaParen as its delimiter. Items whose read fails are skipped rather than
					// added.
					b = ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcId, ref last);
					if (b)
						this.innerBoundaries.Add(ifcId);
				}
				// ReadListEnd is given the outer delim, so the end of the list is matched with the
				// attribute separator chosen above.
				rs.reader.ReadListEnd(delim);
			}
		}		
	}

	//ENTITY IfcCurveBoundedSurface
	public class IfcCurveBoundedSurface : IfcBoundedSurface
	{
		IfcId basisSurface;
		/// <summary>
		/// Holds the boundary ids from ReadStep; it is null until the list has been read.
		/// </summary>
		SetOf_IfcBoundaryCurve_1_n boundaries;
		IfcBoolean implicitOuter;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcId
			DebugIfcId(basisSurface, ref ds.firstAttrib);
			//SetOf IfcId
			bool first = true;
			if ( IfcEntity.DebugListOpen(Boundaries, ref ds.firstAttrib) )
			{
				foreach(IfcId item in this.Boundaries)
					DebugIfcId(item, ref first);
				Console.Write(")");
			}
			//IfcBoolean
			IfcType.DebugType(implicitOuter, ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURVEBOUNDEDSURFACE";
		}
		
		
		public IfcId BasisSurface { get { return basisSurface; } }
		public IfcSurface GetBasisSurface()
		{
			if (basisSurface == null) return null;
			// Unlike IfcCurveBoundedPlane, the basis surface here may resolve to any IfcSurface,
			// including derived types.
			return ifcDB.GetEntity(basisSurface.DbId) as IfcSurface;
		}
		
		public SetOf_IfcBoundaryCurve_1_n Boundaries { get { return boundaries; } }
		
		public IfcBoolean ImplicitOuter { get { return implicitOuter; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			//basisSurface					: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisSurface);
			
			
			string val;
			bool b;
			//boundaries					: SetOf IfcId
			b = rs.reader.ReadListBegin(RStepOccurrence.Required, delim);
			if (b)
			{
				this.boundaries = new SetOf_IfcBoundaryCurve_1_n();
				bool last = false;
				while (!last)
				{
					IfcId ifcId;
					b = ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcId, ref last);
					if (b)
						this.boundaries.Add(ifcId);
				}
				// boundaries is not the last attribute, so its list end is read with Komma.
				rs.reader.ReadListEnd(delim);
			}
			
			// The delimiter switches only after the list, so that implicitOuter, the required
			// final attribute, takes KommaParen when this is the outermost class.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//implicitOuter					= IfcBoolean
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val);
			if (b)
				this.implicitOuter = new IfcBoolean(val);
		}		
	}

	//ENTITY IfcCurveSegment
	public class IfcCurveSegment : IfcSegment
	{
		IfcId placement;
		IfcCurveMeasureSelect segmentStart;
		IfcCurveMeasureSelect segmentLength;
		IfcId parentCurve;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcId
			DebugIfcId(placement, ref ds.firstAttrib);
			//IfcCurveMeasureSelect
			DebugSelect(segmentStart, ref ds.firstAttrib);
			//IfcCurveMeasureSelect
			DebugSelect(segmentLength, ref ds.firstAttrib);
			//IfcId
			DebugIfcId(parentCurve, ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURVESEGMENT";
		}
		
		
		public IfcId Placement { get { return placement; } }
		public IfcPlacement GetPlacement()
		{
			if (placement == null) return null;
			// Returns null when placement is unset or resolves to something other than an
			// IfcPlacement.
			return ifcDB.GetEntity(placement.DbId) as IfcPlacement;
		}
		
		public IfcCurveMeasureSelect SegmentStart { get { return segmentStart; } }
		
		public IfcCurveMeasureSelect SegmentLength { get { return segmentLength; } }
		
		public IfcId ParentCurve { get { return parentCurve; } }
		public IfcCurve GetParentCurve()
		{
			if (parentCurve == null) return null;
			return ifcDB.GetEntity(parentCurve.DbId) as IfcCurve;
		}
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			// placement and the two selects that follow always use Komma, because none of them can
			// be the final attribute.
			RStepDelimiter delim = RStepDelimiter.Komma;
			//placement						: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref placement);
			
			
			// Both select reads reuse this variable; each result is wrapped into its own select
			// object right after its read, before the next read overwrites it.
			IfcBase selection;
			//segmentStart					= IfcCurveMeasureSelect
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out selection))
				this.segmentStart = new IfcCurveMeasureSelect(selection);
			
			//segmentLength					= IfcCurveMeasureSelect
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out selection))
				this.segmentLength = new IfcCurveMeasureSelect(selection);
			
			// parentCurve is the last attribute, so it alone switches to KommaParen at the
			// outermost level.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//parentCurve					: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref parentCurve);
			
		}		
	}

	//ENTITY IfcCurveStyle
	public class IfcCurveStyle : IfcPresentationStyle
	{
		IfcCurveFontOrScaledCurveFontSelect curveFont;
		IfcSizeSelect curveWidth;
		IfcColour curveColour;
		IfcBoolean modelOrDraughting;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcCurveFontOrScaledCurveFontSelect
			DebugSelect(curveFont, ref ds.firstAttrib);
			//IfcSizeSelect
			DebugSelect(curveWidth, ref ds.firstAttrib);
			//IfcColour
			DebugSelect(curveColour, ref ds.firstAttrib);
			//IfcBoolean
			IfcType.DebugType(modelOrDraughting, ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURVESTYLE";
		}
		
		
		public IfcCurveFontOrScaledCurveFontSelect CurveFont { get { return curveFont; } }
		
		public IfcSizeSelect CurveWidth { get { return curveWidth; } }
		
		public IfcColour CurveColour { get { return curveColour; } }
		
		public IfcBoolean ModelOrDraughting { get { return modelOrDraughting; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			// All four attributes are optional. Each select field is set only when its read
			// succeeds, and otherwise remains null on a new object.
			IfcBase selection;
			//curveFont						= IfcCurveFontOrScaledCurveFontSelect
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
				this.curveFont = new IfcCurveFontOrScaledCurveFontSelect(selection);
			
			//curveWidth					= IfcSizeSelect
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
				this.curveWidth = new IfcSizeSelect(selection);
			
			//curveColour					= IfcColour
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
				this.curveColour = new IfcColour(selection);
			
			string val;
			bool b;
			// modelOrDraughting closes the entity, so the delimiter switch comes just before it.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//modelOrDraughting				= IfcBoolean
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val);
			if (b)
				this.modelOrDraughting = new IfcBoolean(val);
		}		
	}

	//ENTITY IfcCurveStyleFont
	public class IfcCurveStyleFont : IfcPresentationItem
	{
		IfcLabel name;
		ListOf_IfcCurveStyleFontPattern_1_n patternList;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcLabel
			IfcType.DebugType(name, ref ds.firstAttrib);
			//ListOf IfcId
			bool first = true;
			if ( IfcEntity.DebugListOpen(PatternList, ref ds.firstAttrib) )
			{
				foreach(IfcId item in this.PatternList)
					DebugIfcId(item, ref first);
				Console.Write(")");
			}
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURVESTYLEFONT";
		}
		
		
		public IfcLabel Name { get { return name; } }
		
		public ListOf_IfcCurveStyleFontPattern_1_n PatternList { get { return patternList; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			string val;
			bool b;
			//name							= IfcLabel
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val);
			if (b)
				this.name = new IfcLabel(val);
			
			// name is optional, while patternList after it is required and, as the last attribute,
			// takes the switched delimiter.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//patternList					: IfcCurveStyleFontPattern [List 1:n]
			b = rs.reader.ReadListBegin(RStepOccurrence.Required, delim);
			if (b)
			{
				// The list object is created as soon as ReadListBegin succeeds, so if no item
				// reads successfully the entity ends up with an empty list rather than null.
				this.patternList = new ListOf_IfcCurveStyleFontPattern_1_n();
				bool last = false;
				while (!last)
				{
					IfcId ifcId;
					// Pattern references are added in the order they are read, and the loop ends
					// when ReadIfcId sets last.
					b = ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcId, ref last);
					if (b)
						this.patternList.Add(ifcId);
				}
				rs.reader.ReadListEnd(delim);
			}
		}		
	}

	//ENTITY IfcCurveStyleFontPattern
	public class IfcCurveStyleFontPattern : IfcPresentationItem
	{
		IfcLengthMeasure visibleSegmentLength;
		IfcPositiveLengthMeasure invisibleSegmentLength;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcLengthMeasure
			IfcType.DebugType(visibleSegmentLength, ref ds.firstAttrib);
			//IfcPositiveLengthMeasure
			IfcType.DebugType(invisibleSegmentLength, ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURVESTYLEFONTPATTERN";
		}
		
		
		public IfcLengthMeasure VisibleSegmentLength { get { return visibleSegmentLength; } }
		
		public IfcPositiveLengthMeasure InvisibleSegmentLength { get { return invisibleSegmentLength; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			// visibleSegmentLength uses IfcLengthMeasure while invisibleSegmentLength uses the
			// positive measure type; both are built from the raw attribute text.
			RStepDelimiter delim = RStepDelimiter.Komma;
			string val;
			bool b;
			//visibleSegmentLength			: IfcLengthMeasure
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val);
			if (b)
				this.visibleSegmentLength = new IfcLengthMeasure(val);
			
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//invisibleSegmentLength		: IfcPositiveLengthMeasure
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val);
			if (b)
				this.invisibleSegmentLength = new IfcPositiveLengthMeasure(val);
		}		
	}

	//ENTITY IfcCylindricalSurface
	public class IfcCylindricalSurface : IfcElementarySurface
	{
		IfcPositiveLengthMeasure radius;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcPositiveLengthMeasure
			IfcType.DebugType(radius, ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCYLINDRICALSURFACE";
		}
		
		
		public IfcPositiveLengthMeasure Radius { get { return radius; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			string val;
			bool b;
			// radius is this class's only attribute, so the delimiter is settled before reading
			// it.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//radius						= IfcPositiveLengthMeasure
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val);
			if (b)
				this.radius = new IfcPositiveLengthMeasure(val);
		}		
	}
}
