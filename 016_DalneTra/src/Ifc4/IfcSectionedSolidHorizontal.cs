/*
 * Extends a sectioned solid with a list of linear-placement references giving the position of each
 * cross section. Debugging and reading first run the base with the nesting counter raised, so the
 * base handles the directrix and the profile list. This class adds only the position list after
 * them.
 */
namespace DalneTra.Ifc4
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc4.Enums;


    public class IfcSectionedSolidHorizontal: IfcSectionedSolid
    {
        private ListOf_IfcAxis2PlacementLinear_2_n crossSectionPositions = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	    {
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        Boolean first = true;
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
            return "IFCSECTIONEDSOLIDHORIZONTAL";
        }


        // Getters
        public ListOf_IfcAxis2PlacementLinear_2_n CrossSectionPositions { get { return this.crossSectionPositions; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
            // No attributes follow the list, so the delimiter is settled before the list opens.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
	        {
	            this.crossSectionPositions = new ListOf_IfcAxis2PlacementLinear_2_n();
	            for (Boolean stop = false; stop == false;)
	            {
	                IfcId item;
	                // Positions are collected until ReadIfcId sets stop, and failed reads add
	                // nothing. The list stays null if ReadListBegin fails.
	                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
	                    this.crossSectionPositions.Add(item);
	            }
	            rs.reader.ReadListEnd(delim);
	        }
        }
    }

    

}
