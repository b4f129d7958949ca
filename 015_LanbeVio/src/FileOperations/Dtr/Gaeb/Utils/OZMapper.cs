/*
 * Translates cross-references in a GAEB bill of quantities between the numbers used in the file
 * and generated node ids; those numbers are rnopart, lot group numbers and perfno. After reading,
 * MapAfterRead runs OzToIdMapper through LvVisitor. It gives each visited node a fresh id and
 * rewrites each reference's idref from a number to that id. Before writing, PrepareWrite runs
 * IdToOZMapper, which rewrites idrefs from ids back to numbers and records each original idref;
 * CleanupWrite then puts those recorded idrefs back. Both mappers fill their lookup tables in the
 * same traversal in which they resolve references, so a reference is found only if its target was
 * visited before it.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Diagnostics;
using System.Collections.Generic;
using static LanbeVio.FileOperations.Dtr.Gaeb.Utils.OZHelper;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Utils
{
   // Mapping OZ <-> id/idref
   internal class OZMapper
   {
      private GAEB gaeb;
      private FileFormat format;

      /// <summary>
      /// Holds the original idref of each reference rewritten by PrepareWrite. It stays null, and
      /// CleanupWrite does nothing, until a PrepareWrite call gets past its null checks.
      /// </summary>
      private Dictionary<RefItem, string> mapCleanup;

      public OZMapper(GAEB gaeb_, FileFormat f)
      {
         gaeb = gaeb_;
         format = f;
      }

      public void PrepareWrite()
      {
         if (gaeb != null &&
             gaeb.award != null &&
             gaeb.award.boq != null &&
             gaeb.award.boq.boqinfo != null)
         {
            var idToOZMapper = new IdToOZMapper(new OZHelper(format, gaeb.award.boq.boqinfo.boqbkdn));

            LvVisitor lvVisitor = new LvVisitor(idToOZMapper);
            lvVisitor.Visit(gaeb);

            // Read after the visit, so it holds every reference the visit touched, including ones
            // set to null for lack of a mapping.
            mapCleanup = idToOZMapper.GetOldIds();
         }
      }

      public void CleanupWrite()
      {
         if (mapCleanup != null)
         {
            // Writes back the recorded idrefs, which also restores references that IdToOZMapper
            // set to null. The dictionary is kept, so a second call writes the same values again.
            foreach (KeyValuePair<RefItem, string> keyval in mapCleanup)
            {
               keyval.Key.idref = keyval.Value;
            }
         }
      }

      public void MapAfterRead()
      {
         // A new OzToIdMapper is made on each call, so ids restart at A0000000 and every id
         // already in the tree is replaced.
         LvVisitor lvVisitor = new LvVisitor(new OzToIdMapper());
         lvVisitor.Visit(gaeb);
      }

      public class OzToIdMapper : LvVisitor.IVisitorAction
      {
         /// <summary>
         /// Counter for the next id to hand out. It starts at 0xA0000000 and grows by one for each
         /// node that gets an id.
         /// </summary>
         private uint _id;
         private string idBoQ;
         /// <summary>
         /// Maps a number (rnopart or lotgrno) to its generated id and is shared by categories,
         /// items and lot groups. A repeated number maps to whichever node was visited last.
         /// </summary>
         private Dictionary<string, string> ozMap;
         /// <summary>
         /// Maps a performance description number to its generated id; item and markup refperfno
         /// references are resolved through it.
         /// </summary>
         private Dictionary<uint, string> perfnoMap;

         public OzToIdMapper()
         {
            _id = 0xA0000000;
            ozMap = new Dictionary<string, string>();
            perfnoMap = new Dictionary<uint, string>();
         }



         private string NextId()
         {
            // Formats the counter as eight uppercase hex digits, then increments it. For example,
            // 0xA0000000 yields "A0000000" and leaves the counter at 0xA0000001.
            return $"{_id++:X8}";
         }

         private void AddMapping(string oz, string id)
         {
            if (oz != null && id != null)
            {
               ozMap[oz] = id;
            }
         }

         private void AddMapping(uint? perfno, string id)
         {
            if (perfno.HasValue && id != null)
            {
               perfnoMap[perfno.Value] = id;
            }
         }

         public void MapOZ(RefItem ri)
         {
            if (ri != null && ri.idref != null)
            {
               string oldIdref = ri.idref;
               // TryGetValue writes its result straight into ri.idref, which is why the old value
               // is saved first for the warning.
               if (!ozMap.TryGetValue(ri.idref, out ri.idref))
               {
                  Trace.TraceWarning("No Mapping: {0}\n", oldIdref);
                  ri.idref = null;
               }
            }
         }

         public void MapPerfDesc(RefItem ri)
         {
            if (ri != null && ri.idref != null)
            {
               string oldIdref = ri.idref;
               bool bOK = false;
               // The reference carries the perfno as decimal text, as IdToOZMapper writes it, so
               // it is parsed back to uint; for example "12" looks up perfnoMap[12]. Text that
               // doesn't parse counts as no mapping.
               if (uint.TryParse(ri.idref, out uint perfno))
               {
                  if (perfnoMap.TryGetValue(perfno, out ri.idref))
                  {
                     bOK = true;
                  }
               }
               if (!bOK)
               {
                  Trace.TraceWarning("No Mapping: {0}\n", oldIdref);
                  ri.idref = null;
               }
            }
         }

         public void Act(BoQ boq, int level)
         {
            // The id is also kept in idBoQ so RefBoQ entries of a WgChangeItem can point at the
            // BoQ. With several BoQs, the one visited last wins.
            idBoQ = boq.id = NextId();
         }

         public void Act(BoQBody boqbody, int level)
         {
            // nothing to do
         }

         public void Act(Remark remark, int level)
         {
            remark.id = NextId();
         }

         public void Act(PerfDescr pdesc, int level)
         {
            pdesc.id = NextId();
            AddMapping(pdesc.perfno, pdesc.id);
         }

         public void Act(BoQCtgy boqctgy, int level)
         {
            boqctgy.id = NextId();
            AddMapping(boqctgy.rnopart, boqctgy.id);
         }

         public void Leave(BoQCtgy boqctgy, int level)
         {
            // nothing to do
         }

         /// <summary>
         /// The node's own number is registered before its references are resolved, so a reference
         /// to the node itself resolves.
         /// </summary>
         protected void Map(string rnopart, string id, RefItem refrno, List<RefItem> listRefBaseItem)
         {
            AddMapping(rnopart, id);
            MapOZ(refrno);
            if (listRefBaseItem != null)
            {
               foreach (RefItem baseItemRef in listRefBaseItem)
               {
                  MapOZ(baseItemRef);
               }
            }
         }

         public void Act(Item item, int level)
         {
            item.id = NextId();
            Map(item.rnopart, item.id, item.refrno, item.listRefBaseItem);
            MapPerfDesc(item.refperfno);
         }

         public void Act(MarkupItem item, int level)
         {
            item.id = NextId();
            AddMapping(item.rnopart, item.id);
            MapOZ(item.refrno);
            MapPerfDesc(item.refperfno);
            if (item.listMarkupsubqty != null)
            {
               foreach (MarkupSubQty mqty in item.listMarkupsubqty)
               {
                  MapOZ(mqty.refitem);
               }
            }
         }

         public void Act(HourItem item, int level)
         {
            item.id = NextId();
            AddMapping(item.rnopart, item.id);
         }

         public void Act(MaterialItem item, int level)
         {
            item.id = NextId();
            AddMapping(item.rnopart, item.id);
         }

         public void Act(MarkupItemOWN item, int level)
         {
            item.id = NextId();
            Map(item.rnopart, item.id, null, item.listRefitem);
         }

         public void Act(MarkupItemCTR item, int level)
         {
            item.id = NextId();
            Map(item.rnopart, item.id, null, item.listRefitem);
         }

         public void Act(LotGrp lotgrp)
         {
            lotgrp.id = NextId();
            AddMapping(lotgrp.lotgrno, lotgrp.id);
            if (lotgrp.listReflotno != null)
            {
               foreach (RefBoQCtgy lotRef in lotgrp.listReflotno)
               {
                  MapOZ(lotRef);
               }
            }
         }

         public void Act(WgChangeItem wgitem)
         {
            if (wgitem.listObject != null)
            {
               foreach (object reference in wgitem.listObject)
               {
                  System.Type objType = reference.GetType();
                  // This is an exact runtime type comparison, so only objects whose type is
                  // exactly one of the listed classes are handled; anything else in listObject is
                  // left untouched.
                  if (objType == typeof(RefBoQ))
                  {
                     (reference as RefBoQ).idref = idBoQ;
                     continue;
                  }
                  if (objType == typeof(RefLotGrp) ||
                      objType == typeof(RefBoQCtgy) ||
                      objType == typeof(RefItem))
                  {
                     // The object is passed as RefItem. MapOZ ignores null, so an object that
                     // isn't a RefItem is skipped.
                     MapOZ(reference as RefItem);
                  }
               }
            }
         }
      }

      public class IdToOZMapper : LvVisitor.IVisitorAction
      {
         private OZHelper ozhelper;
         /// <summary>
         /// Maps an id to its number (rnopart or lotgrno), the reverse of OzToIdMapper's table.
         /// </summary>
         private Dictionary<string, string> ozMap;
         /// <summary>
         /// Maps a performance description id to its perfno.
         /// </summary>
         private Dictionary<string, uint> perfnoMap;
         /// <summary>
         /// Records each rewritten reference with its idref from before the rewrite; GetOldIds
         /// returns it for CleanupWrite.
         /// </summary>
         private Dictionary<RefItem, string> mapCleanup;

         public IdToOZMapper(OZHelper oh)
         {
            ozhelper = oh;

            ozMap = new Dictionary<string, string>();
            perfnoMap = new Dictionary<string, uint>();

            mapCleanup = new Dictionary<RefItem, string>();
         }

         public Dictionary<RefItem, string> GetOldIds()
         {
            return mapCleanup;
         }

         private void AddMappingOZ(string id, string oz)
         {
            if (id != null && oz != null)
            {
               ozMap[id] = oz;
            }
         }

         private void AddMappingAusf(string id, uint? perfno)
         {
            if (id != null && perfno.HasValue)
            {
               perfnoMap[id] = perfno.Value;
            }
         }

         public void MapId(RefItem ri)
         {
            if (ri != null && ri.idref != null)
            {
               // The old value is recorded before the lookup, so CleanupWrite can restore the
               // reference even when the lookup fails and sets it to null.
               mapCleanup[ri] = ri.idref;
               string oldIdref = ri.idref;
               if (!ozMap.TryGetValue(ri.idref, out ri.idref))
               {
                  Trace.TraceWarning("No Mapping: {0}\n", oldIdref);
                  ri.idref = null;
               }
            }
         }

         public void MapIdPerfDesc(RefItem ri)
         {
            if (ri != null && ri.idref != null)
            {
               mapCleanup[ri] = ri.idref;
               if (perfnoMap.TryGetValue(ri.idref, out uint perfno))
               {
                  // The perfno is written as decimal text, the form OzToIdMapper.MapPerfDesc
                  // parses back; for example, perfno 12 becomes "12".
                  ri.idref = perfno.ToString();
               }
               else
               {
                  Trace.TraceWarning("No Mapping: {0}\n", ri.idref);
                  ri.idref = null;
               }
            }
         }

         public void Act(BoQ boq, int level)
         {
         }

         public void Act(BoQBody boqbody, int level)
         {
         }

         public void Act(Remark remark, int level)
         {
         }

         public void Act(PerfDescr pdesc, int level)
         {
            AddMappingAusf(pdesc.id, pdesc.perfno);
         }

         public void Act(BoQCtgy boqctgy, int level)
         {
            AddMappingOZ(boqctgy.id, boqctgy.rnopart);
         }

         public void Leave(BoQCtgy boqctgy, int level)
         {
         }

         protected void Map(string rnopart, string id, RefItem refrno, List<RefItem> listRefBaseItem)
         {
            AddMappingOZ(id, rnopart);
            MapId(refrno);
            if (listRefBaseItem != null)
            {
               foreach (RefItem baseItemRef in listRefBaseItem)
               {
                  MapId(baseItemRef);
               }
            }
         }

         public void Act(Item item, int level)
         {
            Map(item.rnopart, item.id, item.refrno, item.listRefBaseItem);
            MapIdPerfDesc(item.refperfno);
         }

         public void Act(MarkupItem item, int level)
         {
            AddMappingOZ(item.id, item.rnopart);
            MapId(item.refrno);
            MapIdPerfDesc(item.refperfno);
            if (item.listMarkupsubqty != null)
            {
               foreach (MarkupSubQty mqty in item.listMarkupsubqty)
               {
                  MapId(mqty.refitem);
               }
            }
         }

         public void Act(HourItem item, int level)
         {
            AddMappingOZ(item.id, item.rnopart);
         }

         public void Act(MaterialItem item, int level)
         {
            AddMappingOZ(item.id, item.rnopart);
         }

         /// <summary>
         /// Adds the item's own mapping and maps its listRefitem references, as in OzToIdMapper.
         /// </summary>
         public void Act(MarkupItemOWN item, int level)
         {
            Map(item.rnopart, item.id, null, item.listRefitem);
         }

         public void Act(MarkupItemCTR item, int level)
         {
            Map(item.rnopart, item.id, null, item.listRefitem);
         }

         public void Act(LotGrp lotgrp)
         {
            AddMappingOZ(lotgrp.id, lotgrp.lotgrno);
            if (lotgrp.listReflotno != null)
            {
               foreach (RefBoQCtgy lotRef in lotgrp.listReflotno)
               {
                  MapId(lotRef);
               }
            }
         }

         public void Act(WgChangeItem wgitem)
         {
            if (wgitem.listObject != null)
            {
               foreach (object reference in wgitem.listObject)
               {
                  System.Type objType = reference.GetType();
                  // RefBoQ gets the fixed value assigned below rather than a lookup. It isn't
                  // recorded in mapCleanup, so CleanupWrite leaves it as set here.
                  if (objType == typeof(RefBoQ))
                  {
                     (reference as RefBoQ).idref = "J";
                     continue;
                  }
                  if (objType == typeof(RefLotGrp) ||
                      objType == typeof(RefBoQCtgy) ||
                      objType == typeof(RefItem))
                  {
                     MapId(reference as RefItem);
                  }
               }
            }
         }
      }
   }
}
