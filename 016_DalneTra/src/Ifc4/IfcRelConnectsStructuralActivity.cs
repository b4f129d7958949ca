/*
 * Parses and debug-prints a relationship from a structural activity assignment select to a
 * structural activity, read after the IfcRelConnects attributes. The first attribute may be an id
 * or a named type and is wrapped in a select. The second is a plain IfcId that
 * GetRelatedStructuralActivity resolves through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsStructuralActivity : IfcRelConnects
   {
      private IfcStructuralActivityAssignmentSelect relatingElement;
      private IfcId relatedStructuralActivity;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugSelect(relatingElement, ref ds.firstAttrib);
         DebugIfcId(relatedStructuralActivity, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSSTRUCTURALACTIVITY";
      }
                                                                        
      public IfcStructuralActivityAssignmentSelect RelatingElement
      {
         get { return relatingElement; }
      }
                                                                        
      public IfcId RelatedStructuralActivity
      {
         get { return relatedStructuralActivity; }
      }

      /// <summary>
      /// Gives null for a null id or when the entity is not an IfcStructuralActivity.
      /// </summary>
      public IfcStructuralActivity GetRelatedStructuralActivity()
      {
         if (relatedStructuralActivity != null)
            return ifcDB.GetEntity(relatedStructuralActivity.DbId) as IfcStructuralActivity;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         IfcBase ni;
         // relatingElement is assigned only when a value was read and stays null otherwise; its
         // delimiter is Komma because another attribute follows.
         if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ni))
            relatingElement = new IfcStructuralActivityAssignmentSelect(ni);
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedStructuralActivity);
      }
   }
}
