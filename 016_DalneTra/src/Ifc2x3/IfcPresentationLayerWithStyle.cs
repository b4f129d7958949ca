using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Layer assignment that adds on, frozen and blocked logicals and a set of styles.
   /// </summary>
   public class IfcPresentationLayerWithStyle : IfcPresentationLayerAssignment {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         layerOn.DebugType(ref ds.firstAttrib);
         layerFrozen.DebugType(ref ds.firstAttrib);
         layerBlocked.DebugType(ref ds.firstAttrib);
         bool first = true;
         if (DebugListOpen(LayerStyles, ref ds.firstAttrib)) {
            foreach (IfcPresentationStyleSelect e in LayerStyles) {
               DebugSelect(e, ref first);
            }
            Console.Write(")");
         }
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPRESENTATIONLAYERWITHSTYLE";
      }

      private IfcLogical layerOn;                      // IfcLogical
      public IfcLogical LayerOn { get { return layerOn; } } 

      private IfcLogical layerFrozen;                  // IfcLogical
      public IfcLogical LayerFrozen { get { return layerFrozen; } } 

      private IfcLogical layerBlocked;                 // IfcLogical
      public IfcLogical LayerBlocked { get { return layerBlocked; } } 

      private SetOf_IfcPresentationStyleSelect_0_n layerStyles; // SET of IfcPresentationStyleSelect, set cardinality from 0 to n
      public SetOf_IfcPresentationStyleSelect_0_n LayerStyles { get { return layerStyles; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // Raised nesting keeps the base from closing the entity at its identifier, so these four
         // attributes follow.
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute

         // The three logicals are required and always followed by the style set, so they use a
         // comma.
         String step_attrib;
         // Read next attribute of type: IfcLogical
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            layerOn = new IfcLogical(step_attrib);
         }

         // Read next attribute of type: IfcLogical
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            layerFrozen = new IfcLogical(step_attrib);
         }

         // Read next attribute of type: IfcLogical
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            layerBlocked = new IfcLogical(step_attrib);
         }

         // The style set is the last attribute and closes the entity when outermost.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         // Read next list attribute
         if (rs.reader.ReadListBegin(RStepOccurrence.Required, rsd)) {
            // The set may end up empty, which fits its 0-to-n bound, but it stays null when no
            // list begins.
            layerStyles = new SetOf_IfcPresentationStyleSelect_0_n();
            IfcBase item;        // For LIST or SET of IfcBase
            bool last = false;  // while parsing list don't close nesting, so set last to false here
            while (!last) {
               // Items may be ids or named types and are wrapped as presentation style selects.
               if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref last)) {
                  layerStyles.Add(new IfcPresentationStyleSelect(item));
               }
            }
            rs.reader.ReadListEnd(rsd);  // read the end of the list and the end of this entity, so nesting equal zero
         }
      }
   }
}
