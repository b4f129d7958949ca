using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Plain extent of a planar item, given by its sizes along X and Y, both of which are required.
   /// </summary>
   public class IfcPlanarExtent : IfcGeometricRepresentationItem {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         // Raising nesting while the base prints its attributes keeps it from writing the closing
         // paren, so only the outermost class ends the line.
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         sizeInX.DebugType(ref ds.firstAttrib);
         sizeInY.DebugType(ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPLANAREXTENT";
      }

      private IfcLengthMeasure sizeInX;                     // IfcLengthMeasure
      public IfcLengthMeasure SizeInX { get { return sizeInX; } } 

      private IfcLengthMeasure sizeInY;                     // IfcLengthMeasure
      public IfcLengthMeasure SizeInY { get { return sizeInY; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // Nesting is raised around the base read so the base never closes the entity; the
         // delimiter of the last attribute depends on it.
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute

         String step_attrib;
         // Read next attribute of type: IfcLengthMeasure
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            sizeInX = new IfcLengthMeasure(step_attrib);
         }

         // Only the most derived class reads with KommaParen, because the entity ends after its
         // final attribute.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         // Read next attribute of type: IfcLengthMeasure
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            sizeInY = new IfcLengthMeasure(step_attrib);
         }
               
      }
   }
}
