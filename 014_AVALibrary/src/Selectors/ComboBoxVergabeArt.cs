/*
 * Combo box offering the eight VergabeArt choices, None included. VocMap gives each choice its
 * label, taken from that value's own FullDisplay text, so each label matches how the value
 * describes itself.
 */
using LanbeVio.UiControls;
using LanbeVio.DataTypes;
using static LanbeVio.DataTypes.Project.Kenndaten.Vergabebestimmungen;

namespace AVALibrary.Selectors
{
    public class ComboBoxVergabeArt : AvaComboBox<VergabeArt> 
    {
        public ComboBoxVergabeArt()
        {
            // Every value listed here gets an entry in the combo, and a VergabeArt value left out
            // of the map gets no label.
            this.VocMap = new Dictionary<VergabeArt, string>()
            {
                { VergabeArt.None, VergabeArt.None.FullDisplay },
                { VergabeArt.OffenesVerfahren, VergabeArt.OffenesVerfahren.FullDisplay },
                { VergabeArt.NichtOffenesVerfahren, VergabeArt.NichtOffenesVerfahren.FullDisplay },
                { VergabeArt.Verhandlungsverfahren, VergabeArt.Verhandlungsverfahren.FullDisplay },
                { VergabeArt.Rahmenvereinbarung, VergabeArt.Rahmenvereinbarung.FullDisplay },
                { VergabeArt.DynamischesBeschaffungssystem, VergabeArt.DynamischesBeschaffungssystem.FullDisplay },
                { VergabeArt.WettbewerblicherDialog, VergabeArt.WettbewerblicherDialog.FullDisplay },
                { VergabeArt.Direktvergabe, VergabeArt.Direktvergabe.FullDisplay }
            };
        }
    }
}
