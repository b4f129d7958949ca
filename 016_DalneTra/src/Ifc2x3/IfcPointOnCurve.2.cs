using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Point given by a parameter value on a referenced curve.
   /// </summary>
   public class IfcPointOnCurve : IfcPoint {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(basisCurve, ref ds.firstAttrib);
         pointParameter.DebugType(ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPOINTONCURVE";
      }

      private IfcId basisCurve;                        // IfcCurve
      public IfcId BasisCurve {
         get {
            return basisCurve;
         }
      }
      /// <summary>
      /// Resolves the stored id through the entity database; returns null if the id is unset or the
      /// entity is not a curve.
      /// </summary>
      public IfcCurve GetBasisCurve() {
         if (basisCurve != null) { return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve; } else { return null; }
      } 

      private IfcParameterValue pointParameter;             // IfcParameterValue
      public IfcParameterValue PointParameter { get { return pointParameter; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute
         // The basis curve is never last, so it always uses a plain comma delimiter.
         ReadNextIfcId(rs, RStepOccurrence.Required, rsd, ref basisCurve);


         // The point parameter is the final attribute and closes the entity only when this class
         // is outermost.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         String step_attrib;
         // Read next attribute of type: IfcParameterValue
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            pointParameter = new IfcParameterValue(step_attrib);
         }
      }
   }
}
