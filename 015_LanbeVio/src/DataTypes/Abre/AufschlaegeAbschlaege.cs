/*
 * Defines a surcharge or discount line with a title, a value that is either absolute or a
 * percentage, and a price type, plus the ordered collection that holds such lines. Each item is
 * identified by its Id, shown as a three-digit Index that serves as both the collection key and
 * the UI key column. The collection hands out the next Id, swaps an item with a neighbour to
 * reorder, merges an edited copy back into itself, and filters items by Netto or Brutto type.
 */
using LanbeVio.Logics;
using System.Text;

namespace LanbeVio.DataTypes.Abre
{
    public class AufschlaegeAbschlaege : IAvaSortOrderManagement, IManageableAvaCollectionItem
    {
        public decimal Value;
        public string Title;
        public bool IsRelative;
        public PriceType Type;

        public int Id { get; set; }
        public int LineExtender { get; set; }
        /// <summary>
        /// Id 7 gives "007"; Ids above 999 simply get more digits.
        /// </summary>
        public string Index => Id.ToString("000");

        /// <summary>
        /// The setter parses the key text as an integer, so a non-numeric value throws.
        /// </summary>
        public string ManagerUiKeyCol { get => Index; set => Id = int.Parse(value); }
        public string ManagerUiDataCol { get => Title ?? ""; set => Title = (string)new Pos.Text.LargeString(value); }
        public AufschlaegeAbschlaege(string text, decimal value, bool relative, int index, PriceType type)
        {
            Title = text;
            Value = value;
            IsRelative = relative;
            Id = index;
            Type = type;
        }

        public AufschlaegeAbschlaege()
        {
            Value = default;
            Type = PriceType.None;
            IsRelative = false;
        }

        public AufschlaegeAbschlaege(int id) : this()
        {
            Id = id;
        }

        public AufschlaegeAbschlaege(AufschlaegeAbschlaege item)
        {
            Update(item);
        }

        /// <summary>
        /// LineExtender is not taken over, so items built by the copy constructor start with it at
        /// 0.
        /// </summary>
        public void Update(AufschlaegeAbschlaege item)
        {
            Id = item.Id;
            Value = item.Value;
            Title = item.Title;
            IsRelative = item.IsRelative;
            Type = item.Type;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not AufschlaegeAbschlaege aufschlagAbschlag)
            {
                return false;
            }
            // Equality covers the Id (through its Index text) and every value field, but not
            // LineExtender.
            return aufschlagAbschlag.Index == Index
                && aufschlagAbschlag.Value == Value
                && aufschlagAbschlag.Title == Title
                && aufschlagAbschlag.IsRelative == IsRelative
                && aufschlagAbschlag.Type == Type;
        }

