/*
 * Reads and prints the base cost list and base quantity reference of a construction resource type,
 * after the attributes of IfcTypeResource. GetBaseQuantity turns the stored IfcId into an
 * IfcPhysicalQuantity through ifcDB. TransferData forwards to the base only when a subclass calls
 * it with nesting raised.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConstructionResourceType : IfcTypeResource
   {
      /// <summary>
      /// Null until ReadStep meets a list, and it stays null when the attribute is absent.
      /// </summary>
      ListOf_IfcAppliedValue_1_n baseCosts = null;
      IfcId baseQuantity;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         bool bfirst = true;
         if (IfcEntity.DebugListOpen(BaseCosts, ref ds.firstAttrib))
         { 
            foreach (IfcId actVal in BaseCosts)
            {
               DebugIfcId(actVal, ref bfirst);
            }
            System.Console.Write(")");
         }
         DebugIfcId(baseQuantity, ref ds.firstAttrib);
         if (ds.nesting == 0)
         {
            System.Console.WriteLine(" ... ");
         }
      }

      public override string TypeString()
      {
         return "IFCCONSTRUCTIONRESOURCETYPE";
      }
      public ListOf_IfcAppliedValue_1_n BaseCosts { get { return baseCosts; } }
      public IfcId BaseQuantity { get { return baseQuantity; } }
      /// <summary>
      /// Returns null when no id was read or when the entity found is not an IfcPhysicalQuantity.
      /// </summary>
      public IfcPhysicalQuantity GetBaseQuantity()
      {
         if (baseQuantity == null)
            return null;
         return ifcDB.GetEntity(baseQuantity.DbId) as IfcPhysicalQuantity;
      }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
         {
            baseCosts = new ListOf_IfcAppliedValue_1_n();
            bool lastList = false;
            while (lastList == false)
            {
               if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var fid, ref lastList))
               {
                  baseCosts.Add(fid);
               }
            }
            // ReadListEnd receives del while it is still Komma, because baseQuantity follows the
            // list.
            rs.reader.ReadListEnd(del);
         }
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;
         IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref baseQuantity);
      }
      public override void TransferData(IfcTransfer ts)
      {
         // A top-level call writes nothing; subclasses begin and end the entity themselves.
         if (ts.nesting == 0)
         {
            return;
         }
         base.TransferData(ts);
      }
   }
}
