/*
 * Parses and debug-prints a relationship that adds one required entity reference, stored as an
 * IfcId, after the IfcRelAssociates attributes. ReadStep fills the id, and GetRelatingProfileDef
 * later resolves it through ifcDB, so resolution depends on the database holding that entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelAssociatesProfileDef : IfcRelAssociates
   {
      private IfcId relatingProfileDef;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(relatingProfileDef, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELASSOCIATESPROFILEDEF";
      }
                                                                        
      public IfcId RelatingProfileDef
      {
         get { return relatingProfileDef; }
      }

      /// <summary>
      /// Returns null when no id is stored or when the resolved entity is not an IfcProfileDef,
      /// because of the as-cast.
      /// </summary>
      public IfcProfileDef GetRelatingProfileDef()
      {
         if (relatingProfileDef != null)
            return ifcDB.GetEntity(relatingProfileDef.DbId) as IfcProfileDef;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingProfileDef);
      }
   }
}
