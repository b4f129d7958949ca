using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Layer with a required name, an optional description, at least one assigned item and an
   /// optional identifier.
   /// </summary>
   public class IfcPresentationLayerAssignment : IfcEntity {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         name.DebugType(ref ds.firstAttrib);
         description.DebugType(ref ds.firstAttrib);
         bool first = true;
         // Assigned items are selects, so each is printed through DebugSelect with its own first
         // flag.
         if (DebugListOpen(AssignedItems, ref ds.firstAttrib)) {
            foreach (IfcLayeredItem e in AssignedItems) {
               DebugSelect(e, ref first);
            }
            Console.Write(")");
         }
         identifier.DebugType(ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPRESENTATIONLAYERASSIGNMENT";
      }

      private IfcLabel name;                           // IfcLabel
      public IfcLabel Name { get { return name; } } 

      private IfcText description;                     // IfcText
      public IfcText Description { get { return description; } } 

      private SetOf_IfcLayeredItem_1_n assignedItems; // SET of IfcLayeredItem, set cardinality from 1 to n
      public SetOf_IfcLayeredItem_1_n AssignedItems { get { return assignedItems; } } 

      private IfcIdentifier identifier;                // IfcIdentifier
      public IfcIdentifier Identifier { get { return identifier; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // No base read runs; nesting here reflects only whether a subclass is calling.
         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute

         String step_attrib;
         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            name = new IfcLabel(step_attrib);
         }

         // Read next attribute of type: IfcText
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            description = new IfcText(step_attrib);
         }

         // Read next list attribute
         if (rs.reader.ReadListBegin(RStepOccurrence.Required, rsd)) {
            // The set is only created when a list begins; otherwise assignedItems stays null.
            assignedItems = new SetOf_IfcLayeredItem_1_n();
            IfcBase item;        // For LIST or SET of IfcBase
            bool last = false;  // while parsing list don't close nesting, so set last to false here
            while (!last) {
               // Each item may be an id or a named typed value, so it is wrapped as a layered item
               // select.
               if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref last)) {
                  assignedItems.Add(new IfcLayeredItem(item));
               }
            }
            // The list ends with a comma because identifier always follows it.
            rs.reader.ReadListEnd(rsd);  // read the end of the list and the end of this entity, so nesting equal zero
         }

         // Identifier, not the list, is last, so only it may take KommaParen.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         // Read next attribute of type: IfcIdentifier
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            identifier = new IfcIdentifier(step_attrib);
         }
      }
   }
}
