/*
 * Parses, debug-prints and resolves a connection between two ports, optionally realized by an
 * element, as three IfcId references after the IfcRelConnects attributes. ReadStep reads the two
 * required ids and then the optional realizing element, and each Get method resolves one id
 * through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsPorts : IfcRelConnects
   {
      private IfcId relatingPort;
      private IfcId relatedPort;
      private IfcId realizingElement;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(relatingPort, ref ds.firstAttrib);
         DebugIfcId(relatedPort, ref ds.firstAttrib);
         DebugIfcId(realizingElement, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSPORTS";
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
                                                                        
      public IfcId RelatedPort
      {
         get { return relatedPort; }
      }

      public IfcPort GetRelatedPort()
      {
         if (relatedPort != null)
            return ifcDB.GetEntity(relatedPort.DbId) as IfcPort;
         return null;
      }
                                                                        
      public IfcId RealizingElement
      {
         get { return realizingElement; }
      }

      /// <summary>
      /// Returns null when realizingElement is null or the entity found is not an IfcElement.
      /// </summary>
      public IfcElement GetRealizingElement()
      {
         if (realizingElement != null)
            return ifcDB.GetEntity(realizingElement.DbId) as IfcElement;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         // Raising nesting during base.ReadStep makes the base run at nonzero nesting, the
         // condition these classes use to keep the plain Komma delimiter on their last attribute.
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingPort);
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedPort);
         // realizingElement is optional and last, so it alone may take KommaParen, and only at
         // nesting zero.
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref realizingElement);
      }
   }
}
