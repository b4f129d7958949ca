using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Postal address adding an internal location, address lines and the usual postal fields, all
   /// optional.
   /// </summary>
   public class IfcPostalAddress : IfcAddress {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         internalLocation.DebugType(ref ds.firstAttrib);
         // Lines use their own first flag so the comma logic inside the list does not touch the
         // attribute sequence.
         bool first = true;
         if (DebugListOpen(AddressLines, ref ds.firstAttrib)) {
            foreach (IfcLabel e in AddressLines) {
               e.DebugType(ref first);
            }
            Console.Write(")");
         }
         postalBox.DebugType(ref ds.firstAttrib);
         town.DebugType(ref ds.firstAttrib);
         region.DebugType(ref ds.firstAttrib);
         postalCode.DebugType(ref ds.firstAttrib);
         country.DebugType(ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPOSTALADDRESS";
      }

      private IfcLabel internalLocation;               // IfcLabel
      public IfcLabel InternalLocation { get { return internalLocation; } } 

      private ListOf_IfcLabel_1_n addressLines;       // LIST of IfcLabel
      public ListOf_IfcLabel_1_n AddressLines { get { return addressLines; } } 

      private IfcLabel postalBox;                      // IfcLabel
      public IfcLabel PostalBox { get { return postalBox; } } 

      private IfcLabel town;                           // IfcLabel
      public IfcLabel Town { get { return town; } } 

      private IfcLabel region;                         // IfcLabel
      public IfcLabel Region { get { return region; } } 

      private IfcLabel postalCode;                     // IfcLabel
      public IfcLabel PostalCode { get { return postalCode; } } 

      private IfcLabel country;                        // IfcLabel
      public IfcLabel Country { get { return country; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         // Every field but country is read with a comma, since later fields always follow.
         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute

         String step_attrib;
         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            internalLocation = new IfcLabel(step_attrib);
         }

         // Read next list attribute
         if (rs.reader.ReadListBegin(RStepOccurrence.Optional, rsd)) {
            addressLines = new ListOf_IfcLabel_1_n();
            bool last = false;  // while parsing list don't close nesting, so set last to false here
            while (!last) {
               // Each line becomes a label until the reader reports the closing paren of the list.
               if ( rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out step_attrib, ref last) ) {
                  addressLines.Add(new IfcLabel(step_attrib));
               }
            }
            // The list end is read with rsd, which is still Komma here because more fields follow.
            rs.reader.ReadListEnd(rsd);  // read the end of the list and the end of this entity, so nesting equal zero
         }

         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            postalBox = new IfcLabel(step_attrib);
         }

         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            town = new IfcLabel(step_attrib);
         }

         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            region = new IfcLabel(step_attrib);
         }

         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            postalCode = new IfcLabel(step_attrib);
         }

         // Country is the last attribute and closes the entity only when this class is outermost.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out step_attrib)) {
            country = new IfcLabel(step_attrib);
         }
      }
   }
}
