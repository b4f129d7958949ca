/*
 * Holds a reference to a spine curve and two lists of references, the cross-section profiles and
 * their 3D placements; ReadStep fills them from a STEP record and DoDebug prints them. Both
 * methods first hand over to the base class with the nesting counter raised. That way the
 * inherited attributes come first and only the outermost call closes the record. GetSpineCurve
 * resolves the stored id through the entity database on demand.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSectionedSpine), "DalneTra.Ifc2x3.IfcSectionedSpine")]
	public class IfcSectionedSpine : IfcGeometricRepresentationItem 
	{
		private IfcId	spineCurve;
		private ListOf_IfcProfileDef_2_n	crossSections;
		private ListOf_IfcAxis2Placement3D_2_n	crossSectionPositions;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId( spineCurve, ref ds.firstAttrib ); 
			bool first = true;
			if (DebugListOpen(crossSections,  ref ds.firstAttrib))
			{
				foreach (IfcId t in crossSections) DebugIfcId(t,   ref first);
				Console.Write(")");
			}
			// Reset so that the second list also starts without a leading separator.
			first = true;
			if (DebugListOpen(crossSectionPositions,  ref ds.firstAttrib))
			{
				foreach (IfcId t in crossSectionPositions) DebugIfcId(t,   ref first);
				Console.Write(")");
			}
			// Only the most-derived class prints the closing parenthesis, because each subclass
			// raises nesting around its base call and so nesting is zero only for the outermost
			// call.
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSECTIONEDSPINE"; }
		public IfcId SpineCurve { get { return spineCurve; } }
        // Returns null if this is not a persistent object
        public IfcCompositeCurve GetSpineCurve()
        {
            // A null id gives null. Otherwise the entity found by DbId is cast with as, so an
            // entity that is not an IfcCompositeCurve also gives null.
            if (spineCurve != null) return ifcDB.GetEntity(spineCurve.DbId) as IfcCompositeCurve;
            return null;
        }
		public ListOf_IfcProfileDef_2_n CrossSections { get { return crossSections; } }
		public ListOf_IfcAxis2Placement3D_2_n CrossSectionPositions { get { return crossSectionPositions; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Attribute SpineCurve
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref spineCurve);
			// Attribute CrossSections
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				crossSections = new ListOf_IfcProfileDef_2_n();
				bool eol = false;
				// Items are read with KommaParen until the reader sets eol, and only the items
				// ReadIfcId reports as read are added.
				while(!eol)
				{
					IfcId inst;
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,  out inst, ref eol))
						crossSections.Add(inst);
				}
				rs.reader.ReadListEnd(delimiter);
			}
			// CrossSectionPositions is the record's last attribute, so for the outermost call its
			// list end must accept the closing parenthesis. A subclass reads on with nesting above
			// zero and keeps Komma.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute CrossSectionPositions
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				crossSectionPositions = new ListOf_IfcAxis2Placement3D_2_n();
				bool eol = false;
				while(!eol)
				{
					IfcId inst;
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,  out inst, ref eol))
						crossSectionPositions.Add(inst);
				}
				rs.reader.ReadListEnd(delimiter);
			}
		} //ReadStep()
	} // IfcSectionedSpine
} // Ifc2x3
