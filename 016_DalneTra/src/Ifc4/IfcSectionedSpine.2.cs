/*
 * Describes a swept shape by a spine-curve reference and two lists of references, one of profile
 * definitions and one of 3D placements. These are read in that order after the base geometry
 * attributes. Both lists use the same loop: open with ReadListBegin, collect IfcId elements until
 * the reader reports the end, then close with ReadListEnd. Only the spine curve has a resolving
 * getter; list elements stay handles.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSectionedSpine: IfcGeometricRepresentationItem 
    {
        private IfcId spineCurve; // 	: 	IfcCompositeCurve; 
        /// <summary>
        /// Elements are kept in read order as IfcId handles.
        /// </summary>
        private ListOf_IfcProfileDef_2_n crossSections; // 	: 	LIST [2:?] OF IfcProfileDef; 
        private ListOf_IfcAxis2Placement3D_2_n crossSectionPositions; // 	: 	LIST [2:?] OF IfcAxis2Placement3D; 

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(spineCurve, ref ds.firstAttrib);
            // The flag starts true so the first element of each list is printed without a
            // separator.
            bool first;
            first = true;
            if(DebugListOpen(CrossSections, ref ds.firstAttrib))
            {
                foreach(IfcId val in CrossSections)
                {
                    DebugIfcId(val, ref first);
                }
                Console.Write(")");
            }
            // The flag is reset so the second list's first element also prints without a
            // separator.
            first = true;
            if(DebugListOpen(CrossSectionPositions, ref ds.firstAttrib))
            {
                foreach(IfcId val in CrossSectionPositions)
                {
                    DebugIfcId(val, ref first);
                }
                Console.Write(")");
            }

            if(ds.nesting==0) Console.WriteLine(")");

        }
   
        public override string TypeString()
        {
          return "IFCSECTIONEDSPINE";
        }
  
        public IfcId SpineCurve
        {
            get { return this.spineCurve;  }
        }

        /// <summary>
        /// Returns null when no reference was read or when the stored id resolves to something
        /// other than an IfcCompositeCurve.
        /// </summary>
        public IfcCompositeCurve GetSpineCurve()
        {
            return  ((spineCurve != null) 
                  ? ifcDB.GetEntity(spineCurve.DbId) as IfcCompositeCurve
                  : null);
        }

        public ListOf_IfcProfileDef_2_n CrossSections
        {
            get { return this.crossSections;  }
        }

        public ListOf_IfcAxis2Placement3D_2_n CrossSectionPositions
        {
            get { return this.crossSectionPositions;  }
        }

   
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d =  RStepDelimiter.Komma;

            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref spineCurve);

            // The cross-section list is never the last attribute, so it opens and closes with a
            // plain comma at any nesting.
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                crossSections = new ListOf_IfcProfileDef_2_n();
                bool ListEnds = false;
                while(!ListEnds)
                {
                    IfcId val;
                    // Inside a list each element ends at a comma or at the list's closing
                    // parenthesis, whatever the outer nesting.
                    if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref ListEnds))
                    {
                        crossSections.Add( val );
                    }
                }
                rs.reader.ReadListEnd(d);
            }

            // The positions list ends the record when this is the top-level read.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            if(rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                // Each list gets a fresh collection when its opening is found. If ReadListBegin
                // returns false, the field is left unchanged.
                crossSectionPositions = new ListOf_IfcAxis2Placement3D_2_n();
                bool ListEnds = false;
                while(!ListEnds)
                {
                    IfcId val;
                    if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref ListEnds))
                    {
                        crossSectionPositions.Add( val );
                    }
                }
                rs.reader.ReadListEnd(d);
            }
        }
   }
}
