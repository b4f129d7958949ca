/*
 * Represents a solid swept from cross-section profiles along a directrix curve, storing the
 * directrix and the profiles as IfcId references. ReadStep takes the base attributes with nesting
 * raised, then reads the required directrix and the required profile list. GetDirectrix resolves
 * the curve through ifcDB on demand.
 */
namespace DalneTra.Ifc4
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc4.Enums;


    public class IfcSectionedSolid: IfcSolidModel
    {
        private IfcId directrix = null;
        private ListOf_IfcProfileDef_2_n crossSections = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	    {
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugIfcId(directrix, ref ds.firstAttrib);
	        // List items use their own first flag, separate from ds.firstAttrib. At top level the
	        // output line ends with " ... ".
	        Boolean first = true;
	        if (DebugListOpen(CrossSections, ref ds.firstAttrib))
	        {
	            foreach (var item in CrossSections)
	            {
	                DebugIfcId(item, ref first);
	            }
	            Console.Write(")");
	        }
	        if (ds.nesting == 0) {
   	            Console.WriteLine(" ... ");
	        }
	    }


        public override string TypeString()
        {
            return "IFCSECTIONEDSOLID";
        }


        // Getters
        public IfcId Directrix { get { return this.directrix; } }


        public IfcCurve GetDirectrix()
        {
            if (this.directrix != null) return ifcDB.GetEntity(directrix.DbId) as IfcCurve;
            return null;
        }


        public ListOf_IfcProfileDef_2_n CrossSections { get { return this.crossSections; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
	        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.directrix);
            // The profile list is the last attribute, so the KommaParen switch at nesting 0 is
            // made just before it and passed on to ReadListEnd.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
	        {
	            this.crossSections = new ListOf_IfcProfileDef_2_n();
	            for (Boolean stop = false; stop == false;)
	            {
	                IfcId item;
	                // Items are added only when ReadIfcId returns true, and the loop ends when it
	                // sets stop.
	                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
	                    this.crossSections.Add(item);
	            }
	            rs.reader.ReadListEnd(delim);
	        }
        }
    }

    

}
