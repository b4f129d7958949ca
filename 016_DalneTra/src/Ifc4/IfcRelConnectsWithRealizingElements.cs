/*
 * Extends a connection between elements with a set of realizing element ids and an optional
 * connection type label, read after the IfcRelConnectsElements attributes. ReadStep parses the set
 * between ReadListBegin and ReadListEnd and then the label, and DoDebug prints them in that order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsWithRealizingElements : IfcRelConnectsElements
   {
      private SetOf_IfcElement_1_n realizingElements;
      private IfcLabel connectionType;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         // first restarts separators inside the list, while ds.firstAttrib continues across
         // attributes.
         bool first = true;
         if(IfcEntity.DebugListOpen(RealizingElements, ref ds.firstAttrib))
         {
            foreach(IfcId a in RealizingElements) DebugIfcId(a, ref first);
            Console.Write(")");
         }
         IfcType.DebugType(connectionType, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")");
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSWITHREALIZINGELEMENTS";
      }

      public SetOf_IfcElement_1_n RealizingElements
      {
         get { return realizingElements; }
      }
                                                                        
      public IfcLabel ConnectionType
      {
         get { return connectionType; }
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         // Ids are added until the closing paren sets listAtEnd; ids that cannot be read are skipped.
         if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
         {
            // The set exists only when ReadListBegin succeeds, so RealizingElements can be null.
            realizingElements = new SetOf_IfcElement_1_n();
            bool listAtEnd = false;
            while (!listAtEnd)
            {
               IfcId tmpId;
               if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmpId, ref listAtEnd))
                  realizingElements.Add(tmpId);
            }
            // The outer Komma is passed because connectionType still follows the list.
            rs.reader.ReadListEnd(delimiter);
         }
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         string sbuf;
         // connectionType is created only when a label was read and otherwise stays null; it is
         // the last attribute, so it alone may take KommaParen.
         if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out sbuf))
            connectionType = new IfcLabel(sbuf);
      }
   }
}
