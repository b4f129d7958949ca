/*
 * Describes a half-space solid bounded by a polygonal curve in a 3D placement, storing both as ids
 * into the entity database. ReadStep reads the base-class attributes first and then the two ids,
 * DoDebug prints them in that order, and the Get methods resolve the ids.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   public class IfcPolygonalBoundedHalfSpace : IfcHalfSpaceSolid {
      /// <summary>
      /// Nesting is raised around the base call so that only the outermost class prints the closing
      /// parenthesis, after all attributes.
      /// </summary>
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(position, ref ds.firstAttrib);
         DebugIfcId(polygonalBoundary, ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPOLYGONALBOUNDEDHALFSPACE";
      }

      private IfcId position;                          // IfcAxis2Placement3D
      public IfcId Position {
         get {
            return position;
         }
      }
      /// <summary>
      /// Returns null if no id was read or the entity found is not an IfcAxis2Placement3D.
      /// </summary>
      public IfcAxis2Placement3D GetPosition() {
         if (position != null) { return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D; } else { return null; }
      } 

      private IfcId polygonalBoundary;                 // IfcBoundedCurve
      public IfcId PolygonalBoundary {
         get {
            return polygonalBoundary;
         }
      }
      public IfcBoundedCurve GetPolygonalBoundary() {
         if (polygonalBoundary != null) { return ifcDB.GetEntity(polygonalBoundary.DbId) as IfcBoundedCurve; } else { return null; }
      } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // Raised nesting stops the base classes from closing the entity, because this class's
         // attributes follow theirs.
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute
         ReadNextIfcId(rs, RStepOccurrence.Required, rsd, ref position);

         // The closing delimiter applies only at nesting 0; a subclass reading through this method
         // keeps a comma here.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 
         ReadNextIfcId(rs, RStepOccurrence.Required, rsd, ref polygonalBoundary);
      }
   }
}
