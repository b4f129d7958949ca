/*
 * Represents a spine curve with cross-section profiles placed along it. It holds an IfcId for the
 * curve plus two lists of ids, one for the profiles and one for their 3D placements. ReadStep
 * reads the base attributes under a raised nesting counter, then the curve and both lists in that
 * order. GetSpineCurve resolves the curve through ifcDB on demand.
 */
namespace DalneTra.Ifc4
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc4.Enums;


    public class IfcSectionedSpine: IfcGeometricRepresentationItem
    {
        private IfcId spineCurve = null;
        private ListOf_IfcProfileDef_2_n crossSections = null;
        private ListOf_IfcAxis2Placement3D_2_n crossSectionPositions = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	    {
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugIfcId(spineCurve, ref ds.firstAttrib);
	        Boolean first = true;
	        if (DebugListOpen(CrossSections, ref ds.firstAttrib))
	        {
	            foreach (var item in CrossSections)
	            {
	                DebugIfcId(item, ref first);
	            }
	            Console.Write(")");
	        }
	        // The item flag is reset so the second list starts fresh, instead of carrying on from
	        // the state left by the last item of the first list.
	        first = true;
	        if (DebugListOpen(CrossSectionPositions, ref ds.firstAttrib))
	        {
	            foreach (var item in CrossSectionPositions)
	            {
	                DebugIfcId(item, ref first);
	            }
	            Console.Write(")");
	        }
	        if (ds.nesting == 0) {
   	            Console.WriteLine(")");
	        }
	    }


        public override string TypeString()
        {
            return "IFCSECTIONEDSPINE";
        }


        // Getters
        public IfcId SpineCurve { get { return this.spineCurve; } }


        /// <summary>
        /// Yields null if no id was read, or if the entity is not an IfcCompositeCurve.
        /// </summary>
        public IfcCompositeCurve GetSpineCurve()
        {
            if (this.spineCurve != null) return ifcDB.GetEntity(spineCurve.DbId) as IfcCompositeCurve;
            return null;
        }


        public ListOf_IfcProfileDef_2_n CrossSections { get { return this.crossSections; } }
        public ListOf_IfcAxis2Placement3D_2_n CrossSectionPositions { get { return this.crossSectionPositions; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
	        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.spineCurve);
	        // The profile list is not the last attribute, so it opens and closes with plain Komma
	        // at any nesting level.
	        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
	        {
	            this.crossSections = new ListOf_IfcProfileDef_2_n();
	            for (Boolean stop = false; stop == false;)
	            {
	                IfcId item;
	                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
	                    this.crossSections.Add(item);
	            }
	            rs.reader.ReadListEnd(delim);
	        }
            // Only the placement list, the final attribute, may switch to KommaParen, and only
            // when this is the outermost read.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
	        {
	            this.crossSectionPositions = new ListOf_IfcAxis2Placement3D_2_n();
	            // A placement is added only when ReadIfcId returns true, and stop, set by
	            // ReadIfcId, ends the loop.
	            for (Boolean stop = false; stop == false;)
	            {
	                IfcId item;
	                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
	                    this.crossSectionPositions.Add(item);
	            }
	            rs.reader.ReadListEnd(delim);
	        }
        }
    }

    

}
