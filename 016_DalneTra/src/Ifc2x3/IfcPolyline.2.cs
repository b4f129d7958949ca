using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Bounded curve through at least two cartesian points, kept as ids.
   /// </summary>
   public class IfcPolyline : IfcBoundedCurve {

      private ListOf_IfcCartesianPoint_2_n points;   // ListOf IfcCartesianPoint, list cardinality from 2 to n

      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         bool first = true;
         // Point ids are printed inside their own parens after the base attributes.
         if (DebugListOpen(Points, ref ds.firstAttrib)) {
            foreach (IfcId e in Points) {
               DebugIfcId(e, ref first);
            }
            Console.Write(")");
         }
         if (ds.nesting == 0) {
            Console.WriteLine(")");            
         }
      }

      public override string TypeString() {
         return "IFCPOLYLINE";
      }

      public ListOf_IfcCartesianPoint_2_n Points {
         get {
            return points;
         }
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute

         // Points is the only attribute, so its list closes the entity when outermost.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         // Read next list attribute
         if (rs.reader.ReadListBegin(RStepOccurrence.Required, rsd)) {
            // Points stays null unless a list begins.
            points = new ListOf_IfcCartesianPoint_2_n();
            bool last = false;  // while parsing list don't close nesting, so set last to false here
            while (!last) {
               IfcId item;
               // Loops until the reader flags the last item; the lower bound of two points is not
               // enforced.
               if ( ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref last) ) {
                  points.Add(item);
               }
            }
            rs.reader.ReadListEnd(rsd);  // read the end of the list and the end of this entity, so nesting equal zero
         }
      }
   }
}
