/*
 * Lets the user pick an AuswertungsKennZeichen either by typing its number into the left text box
 * or by opening FormAkz through the button, and shows the entry's Bezeichnung in the read-only box
 * beside it. InitControl must run before any typing or clicking, because both paths read the
 * collection, DataControl and lists it stores. Setting Value refreshes both boxes through SetAkz,
 * which raises a suspend flag so its own writes are not looked up again by the text-changed
 * handler. A typed number that matches an entry, or a pick made in the dialog, raises UpdateAkz;
 * on leaving the box, unmatched text can become a new entry when AllowCreateNew is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.GroupUi;

public partial class AkzSelector : AvaUserControl
{
    private const int AkzNumberWidth = 122;

    private AuswertungsKennZeichen _value;
    /// <summary>
    /// Set by InitControl, then updated on each non-empty edit, but only while a value is current,
    /// so it keeps the last entry that was actually selected.
    /// </summary>
    public AuswertungsKennZeichen LastValidValue;
    private DataControl _dc;
    private List<Mengenberechnung> _mbList;
    private AuswertungsKennZeichenCollection _akzCol;
    private List<Rechnung> _arList;
    /// <summary>
    /// True while the code itself writes to the text boxes, so textBoxAkz_TextChanged ignores those
    /// writes instead of treating them as user input.
    /// </summary>
    private bool _suspendTextChanged;

    [ReadOnly(true), Browsable(false)]
    private bool _enabled;

    /// <summary>
    /// Gets or sets the AKZ value for the control.
    /// </summary>
    public AuswertungsKennZeichen Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
            SetAkz();
        }
    }

    public event EventHandler<EventArgsTyped<AuswertungsKennZeichen>>? UpdateAkz;
    public event EventHandler? AkzSelectionDialogOpening;
    public event EventHandler? AkzSelectionDialogClosed;

    /// <summary>
    /// Hides the base Enabled and toggles only the number box and the button; the description box
    /// is not touched.
    /// </summary>
    public new bool Enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            _enabled = value;
            textBoxAkz.Enabled = value;
            buttonAkz.Enabled = value;
        }
    }

    /// <summary>
    /// When true, userCreatable AKZ entries can be created on demand.
    /// Prompts the user on focus-leave when text doesn't match an existing entry.
    /// Default false.
    /// </summary>
    public bool AllowCreateNew { get; set; }

    /// <summary>
    /// Full AKZ collection last bound via <see cref="InitControl"/>.
    /// </summary>
    public AuswertungsKennZeichenCollection? AkzCol
    {
        get { return _akzCol; }
    }

    public AkzSelector()
    {
        InitializeComponent();
        CaptureDesignerLayoutBaseline();

        Enabled = true;
    }

    public void InitControl(DataControl dc, AuswertungsKennZeichenCollection akzCol, List<Mengenberechnung> mbList, List<Rechnung> arList, AuswertungsKennZeichen? akz = null)
    {
        _dc = dc;
        _akzCol = akzCol;
        _mbList = mbList;
        _arList = arList;
        // akz may be null; the Value setter then clears both boxes.
        Value = akz!;

        LastValidValue = Value;
    }

    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
        // Keeps the control at least as tall as the number box, so a smaller requested height
        // cannot clip it.
        if (textBoxAkz != null && textBoxAkz.Height > height)
        {
            height = textBoxAkz.Height;
        }
        base.SetBoundsCore(x, y, width, height, specified);
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);
        LayoutInnerControls();
    }

    private void LayoutInnerControls()
    {
        if (tableLayoutPanel == null)
        {
            return;
        }

        if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
        {
            return;
        }

        int rowHeight = DpiLayout.ScaleHeight(24);
        // Centres one DPI-scaled 24-pixel row; e.g. client height 30 and row height 24 gives top
        // 3, and a client shorter than the row clamps top to 0.
        int top = Math.Max(0, (ClientSize.Height - rowHeight) / 2);

        // Only Y and Height are specified, so the zero X and width passed here are ignored.
        tableLayoutPanel.SetBounds(0, top, 0, rowHeight, BoundsSpecified.Y | BoundsSpecified.Height);
        // The two fixed columns are rescaled on every layout so the button and number columns
        // follow the DPI, while the percent column takes the remaining width.
        tableLayoutPanel.ColumnStyles[0].Width = DpiLayout.ScaleWidth(80);
        tableLayoutPanel.ColumnStyles[1].Width = DpiLayout.ScaleWidth(AkzNumberWidth);
        tableLayoutPanel.PerformLayout();
    }

    protected override void ApplyCustomDpiLayout()
    {
        LayoutInnerControls();
    }

    private void buttonAkz_Click(object sender, EventArgs e)
    {
        AkzSelectionDialogOpening?.Invoke(this, EventArgs.Empty);

        // An empty string is passed when there is no value; FormAkz enables select mode for any
        // non-null string, so the dialog opens in select mode either way.
        using (var f = new FormAkz(_dc, _akzCol, _mbList, _arList, Value != null ? Value.Number : ""))
        {
            f.ValueChanged += FormAkzOnValueChanged;
            f.ShowDialog();
        }

        AkzSelectionDialogClosed?.Invoke(this, EventArgs.Empty);
    }

    private void FormAkzOnValueChanged(object? sender, EventArgsTyped<AuswertungsKennZeichen> e)
    {
        // Assigning through Value refreshes both boxes before listeners are notified.
        Value = e.Value;
        UpdateAkz?.Invoke(this, new EventArgsTyped<AuswertungsKennZeichen>(_value));
    }

    private void SetAkz()
    {
        _suspendTextChanged = true;
        textBoxAkz.Text = Value == null ? "" : Value.Number;
        textBoxAkzBezeichnung.Text = Value == null ? "" : Value.Bezeichnung;
        _suspendTextChanged = false;
    }

    private void textBoxAkz_TextChanged(object? sender, EventArgs e)
    {
        if (_suspendTextChanged)
            return;

        if (textBoxAkz.Text.Length > 0)
        {
            // The lookup below is an exact match on the whole text; text that matches no entry
            // leaves _value as it was, so on leave SetAkz puts the previous entry's number back
            // unless _value is null.
            if (_value != null)
                LastValidValue = Value;

            // Prevents the Value setter's own text writes from re-entering this handler during the
            // lookup.
            _suspendTextChanged = true;
            if (_akzCol.Contains(textBoxAkz.Text))
            {
                Value = _akzCol[textBoxAkz.Text];
                UpdateAkz?.Invoke(this, new EventArgsTyped<AuswertungsKennZeichen>(_value));
                textBoxAkz.SelectionStart = textBoxAkz.Text.Length;
                textBoxAkz.SelectionLength = 0;
            }
            _suspendTextChanged = false;
        }
        else
        {
            // Clearing the box drops the value without SetAkz or UpdateAkz; the description keeps
            // its old text until the leave handler rewrites both boxes.
            _value = null!;
        }
    }

    private void textBoxPrt_Leave(object? sender, EventArgs e)
    {

        // Check whether we should quick create a new element.
        if (AllowCreateNew && _value == null && !string.IsNullOrEmpty(textBoxAkz.Text))
        {
            if (AvaMessageBox.Show(
                    string.Format(Resources.AkzSelecter_QQuickCreate, textBoxAkz.Text),
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                _value = null!;
            }
            else
            {
                var akzNr = textBoxAkz.Text;
                // The created entry has only its Number set and is added straight into the bound
                // collection.
                Value = new AuswertungsKennZeichen { Number = akzNr };
                _akzCol.Add(Value);
            }
        }

        // Always rewrites both boxes from _value, so leftover unmatched text is replaced by the
        // current entry's number or cleared.
        SetAkz();
    }
}
