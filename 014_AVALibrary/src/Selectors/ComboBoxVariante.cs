/*
 * Combo box over Variantengruppe items that reads an entry with an empty Nummer back as no
 * selection. It can also hide inactive groups. The initializer taking a collection turns that
 * filter on, and the one taking a list manager turns it off. Each initializer then returns the
 * resulting Value.
 */
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.Selectors
{
    public class ComboBoxVariante : AvaComboBoxManageable<Variantengruppe>
    {
        private bool _hideInactive;

        public override Variantengruppe? Value
        {
            get
            {
                var value = base.Value;
                // An entry whose Nummer is "" counts as no selection, so callers get null instead
                // of that entry.
                if (value == null || value.Nummer == "") return null;
                return value;
            }
            set
            {
                if (value == null)
                    base.Value = new Variantengruppe("", Resources.Varianten_Normalausfuehrung);
                base.Value = value;
            }
        }

        public override Variantengruppe? InitializeComboBox(FormAvaItemListManager<Variantengruppe> fm,
            bool orderBySortId, string title, Variantengruppe? selectedValue)
        {
            _hideInactive = false;
            base.InitializeComboBox(fm, orderBySortId, title, selectedValue);
            return Value;
        }

        public override Variantengruppe? InitializeComboBox(AvaCollection<Variantengruppe> currentItems,
            bool orderBySortId, Variantengruppe? selectedValue)
        {
            _hideInactive = true;
            base.InitializeComboBox(currentItems, orderBySortId, selectedValue);
            return Value;
        }

        protected override bool ItemFitsFilter(Variantengruppe selectedValue)
        {
            // While _hideInactive is set, items whose Active is null or false are left out.
            return !_hideInactive || selectedValue.Active == true;
        }
    }
}
