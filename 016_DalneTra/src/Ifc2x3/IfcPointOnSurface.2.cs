using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Point given by U and V parameters on a referenced surface.
   /// </summary>
   public class IfcPointOnSurface : IfcPoint {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(basisSurface, ref ds.firstAttrib);
         pointParameterU.DebugType(ref ds.firstAttrib);
         pointParameterV.DebugType(ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPOINTONSURFACE";
      }

      private IfcId basisSurface;                      // IfcSurface
      public IfcId BasisSurface {
         get {
            return basisSurface;
         }
      }
      /// <summary>
      /// Returns null when no id was read or the referenced entity is not a surface.
      /// </summary>
      public IfcSurface GetBasisSurface() {
         if (basisSurface != null) { return ifcDB.GetEntity(basisSurface.DbId) as IfcSurface; } else { return null; }
      } 

      private IfcParameterValue pointParameterU;            // IfcParameterValue
      public IfcParameterValue PointParameterU { get { return pointParameterU; } } 

      private IfcParameterValue pointParameterV;            // IfcParameterValue
      public IfcParameterValue PointParameterV { get { return pointParameterV; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute
         // The surface reference and U are read with a comma; only V, the last attribute, may take
         // KommaParen.
         ReadNextIfcId(rs, RStepOccurrence.Required, rsd, ref basisSurface);

         String step_attrib;
         // Read next attribute of type: IfcParameterValue
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            pointParameterU = new IfcParameterValue(step_attrib);
         }

         // This switch must stay just before V; moving it earlier would close the entity after U.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         // Read next attribute of type: IfcParameterValue
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            pointParameterV = new IfcParameterValue(step_attrib);
         }
      }
   }
}
