/*
 * A combo box over Zusatzauftrag items that reports an item with an empty Index as no selection,
 * and turns the selection into the list of calculation groups to print. Both initialisers clear
 * the inactive-item filter before delegating to the base class, then return Value as the base left
 * it.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.UiControls {
    public class ComboBoxZusatzauftrag: AvaComboBoxManageable<Zusatzauftrag> {
        private bool _hideInactive = false;

        public override Zusatzauftrag Value {
            // An entry whose Index is empty reads as null to callers.
            get => base.Value is { Index: "" } ? null : base.Value;
            set {
                if (value == null) {
                    base.Value = new Zusatzauftrag(0, null);
                }

                base.Value = value;
            }
        }

        public override Zusatzauftrag InitializeComboBox(AvaCollection<Zusatzauftrag> currentItems, bool orderBySortId, Zusatzauftrag selectedValue) {
            this._hideInactive = false;
            // Only this overload sets the all-orders entry before the base fills the list.
            this.TypeAll = Zusatzauftrag.TypeAll;
            base.InitializeComboBox(currentItems, orderBySortId, selectedValue);
            return this.Value;
        }

        public override Zusatzauftrag InitializeComboBox(FormAvaItemListManager<Zusatzauftrag> fm, bool orderBySortId,
                                                         string title, Zusatzauftrag selectedValue) {
            this._hideInactive = false;
            base.InitializeComboBox(fm, orderBySortId, title, selectedValue);
            return this.Value;
        }

        /// <summary>
        /// An item is dropped only when inactive items are hidden and it is not Applied; while
        /// _hideInactive is false, every item passes.
        /// </summary>
        protected override bool ItemFitsFilter(Zusatzauftrag selectedValue) => !(this._hideInactive && !selectedValue.Applied);

        public List<ICalcGroup> GetSelectedAuftragListFromPrintList(ZusatzAuftragCol zaCol, string hauptauftrag) {
            // Selections are matched by Title; the all-orders choice yields a leading null
            // followed by each additional order in zaCol.
            if (this.Value?.Title == Zusatzauftrag.TypeAll?.Title) {
                List<ICalcGroup> lsReturn = new List<ICalcGroup> { null };
                foreach (Zusatzauftrag item in zaCol) {
                    lsReturn.Add(item);
                }
                return lsReturn;
            } else if (this.Value?.Title == hauptauftrag) {
                return new List<ICalcGroup> { null };
            } else {
                return new List<ICalcGroup> { this.Value };
            }
        }
    }
}
