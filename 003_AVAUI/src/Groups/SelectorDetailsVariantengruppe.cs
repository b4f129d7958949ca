/*
 * A narrow panel of three stacked command buttons. Each button's click is re-raised as one of the
 * control's own events, so the hosting form subscribes to ButtonAkzClicked, ButtonKgClicked or
 * ButtonNotizClicked and does the actual work. The control holds no state besides its buttons.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;

namespace AVAUI.Groups
{
    /// <summary>
    /// Details of a price-comparison variant in <see cref="FormVariantenDefinition"/>: the buttons
    /// that build the variant from assignment marks or cost groups and edit its description.
    /// </summary>
    public class SelectorDetailsVariantengruppe : SelectorDetailsControl<Variantengruppe>
    {
        private readonly AvaButton _buttonAkz;
        private readonly AvaButton _buttonKg;
        private readonly AvaButton _buttonNotiz;

        public event EventHandler ButtonAkzClicked;
        public event EventHandler ButtonKgClicked;
        public event EventHandler ButtonNotizClicked;

        public SelectorDetailsVariantengruppe(DataControl dc, VarType vt)
        {
            _buttonAkz = new AvaButton { Text = "Aus AKZ", Role = ButtonRole.CommandWide };
            _buttonKg = new AvaButton { Text = "Aus Kostengruppen", Role = ButtonRole.CommandWide };
            _buttonNotiz = new AvaButton { Text = "Beschreibung", Role = ButtonRole.CommandWide };
            // Re-raising with this as sender lets subscribers treat the details control as the
            // source rather than the inner button, while the original event args pass through
            // unchanged. A handler does nothing when nobody has subscribed.
            _buttonAkz.Click += (s, e) => ButtonAkzClicked?.Invoke(this, e);
            _buttonKg.Click += (s, e) => ButtonKgClicked?.Invoke(this, e);
            _buttonNotiz.Click += (s, e) => ButtonNotizClicked?.Invoke(this, e);
            // Top-down flow with wrapping turned off keeps the three buttons in one column even
            // when the panel is short.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            panel.Controls.AddRange(new Control[] { _buttonAkz, _buttonKg, _buttonNotiz });
            Controls.Add(panel);
            // The fixed width of 180 lets the wide command buttons fit side by side with the
            // selector.
            Width = 180;
        }
    }
}