        public override string ToString()
        {
            // Renders the title, then the value with two decimals, then a percent sign for
            // relative items.
            StringBuilder sb = new StringBuilder(Title);
            sb.Append(": ");
            sb.Append(ConvertUtils.DecimalToString(Value, Globals.NfpMengen, 2));
            if (IsRelative)
            {
                sb.Append('%');
            }
            return sb.ToString();
        }
    }

    public class AufschlaegeAbschlaegeCollection : AvaCollection<AufschlaegeAbschlaege>
    {
        public AufschlaegeAbschlaegeCollection() : base(true) { }

        protected override AvaCollection<AufschlaegeAbschlaege> GetCollectionConstructor() => new AufschlaegeAbschlaegeCollection();

        protected override AufschlaegeAbschlaege Copy(AufschlaegeAbschlaege item) => new AufschlaegeAbschlaege(item);

        /// <summary>
        /// Returns the Id of the last item in sort order, or 0 for an empty collection, so the
        /// first created element gets Id 1.
        /// </summary>
        private int GetLastId()
        {
            AufschlaegeAbschlaege? last = GetListBySortId().LastOrDefault();
            if (last == null)
            {
                return 0;
            }
            return last.Id;
        }

        public AufschlaegeAbschlaege CreateNextElement() => new AufschlaegeAbschlaege(GetLastId() + 1);

        /// <summary>
        /// Swaps the item with its predecessor in sort order; the first item stays put. This relies
        /// on Ids running from 1 to n in sort order, so the predecessor of Id k sits at list
        /// position k-2. For Id 3, the item at position 1 (Id 2) takes Id 3 and the element takes
        /// Id 2.
        /// </summary>
        public void UpdateIndexToPrevious(AufschlaegeAbschlaege element)
        {
            AufschlaegeAbschlaege? first = GetListBySortId().FirstOrDefault();
            int index = element.Id;
            if (first != null && index != first.Id)
            {
                AufschlaegeAbschlaege toBeUpdated = GetListBySortId()[index - 2];
                toBeUpdated.Id = GetLastId() + 1;
                element.Id = index - 1;
                toBeUpdated.Id = index;
                UpdateIndex();
            }
        }

        /// <summary>
        /// Mirror of the method above: for Id k, the successor sits at list position k and takes Id
        /// k, while the element moves to k+1; the last item stays put.
        /// </summary>
        public void UpdateIndexToNext(AufschlaegeAbschlaege element)
        {
            AufschlaegeAbschlaege? last = GetListBySortId().LastOrDefault();
            int index = element.Id;
            if (last != null && index != last.Id)
            {
                AufschlaegeAbschlaege toBeUpdated = GetListBySortId()[index];
                toBeUpdated.Id = GetLastId() + 1;
                element.Id = index + 1;
                toBeUpdated.Id = index;
                UpdateIndex();
            }
        }

        /// <summary>
        /// Merges an edited copy into this collection. oldToNewMap maps old indexes to new ones, so
        /// an edited item's index is looked up among the map's values to find the key of the item
        /// it came from. A match is updated in place; otherwise the edited item itself is added.
        /// Every item not matched this way is removed afterwards.
        /// </summary>
        public void UpdateData(AufschlaegeAbschlaegeCollection updatedCol, Dictionary<string, string> oldToNewMap)
        {
            List<AufschlaegeAbschlaege> updatedElements = new List<AufschlaegeAbschlaege>();
            foreach (AufschlaegeAbschlaege el in updatedCol)
            {
                string elIndex = el.Index;
                if (oldToNewMap.ContainsValue(el.Index))
                {
                    elIndex = oldToNewMap.First(m => m.Value == el.Index).Key;
                }
                if (Contains(elIndex))
                {
                    this[elIndex].Update(el);
                    updatedElements.Add(this[elIndex]);
                }
                else
                {
                    Add(el);
                    updatedElements.Add(el);
                }
            }
            // Iterates over a snapshot because Remove changes the collection.
            foreach (AufschlaegeAbschlaege el in this.ToList())
            {
                if (!updatedElements.Contains(el))
                {
                    Remove(el);
                }
            }
        }

        /// <summary>
        /// Items with type None appear in neither this list nor the Brutto list.
        /// </summary>
        public List<AufschlaegeAbschlaege> GetNettoList()
        {
            List<AufschlaegeAbschlaege> nettoList = new List<AufschlaegeAbschlaege>();
            foreach (AufschlaegeAbschlaege aufAb in this)
            {
                if (aufAb.Type == PriceType.Netto)
                {
                    nettoList.Add(aufAb);
                }
            }
            return nettoList;
        }

        public List<AufschlaegeAbschlaege> GetBruttoList()
        {
            List<AufschlaegeAbschlaege> bruttoList = new List<AufschlaegeAbschlaege>();
            foreach (AufschlaegeAbschlaege aufAb in this)
            {
                if (aufAb.Type == PriceType.Brutto)
                {
                    bruttoList.Add(aufAb);
                }
            }
            return bruttoList;
        }
    }
}
