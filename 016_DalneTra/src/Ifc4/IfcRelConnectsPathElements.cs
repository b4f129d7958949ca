/*
 * Extends a connection between elements with two integer priority lists and two connection-type
 * enums, read after the IfcRelConnectsElements attributes. ReadStep parses each list between
 * ReadListBegin and ReadListEnd and then the enums, and DoDebug prints them in the same order. The
 * enum attributes are read related-first, and the fields follow that order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsPathElements : IfcRelConnectsElements
   {
      private ListOf_IfcInteger_0_n relatingPriorities;
      private ListOf_IfcInteger_0_n relatedPriorities;
      private DalneTra.Ifc4.Enums.IfcConnectionTypeEnum relatedConnectionType;
      private DalneTra.Ifc4.Enums.IfcConnectionTypeEnum relatingConnectionType;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         // first is reset for each list so its items get their own separators, while
         // ds.firstAttrib tracks separators between attributes.
         bool first = true;
         if(IfcEntity.DebugListOpen(RelatingPriorities, ref ds.firstAttrib))
         {
            foreach(IfcInteger a in RelatingPriorities) IfcType.DebugType(a, ref first);
            Console.Write(")");
         }

         first = true;
         if(IfcEntity.DebugListOpen(RelatedPriorities, ref ds.firstAttrib))
         {
            foreach(IfcInteger a in RelatedPriorities) IfcType.DebugType(a, ref first);
            Console.Write(")");
         }
         IfcEntity.DebugEnum(relatedConnectionType.ToString("G"), ref ds.firstAttrib);
         IfcEntity.DebugEnum(relatingConnectionType.ToString("G"), ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")");
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSPATHELEMENTS";
      }

      public ListOf_IfcInteger_0_n RelatingPriorities
      {
         get { return relatingPriorities; }
      }

      public ListOf_IfcInteger_0_n RelatedPriorities
      {
         get { return relatedPriorities; }
      }

      public DalneTra.Ifc4.Enums.IfcConnectionTypeEnum RelatedConnectionType
      {
         get { return relatedConnectionType; }
      }

      public DalneTra.Ifc4.Enums.IfcConnectionTypeEnum RelatingConnectionType
      {
         get { return relatingConnectionType; }
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         string sbuf;
         // Items inside the list are separated by commas and the last is followed by ")"; listAtEnd is
         // set when that paren is reached.
         if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
         {
            // The list is created only when ReadListBegin succeeds; otherwise relatingPriorities
            // stays null.
            relatingPriorities = new ListOf_IfcInteger_0_n();
            bool listAtEnd = false;
            while (!listAtEnd)
            {
               // Items use KommaParen so the reader can spot the last one; an item that does not
               // read adds nothing, and the loop still runs until listAtEnd. Example: the text
               // (1,2) adds 1 and 2, and reading 2 sets listAtEnd.
               if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sbuf, ref listAtEnd))
                  relatingPriorities.Add(new IfcInteger(sbuf));
            }
            // ReadListEnd gets the outer Komma because more attributes follow the list.
            rs.reader.ReadListEnd(delimiter);
         }
         if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
         {
            relatedPriorities = new ListOf_IfcInteger_0_n();
            bool listAtEnd = false;
            while (!listAtEnd)
            {
               if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sbuf, ref listAtEnd))
                  relatedPriorities.Add(new IfcInteger(sbuf));
            }
            rs.reader.ReadListEnd(delimiter);
         }
         if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out sbuf))
            Enum.TryParse(sbuf, out relatedConnectionType);
         // Only relatingConnectionType, the last attribute, may close the entity, and only at
         // nesting zero.
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out sbuf))
            Enum.TryParse(sbuf, out relatingConnectionType);
      }
   }
}
