using LanbeVio;
using LanbeVio.DataTypes.Abre;
using AVAAbrechnung.AmBl;
using AVAAbrechnung.Logics;

namespace AVAAbrechnung;

/// <summary>
/// Edits a single invoice (also a direct-cost invoice): the invoice data of
/// <see cref="FormRechnung"/> and below them the invoice's own measurement sheets. With
/// <c>copy</c> a copy of the invoice is edited, which the caller adds on OK.
/// </summary>
public class FormEinzelRechnung : FormRechnung
{
    private readonly AmBlControl _amBlControl;

    /// <summary>Raised after the invoice was taken over, as its sheets may have changed.</summary>
    public event EventHandler UpdateAmBlControl;

    public FormEinzelRechnung(DataControl dc, Rechnung rechnung, bool copy = false)
        : base(dc, copy ? LogicRechnung.CreateRechnungCopy(rechnung) : rechnung, false, copy)
    {
        ClientSize = new Size(980, 760);
        LayoutMain.RowStyles[0] = new RowStyle(SizeType.Absolute, 320F);
        LayoutMain.RowStyles[1] = new RowStyle(SizeType.Percent, 100F);

        if (Rechnung is Einzelrechnung einzelrechnung)
        {
            _amBlControl = new AmBlControl { Dock = DockStyle.Fill };
            LayoutMain.Controls.Add(_amBlControl, 0, 1);
            LayoutMain.SetColumnSpan(_amBlControl, 2);
            var mode = Rechnung is Regierechnung ? AbreAmBl.Mode.Regierechnung : AbreAmBl.Mode.Einzelrechnung;
            _amBlControl.InitControl(dc, new AmBlControlContainer { Parent = this }, mode);
            Load += (_, _) => _amBlControl.InitData(AbreData, einzelrechnung.AmBlEzCollection);
        }
    }

    protected override void CommitChanges()
    {
        UpdateAmBlControl?.Invoke(this, EventArgs.Empty);
    }
}
