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
      
      /// <summary>
      /// The two priority lists print as parenthesised groups, then the two enums as their names.
      /// </summary>
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         bool first = true;
         // DebugListOpen decides whether the list is written; the ")" is written only when it is.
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
         // Enum values print in file order: related before relating.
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
                                                       
      /// <summary>
      /// Reads two integer lists and then two enums after the base attributes; the order must match
      /// the file layout.
      /// </summary>
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter dlm1 = RStepDelimiter.Komma;
         string tmp;
         // Items inside the list are separated by commas and the last is followed by ")"; last1 is
         // set when that paren is reached.
         if(rs.reader.ReadListBegin(RStepOccurrence.Required, dlm1))
         {
            relatingPriorities = new ListOf_IfcInteger_0_n();
            bool last1 = false;
            while (!last1)
            {
               // An item that cannot be read is skipped but the loop continues until the closing
               // paren.
               if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmp, ref last1))
                  relatingPriorities.Add(new IfcInteger(tmp));
            }
            rs.reader.ReadListEnd(dlm1);
         }
         if(rs.reader.ReadListBegin(RStepOccurrence.Required, dlm1))
         {
            relatedPriorities = new ListOf_IfcInteger_0_n();
            bool last1 = false;
            while (!last1)
            {
               if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmp, ref last1))
                  relatedPriorities.Add(new IfcInteger(tmp));
            }
            rs.reader.ReadListEnd(dlm1);
         }
         // If parsing fails, TryParse leaves the field at the enum's default value.
         if(rs.reader.ReadNextEnum(RStepOccurrence.Required, dlm1, out tmp))
            Enum.TryParse(tmp, out relatedConnectionType);
         // Only the second enum can be the record's last attribute, so the delimiter is switched
         // just before it.
         if(rs.reader.nesting == 0) dlm1 = RStepDelimiter.KommaParen;
         if(rs.reader.ReadNextEnum(RStepOccurrence.Required, dlm1, out tmp))
            Enum.TryParse(tmp, out relatingConnectionType);
      }
   }
}
