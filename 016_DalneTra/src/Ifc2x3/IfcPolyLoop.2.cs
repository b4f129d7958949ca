using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Closed loop of at least three cartesian points, kept as ids.
   /// </summary>
   public class IfcPolyLoop : IfcLoop {

      private ListOf_IfcCartesianPoint_3_n polygon;   // ListOf IfcCartesianPoint, list cardinality from 3 to n

      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         bool first = true;
         // Prints the point ids as a nested list; nothing is printed for the list when
         // DebugListOpen returns false.
         if (DebugListOpen(Polygon, ref ds.firstAttrib)) {
            foreach (IfcId e in Polygon) {
               DebugIfcId(e, ref first);
            }
            Console.Write(")");
         }
         if (ds.nesting == 0) {
            Console.WriteLine(")");            
         }
      }

      public override string TypeString() {
         return "IFCPOLYLOOP";
      }

      public ListOf_IfcCartesianPoint_3_n Polygon {
         get {
            return polygon;
         }
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute

         // The polygon is the only attribute, so the list itself ends the entity when outermost.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         // Read next list attribute
         if (rs.reader.ReadListBegin(RStepOccurrence.Required, rsd)) {
            // The list is created only if a list begins, so Polygon stays null when nothing is
            // read.
            polygon = new ListOf_IfcCartesianPoint_3_n();
            bool last = false;  // while parsing list don't close nesting, so set last to false here
            while (!last) {
               IfcId item;
               // Items are read until the reader sets last at the closing paren; the 3-point lower
               // bound is not checked here.
               if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref last)) {
                  polygon.Add(item);
               }
            }
            rs.reader.ReadListEnd(rsd);  // read the end of the list and the end of this entity, so nesting equal zero
         }
      }
   }
}
