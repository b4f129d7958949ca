/*
 * Gives the options form a task that loads contacts from the project's configured contact file,
 * plus a fixed-size button type.
 */
using LanbeVio.Config;
using LanbeVio.UiControls;
using System.Drawing;
using System.Threading.Tasks;

namespace AVAUI.Misc {
    public partial class FormAdvancedOptions : AvaForm {

        private Task LoadContactDatabase() {
            return Dc.ContactMgr.LoadContacts(_projectConfig.ContactDbFile);
        }

        private sealed class PrintFontsButton : AvaButton {
            protected override Size GetLogicalRoleSize() {
                // Always 220 wide and 24 high, whatever the button shows.
                return new Size(220, 24);
            }
        }
    }
}
