/*
 * Represents a surface formed from cross-section profiles placed along a directrix curve. It
 * stores the curve id, a list of linear-placement ids and a list of profile ids. ReadStep reads
 * them after the base attributes, positions before profiles. That is the reverse of the order in
 * which the sectioned horizontal solid gets them through its base. GetDirectrix resolves the curve
 * through ifcDB on demand.
 */
namespace DalneTra.Ifc4
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc4.Enums;


    public class IfcSectionedSurface: IfcSurface
    {
        private IfcId directrix = null;
        private ListOf_IfcAxis2PlacementLinear_2_n crossSectionPositions = null;
        private ListOf_IfcProfileDef_2_n crossSections = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	    {
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugIfcId(directrix, ref ds.firstAttrib);
	        Boolean first = true;
	        if (DebugListOpen(CrossSectionPositions, ref ds.firstAttrib))
	        {
	            foreach (var item in CrossSectionPositions)
	            {
	                DebugIfcId(item, ref first);
	            }
	            Console.Write(")");
	        }
	        // Resetting the item flag keeps the profile list's separator state from following on
	        // from the position list.
	        first = true;
	        if (DebugListOpen(CrossSections, ref ds.firstAttrib))
	        {
	            foreach (var item in CrossSections)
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
            return "IFCSECTIONEDSURFACE";
        }


        // Getters
        public IfcId Directrix { get { return this.directrix; } }


        public IfcCurve GetDirectrix()
        {
            if (this.directrix != null) return ifcDB.GetEntity(directrix.DbId) as IfcCurve;
            return null;
        }


        public ListOf_IfcAxis2PlacementLinear_2_n CrossSectionPositions { get { return this.crossSectionPositions; } }
        public ListOf_IfcProfileDef_2_n CrossSections { get { return this.crossSections; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
	        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.directrix);
	        // Positions come first in the record, so this list uses plain Komma at both ends,
	        // whatever the nesting level.
	        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
	        {
	            this.crossSectionPositions = new ListOf_IfcAxis2PlacementLinear_2_n();
	            for (Boolean stop = false; stop == false;)
	            {
	                IfcId item;
	                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
	                    this.crossSectionPositions.Add(item);
	            }
	            rs.reader.ReadListEnd(delim);
	        }
            // The profile list is last, so it alone may take KommaParen, and only at nesting 0.
            // Swapping the two list reads would put each list's ids into the other field.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
	        {
	            this.crossSections = new ListOf_IfcProfileDef_2_n();
	            for (Boolean stop = false; stop == false;)
	            {
	                IfcId item;
	                // A profile is added only on a successful read, and the list stays null if
	                // ReadListBegin fails.
	                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
	                    this.crossSections.Add(item);
	            }
	            rs.reader.ReadListEnd(delim);
	        }
        }
    }

    

}
