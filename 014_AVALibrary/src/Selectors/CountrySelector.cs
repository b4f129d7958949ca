/*
 * User control wrapping one combo box that lists localized country names keyed by three-letter
 * codes, with an empty first entry. The constructor fills the combo from _codeMap, switches it to
 * owner drawing and relays text changes as SelectedItemChanged. SelectItem turns a code into its
 * display name and selects the matching entry. GetLand reads the code back from the selected Item.
 */
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.Selectors
{
    public partial class CountrySelector : AvaUserControl
    {
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Keys are the codes that SelectItem accepts and GetLand returns, and values are the
        /// localized names shown. The combo is filled in the dictionary's enumeration order.
        /// </summary>
        private readonly Dictionary<string, string> _codeMap = new Dictionary<string, string>
        {
            {"", ""},
            {"AUT", Resources.CountrySelector_Austria},
            {"DEU", Resources.CountrySelector_Germany},

            {"ITA", Resources.CountrySelector_Italy},
            {"LIE", Resources.CountrySelector_Liechtenstein},
            {"LUX", Resources.CountrySelector_Luxemburg},
            {"CHE", Resources.CountrySelector_Swiss},

            {"BEL", Resources.CountrySelector_Belgium},
            {"BGR", Resources.CountrySelector_Bulgaria},
            {"DNK", Resources.CountrySelector_Denmark},
            {"EST", Resources.CountrySelector_Estonia},
            {"FIN", Resources.CountrySelector_Finnland},
            {"FRA", Resources.CountrySelector_France},
            {"GRC", Resources.CountrySelector_Greece},
            {"NLD", Resources.CountrySelector_Netherlands},
            {"IRL", Resources.CountrySelector_Ireland},
            {"HRV", Resources.CountrySelector_Croatia},
            {"LVA", Resources.CountrySelector_Latvia},
            {"LTU", Resources.CountrySelector_Lithuania},
            {"MLT", Resources.CountrySelector_Malta},
            {"POL", Resources.CountrySelector_Poland},
            {"PRT", Resources.CountrySelector_Portugal},
            {"ROU", Resources.CountrySelector_Romania},
            {"SWE", Resources.CountrySelector_Sweden},
            {"SVK", Resources.CountrySelector_Slovakia},
            {"SVN", Resources.CountrySelector_Slovenia},
            {"ESP", Resources.CountrySelector_Spain},
            {"CZE", Resources.CountrySelector_CzechRepublic},
            {"HUN", Resources.CountrySelector_Hungary},
            {"GBR", Resources.CountrySelector_UnitedKingdom},
            {"CYP", Resources.CountrySelector_Cyprus}
        };

        public CountrySelector()
        {
            InitializeComponent();

            foreach (var kvp in _codeMap)
                this.comboBox.Items.Add(new Item(kvp.Value, kvp.Key));
            
            this.comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox.DrawItem += comboBox1_DrawItem;
            // Any text change, including one caused by picking an entry, raises
            // SelectedItemChanged with the combo box as sender.
            this.comboBox.TextChanged += (s, e) => SelectedItemChanged?.Invoke(s, e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            if (this.comboBox != null)
            {
                // Keeps the combo at the origin and as wide as the client area, with its own
                // height. SetBounds runs only when position or width differ, so an already aligned
                // combo is left alone.
                if (this.comboBox.Left != 0 || this.comboBox.Top != 0 ||
                    this.comboBox.Width != this.ClientSize.Width)
                {
                    this.comboBox.SetBounds(0, 0, this.ClientSize.Width, this.comboBox.Height);
                }
            }
        }

        bool _readOnly;
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                // Read-only is shown by disabling the combo, which also stops the user from
                // changing the selection.
                comboBox.Enabled = !_readOnly;
            }
        }

        void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index == 5)
                e.Graphics.DrawLine(Pens.Black,
                    new Point(e.Bounds.Left, e.Bounds.Bottom - 1),
                    new Point(e.Bounds.Right, e.Bounds.Bottom - 1));

            // e.Index is -1 when no list item is being drawn, so text is drawn only for real
            // items. Background and focus rectangle are drawn in every case.
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, this.comboBox.Items[e.Index].ToString(), comboBox.Font, e.Bounds, comboBox.ForeColor, TextFormatFlags.Default);

            e.DrawFocusRectangle();
        }

        public void SelectItem(string value)
        {
            string result;
            if (value != null && this._codeMap.TryGetValue(value, out result))
            {
                // FindString picks the first entry whose text starts with the name, ignoring case.
                // A null or unknown code leaves the current selection unchanged.
                this.comboBox.SelectedIndex = this.comboBox.FindString(result);
            }
        }

        public string GetLand()
        {
            // With nothing selected, the empty code is returned.
            if (this.comboBox.SelectedIndex < 0)
                return "";

            return (string) ((Item) this.comboBox.Items[this.comboBox.SelectedIndex]).Value;
        }

        /// <summary>
        /// Item shows its Text through ToString, which the combo uses to display and draw it, and
        /// carries the country code in Value.
        /// </summary>
        private class Item
        {
            public Item(string text, string value)
            {
                this.Text = text;
                this.Value = value;
            }

            private string Text { get; set; }

            public object Value { get; private set; }

            public override string ToString()
            {
                return this.Text;
            }
        }
    }
}
