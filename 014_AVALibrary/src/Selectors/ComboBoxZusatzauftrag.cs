/*
 * Combo box over Zusatzauftrag items that reads an entry with an empty Index back as no selection.
 * It also turns the current choice into the list of calculation groups to print. Both initializers
 * leave the inactive filter off. The collection initializer also assigns TypeAll before the base
 * fills the list.
 */
using LanbeVio.DataTypes.Abre;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.DataTypes;

namespace AVALibrary.Selectors
{
    public class ComboBoxZusatzauftrag : AvaComboBoxManageable<Zusatzauftrag>
    {
        private bool _hideInactive;

        public override Zusatzauftrag? Value
        {
            get
            {
                var value = base.Value;
                if (value == null || value.Index == "") return null;
                return value;
            }
            set
            {
                if (value == null)
                    base.Value = new Zusatzauftrag(0, null);
                base.Value = value;
            }
        }

        public override Zusatzauftrag? InitializeComboBox(AvaCollection<Zusatzauftrag> currentItems, bool orderBySortId, Zusatzauftrag? selectedValue = null)
        {
            _hideInactive = false;
            this.TypeAll = Zusatzauftrag.TypeAll;
            base.InitializeComboBox(currentItems, orderBySortId, selectedValue);
            return Value;
        }

        public override Zusatzauftrag? InitializeComboBox(FormAvaItemListManager<Zusatzauftrag> fm, bool orderBySortId, string title, Zusatzauftrag? selectedValue)
        {
            _hideInactive = false;
            base.InitializeComboBox(fm, orderBySortId, title, selectedValue);
            return Value;
        }

        protected override bool ItemFitsFilter(Zusatzauftrag selectedValue)
        {
            // Both initializers here set _hideInactive to false, so every item passes. When it is
            // set, only Applied items pass.
            return !this._hideInactive || selectedValue.Applied;
        }

        /// <summary>
        /// Returns a List of Zusatzauftraege: the main order (null) and all ZA of the collection if "all" is selected,
        /// otherwise only the selected one (null for the main order or if none is selected)
        /// </summary>
        public List<ICalcGroup?> GetSelectedAuftragListFromPrintList(ZusatzAuftragCol zaCol)
        {
            // Example: with the "all" entry selected and a collection of two ZA, the result is
            // [null, za1, za2], where null stands for the main order. The match compares Title
            // text, not references.
            if (Value?.Title == Zusatzauftrag.TypeAll?.Title)
            {
                var zaBasisCol = new List<ICalcGroup?>() { null };
                foreach (Zusatzauftrag za in zaCol)
                {
                    zaBasisCol.Add(za);
                }

                return zaBasisCol;
            }

            // Choosing the main order by its Title gives [null]. Any other entry gives a
            // one-element list holding it, or [null] when nothing is selected.
            if (this.Value?.Title == "Hauptauftrag") return new List<ICalcGroup?>() { null };

            return new List<ICalcGroup?>() { this.Value };
        }
    }
}
