/*
 * Parses, debug-prints and resolves a connection between two elements with optional connection
 * geometry, all stored as IfcId references after the IfcRelConnects attributes. ReadStep fills the
 * three ids in declaration order, and the Get methods turn each id into an entity through ifcDB.
 * Subclasses read their own attributes after these and raise nesting first, so the last id here
 * keeps the plain comma delimiter.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsElements : IfcRelConnects
   {
      private IfcId connectionGeometry;
      private IfcId relatingElement;
      private IfcId relatedElement;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(connectionGeometry, ref ds.firstAttrib);
         DebugIfcId(relatingElement, ref ds.firstAttrib);
         DebugIfcId(relatedElement, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSELEMENTS";
      }
                                                                        
      public IfcId ConnectionGeometry
      {
         get { return connectionGeometry; }
      }

      /// <summary>
      /// Returns null when the id is null or the entity found is not an IfcConnectionGeometry.
      /// </summary>
      public IfcConnectionGeometry GetConnectionGeometry()
      {
         if (connectionGeometry != null)
            return ifcDB.GetEntity(connectionGeometry.DbId) as IfcConnectionGeometry;
         return null;
      }
                                                                        
      public IfcId RelatingElement
      {
         get { return relatingElement; }
      }

      public IfcElement GetRelatingElement()
      {
         if (relatingElement != null)
            return ifcDB.GetEntity(relatingElement.DbId) as IfcElement;
         return null;
      }
                                                                        
      public IfcId RelatedElement
      {
         get { return relatedElement; }
      }

      public IfcElement GetRelatedElement()
      {
         if (relatedElement != null)
            return ifcDB.GetEntity(relatedElement.DbId) as IfcElement;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         // connectionGeometry is optional and the two element ids are required; these calls must
         // follow the attribute order of the STEP record.
         ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref connectionGeometry);
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingElement);
         // Switching to KommaParen only at nesting zero means relatedElement ends the entity only
         // when this class is the one being read.
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedElement);
      }
   }
}
