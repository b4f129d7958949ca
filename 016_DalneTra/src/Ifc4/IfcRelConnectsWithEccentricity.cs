/*
 * Adds one required IfcId, connectionConstraint, after the IfcRelConnectsStructuralMember
 * attributes and resolves it through ifcDB. ReadStep raises nesting around the base call, so the
 * base's last attribute keeps Komma and this id can take KommaParen.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsWithEccentricity : IfcRelConnectsStructuralMember
   {
      private IfcId connectionConstraint;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(connectionConstraint, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSWITHECCENTRICITY";
      }
                                                                        
      public IfcId ConnectionConstraint
      {
         get { return connectionConstraint; }
      }

      /// <summary>
      /// The id is resolved as an IfcConnectionGeometry; a null id or an entity of any other type
      /// returns null.
      /// </summary>
      public IfcConnectionGeometry GetConnectionConstraint()
      {
         if (connectionConstraint != null)
            return ifcDB.GetEntity(connectionConstraint.DbId) as IfcConnectionGeometry;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         // With no subclass reading, nesting is zero here, so this final attribute expects
         // KommaParen.
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref connectionConstraint);
      }
   }
}
