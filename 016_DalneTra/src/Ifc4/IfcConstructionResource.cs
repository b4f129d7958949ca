/*
 * Reads and prints the usage reference, the base cost list and the base quantity reference of a
 * construction resource, after the attributes of IfcResource. All three are kept as IfcId values,
 * and the Get methods resolve them through ifcDB. TransferData does nothing on a top-level call;
 * when a subclass reaches it, it only forwards to IfcResource.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConstructionResource : IfcResource
   {
      IfcId usage;
      /// <summary>
      /// Null until ReadStep finds a list, and it stays null when the attribute is omitted.
      /// </summary>
      ListOf_IfcAppliedValue_1_n baseCosts = null;
      IfcId baseQuantity;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(usage, ref ds.firstAttrib);
         // bfirst controls separators inside the list only, while ds.firstAttrib controls them
         // between attributes.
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
         return "IFCCONSTRUCTIONRESOURCE";
      }
      public IfcId Usage { get { return usage; } }
      /// <summary>
      /// Returns null when no usage id was read, or when the entity found is not an
      /// IfcResourceTime, because the as cast yields null on a mismatch.
      /// </summary>
      public IfcResourceTime GetUsage()
      {
         if (usage == null)
            return null;
         return ifcDB.GetEntity(usage.DbId) as IfcResourceTime;
      }
      public ListOf_IfcAppliedValue_1_n BaseCosts { get { return baseCosts; } }
      public IfcId BaseQuantity { get { return baseQuantity; } }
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
         IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref usage);
         if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
         {
            baseCosts = new ListOf_IfcAppliedValue_1_n();
            bool lastList = false;
            while (lastList == false)
            {
               // Items are read with KommaParen so that the closing parenthesis sets lastList and
               // ends the loop. When ReadIfcId returns false nothing is added, but the loop
               // continues.
               if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var fid, ref lastList))
               {
                  baseCosts.Add(fid);
               }
            }
            rs.reader.ReadListEnd(del);
         }
         // The delimiter switches only here because baseQuantity is the last attribute; usage and
         // the list are always followed by a comma.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;
         IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref baseQuantity);
      }
      public override void TransferData(IfcTransfer ts)
      {
         // A top-level call returns at once, so only a subclass that has begun the entity itself
         // and raised nesting reaches the base call.
         if (ts.nesting == 0)
         {
            return;
         }
         base.TransferData(ts);
      }
   }
}
