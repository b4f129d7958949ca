/*
 * Parses, debug-prints and resolves a link from a port to a distribution element, both stored as
 * required IfcId references after the IfcRelConnects attributes. ReadStep fills them in order. The
 * Get methods resolve each id through ifcDB with an as-cast, so a null id or an entity of another
 * type gives null.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsPortToElement : IfcRelConnects
   {
      private IfcId relatingPort;
      private IfcId relatedElement;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         // The nesting increment stops the base from printing its own terminator; after the
         // decrement, only the outermost caller prints ")".
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(relatingPort, ref ds.firstAttrib);
         DebugIfcId(relatedElement, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSPORTTOELEMENT";
      }
                                                                        
      public IfcId RelatingPort
      {
         get { return relatingPort; }
      }

      public IfcPort GetRelatingPort()
      {
         if (relatingPort != null)
            return ifcDB.GetEntity(relatingPort.DbId) as IfcPort;
         return null;
      }
                                                                        
      public IfcId RelatedElement
      {
         get { return relatedElement; }
      }

      public IfcDistributionElement GetRelatedElement()
      {
         if (relatedElement != null)
            return ifcDB.GetEntity(relatedElement.DbId) as IfcDistributionElement;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingPort);
         // relatedElement is the last attribute, so it takes KommaParen when no subclass is
         // reading.
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedElement);
      }
   }
}
