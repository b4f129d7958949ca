/*
 * Parses, debug-prints and resolves the containment of a set of products in one spatial structure,
 * read after the IfcRelConnects attributes. ReadStep reads the product id set first and the
 * structure id last. GetRelatingStructure resolves that id through ifcDB, while the set holds
 * unresolved ids.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelContainedInSpatialStructure : IfcRelConnects
   {
      private SetOf_IfcProduct_1_n relatedElements;
      private IfcId relatingStructure;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         // first governs separators between ids in the list, and ds.firstAttrib governs separators
         // between attributes.
         bool first = true;
         if(IfcEntity.DebugListOpen(RelatedElements, ref ds.firstAttrib))
         {
            foreach(IfcId a in RelatedElements) DebugIfcId(a, ref first);
            Console.Write(")");
         }
         DebugIfcId(relatingStructure, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELCONTAINEDINSPATIALSTRUCTURE";
      }

      public SetOf_IfcProduct_1_n RelatedElements
      {
         get { return relatedElements; }
      }
                                                                        
      public IfcId RelatingStructure
      {
         get { return relatingStructure; }
      }

      /// <summary>
      /// Returns null when relatingStructure is null or the entity is not an IfcSpatialElement.
      /// </summary>
      public IfcSpatialElement GetRelatingStructure()
      {
         if (relatingStructure != null)
            return ifcDB.GetEntity(relatingStructure.DbId) as IfcSpatialElement;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         // Ids are read until listAtEnd marks the closing paren; an id that cannot be read is dropped
         // from the set.
         if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
         {
            // relatedElements is allocated only when ReadListBegin succeeds, so it can stay null.
            relatedElements = new SetOf_IfcProduct_1_n();
            bool listAtEnd = false;
            while (!listAtEnd)
            {
               IfcId tmpId;
               if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmpId, ref listAtEnd))
                  relatedElements.Add(tmpId);
            }
            // Komma is passed because the structure id follows, and that id takes KommaParen only
            // at nesting zero.
            rs.reader.ReadListEnd(delimiter);
         }
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingStructure);
      }
   }
}
