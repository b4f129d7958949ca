/*
 * Converts position numbers of a GAEB bill of quantities between per-level parts and full OZ
 * strings. Both directions walk the tree with LvVisitor and track the current path as one string
 * per breakdown level (nGld entries). ToOZ uses RenumberToOZ: each category and item puts its own
 * part into the path and receives the joined OZ from OZHelper.GetOZ. ToRnoPart uses
 * RenumberToRnoPart: each full OZ is split with OZHelper.SplitOZ, checked against the enclosing
 * categories' parts and cut down to the node's own part. Both rely on Leave(BoQCtgy) clearing a
 * category's level once its children are done.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Utils
{
   public class OZRenumber
   {
      public static void ToOZ(GAEB gaeb, OZHelper.FileFormat f)
      {
         if (gaeb != null &&
             gaeb.award != null &&
             gaeb.award.boq != null)
         {
            var ozrenumber = new RenumberToOZ(new OZHelper(f, gaeb.award.boq.boqinfo.boqbkdn));
            var lvVisitor = new LvVisitor(ozrenumber);
            lvVisitor.Visit(gaeb);
         }
      }

      public static void ToRnoPart(GAEB gaeb, OZHelper.FileFormat f)
      {
         // The property pattern requires gaeb, award and boq all to be non-null.
         if (gaeb is { award: { boq: not null } })
         {
            var renumber =
               new RenumberToRnoPart(new OZHelper(f, gaeb.award.boq.boqinfo.boqbkdn));
            var lvVisitor = new LvVisitor(renumber);
            lvVisitor.Visit(gaeb);
         }
      }

      public class RenumberToOZ : LvVisitor.IVisitorAction
      {
         private OZHelper ozhelper;
         /// <summary>
         /// Holds the current path as the unjoined part at each breakdown level. Children therefore
         /// build on the category's own part, not on the full OZ written into its rnopart.
         /// </summary>
         private string[] aktOZ;

         public RenumberToOZ(OZHelper oh)
         {
            ozhelper = oh;
            aktOZ = new string[ozhelper.nGld];
         }

         private void SetOZPart(int level, string rnopart)
         {
            if (level < 0 || level >= ozhelper.nGld)
            {
               throw new GaebException($"Fehler Gliederungsstufe {level}!");
            }

            // Setting a level clears all deeper ones. A new category at level 0 therefore drops
            // the parts left behind by the previous category's subcategories.
            aktOZ[level] = rnopart;
            for (int i = level + 1; i < ozhelper.nGld; i++)
            {
               aktOZ[i] = null;
            }
         }

         private string GetOZ()
         {
            return ozhelper.GetOZ(aktOZ);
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
         }

         public void Act(BoQCtgy boqctgy, int level)
         {
            // With three levels, category "01" at level 0 followed by subcategory "02" at level 1
            // makes the path ["01","02",null], and that category's rnopart becomes GetOZ of that
            // path.
            SetOZPart(level, boqctgy.rnopart);
            boqctgy.rnopart = GetOZ();
         }

         public void Leave(BoQCtgy boqctgy, int level)
         {
            SetOZPart(level, null);
         }

         /// <summary>
         /// The item's part goes at levelPos and, when levelIndex isn't -1, its index goes at
         /// levelIndex. Both are cleared again after GetOZ so the next item doesn't inherit them,
         /// and rnoindex is only read.
         /// </summary>
         protected void RenumberItem(ref string rnopart, ref string rnoindex)
         {
            SetOZPart(ozhelper.levelPos, rnopart);
            if (ozhelper.levelIndex != -1)
            {
               SetOZPart(ozhelper.levelIndex, rnoindex);
            }

            rnopart = GetOZ();
            SetOZPart(ozhelper.levelPos, null);
            if (ozhelper.levelIndex != -1)
            {
               SetOZPart(ozhelper.levelIndex, null);
            }
         }

         public void Act(Item item, int level)
         {
            RenumberItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MarkupItem item, int level)
         {
            RenumberItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(HourItem item, int level)
         {
            RenumberItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MaterialItem item, int level)
         {
            RenumberItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MarkupItemOWN item, int level)
         {
            RenumberItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MarkupItemCTR item, int level)
         {
            RenumberItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(LotGrp lotgrp)
         {
         }

         public void Act(WgChangeItem wgitem)
         {
         }
      }//public class RenumberToOZ : LvVisitor.IVisitorAction

      public class RenumberToRnoPart : LvVisitor.IVisitorAction
      {
         private readonly OZHelper _ozHelper;
         private readonly string[] _aktOz;

         public RenumberToRnoPart(OZHelper oh)
         {
            _ozHelper = oh;
            _aktOz = new string[_ozHelper.nGld];
         }

         /// <summary>
         /// Accepts only an OZ whose parts above level equal the current path, whose part at level
         /// isn't blank and whose deeper parts are blank. On success, rnoPart becomes the part at
         /// level and is stored in the path; every other case, including a level outside 0..nGld-1,
         /// throws.
         /// </summary>
         private void SetRnoPart(int level, ref string rnoPart)
         {
            var wrongStructure = true;
            if (0 <= level && level < _ozHelper.nGld)
            {
               // For example, with three levels, a subcategory at level 1 whose OZ splits to
               // ["01","02",blank] passes when the path starts with "01", and its rnopart becomes
               // "02".
               var structure = _ozHelper.SplitOZ(rnoPart);
               // checking if hierarchy is valid
               for (var i = 0; i < level; i++)
               {
                  // string.Compare treats two nulls as equal and orders null before "", so an
                  // unset path entry matches only a null part, not an empty string.
                  if (string.Compare(_aktOz[i], structure[i]) != 0)
                  {
                     throw new GaebException($"Fehler in LV Gliederung [{rnoPart}][{_ozHelper.GetOZ(_aktOz)}]!");
                  }
               }
               // checking if current level has a value
               if (!string.IsNullOrWhiteSpace(structure[level]))
               {
                  rnoPart = structure[level];
                  _aktOz[level] = rnoPart;
                  wrongStructure = false;
                  // checking that level after it have no values
                  for (var i = level + 1; i < _ozHelper.nGld; i++)
                  {
                     if (!string.IsNullOrWhiteSpace(structure[i]))
                     {
                        // in case there are non empty values, structure is not according to GAEB format
                        wrongStructure = true;
                        break;
                     }
                  }
               }
            }
            if (wrongStructure)
            {
               throw new GaebException($"Fehler Gliederungsstufe [{rnoPart}] {level}!");
            }
         }

         /// <summary>
         /// Checks the parts above levelPos against the path. A gap is tolerated where the path
         /// entry is empty and OZHelper.RnoPartEmpty accepts the part. If the part at levelPos is
         /// blank, rnoPart and rnoIndex are left unchanged.
         /// </summary>
         private void SetRnoPartItem(ref string rnoPart, ref string rnoIndex)
         {
            var wrongStructure = false;
            var structure = _ozHelper.SplitOZ(rnoPart);
            for (var i = 0; i < _ozHelper.levelPos; i++)
            {
               if (string.Compare(_aktOz[i], structure[i]) != 0)
               {
                  if (string.IsNullOrEmpty(_aktOz[i]) && OZHelper.RnoPartEmpty(structure[i]))
                  {
                     continue;
                  }

                  throw new GaebException($"Fehler in LV Gliederung [{rnoPart}][{_ozHelper.GetOZ(_aktOz)}]!");
               }
            }

            if (!string.IsNullOrWhiteSpace(structure[_ozHelper.levelPos]))
            {
               rnoPart = structure[_ozHelper.levelPos];
               wrongStructure = false;
               // rnoIndex is cleared first so an index from the input isn't kept when the split
               // yields none at levelIndex.
               rnoIndex = null;
               // The index is taken only when levelIndex is positive and its part isn't blank.
               if (_ozHelper.levelIndex > 0 && !string.IsNullOrWhiteSpace(structure[_ozHelper.levelIndex]))
               {
                  rnoIndex = structure[_ozHelper.levelIndex];
               }
            }
            if (wrongStructure)
            {
               throw new GaebException($"Fehler Gliederungsstufe [{rnoPart}] {_ozHelper.levelPos}!");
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
         }

         public void Act(BoQCtgy boqctgy, int level)
         {
            SetRnoPart(level, ref boqctgy.rnopart);
         }

         public void Leave(BoQCtgy boqctgy, int level)
         {
            // Clearing this level means an item that follows a closed subcategory meets an empty
            // path entry there, which SetRnoPartItem tolerates when its own part at that level is
            // empty.
            _aktOz[level] = null;
         }

         public void Act(Item item, int level)
         {
            SetRnoPartItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MarkupItem item, int level)
         {
            SetRnoPartItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(HourItem item, int level)
         {
            SetRnoPartItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MaterialItem item, int level)
         {
            SetRnoPartItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MarkupItemOWN item, int level)
         {
            SetRnoPartItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(MarkupItemCTR item, int level)
         {
            SetRnoPartItem(ref item.rnopart, ref item.rnoindex);
         }

         public void Act(LotGrp lotgrp)
         {
         }

         public void Act(WgChangeItem wgitem)
         {
         }
      }
   }
}
