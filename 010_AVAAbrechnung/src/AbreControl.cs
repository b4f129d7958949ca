/*
 * Acts as the main control of the billing module. InitControl connects the selectors, the position
 * grid, the Aufmaß, price and invoice controls to one shared DataControl and subscribes to their
 * events. StartAbre, LoadAbre, ClearAbre and AfterUpdateAbreProject replace or reload _dc.AbreData
 * and then push it into every child control. PerformAbreAction turns each AbreCommands value into
 * a dialog or a refresh. Child events such as a new accounting period, changed invoices or changed
 * conversion percentages come back here and are fanned out to the other children. InitControl must
 * run before any other member, because nearly every member reads AbreData through _dc.
 */
using AVAAbrechnung.AmBl;
using AVAAbrechnung.BkIndex;
using AVAAbrechnung.DataTypes;
using AVAAbrechnung.FileOperations;
using AVAAbrechnung.ImportExport;
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Print;
using AVAAbrechnung.UiControls;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.External;
using LanbeVio.FileOperations.Dtr.Gaeb;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AVALibrary.Abrechnung;
using AVALibrary.ExchangeUi;
using AVALibrary.General;
using AVALibrary.GroupUi;
using AVALibrary.Main;
using AVALibrary.PreisUi;
using AVALibrary.Selectors;
using AVALibrary.TextBrowser;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;
using static AVALibrary.TextBrowser.FormPositionSelection;
using LanbeVio.DataTypes.Project.Enums;

namespace AVAAbrechnung;

public partial class AbreControl : AvaUserControl, IAbrechnungCommands, ISearchControlPosition, IPosInsertCallback
{
    /// <summary>
    /// Assigned only in InitControl. Until then AbreData cannot be read, which is why
    /// UpdateBackgroundImages checks this field for null, as layout events can arrive before
    /// InitControl.
    /// </summary>
    private DataControl _dc;
    /// <summary>
    /// Holds the host's menus, status label, progress bar and the shared non-modal sub-forms.
    /// FormPosProperties and FormPosSelection are stored here, so a later call reuses the same
    /// window instead of opening a second one.
    /// </summary>
    private AbreControlContainer _controls;
    /// <summary>
    /// Owned by this control and shared by tableLayoutPanel1 and tabControl. It is disposed only
    /// after both have been switched to a replacement, or in DisposeBackgroundImages.
    /// </summary>
    private Image? _sharedBackgroundImage;
    /// <summary>
    /// The DPI scale at which _sharedBackgroundImage was built. UpdateBackgroundImages rebuilds
    /// only when DpiLayout.ScaleFactor differs from it.
    /// </summary>
    private SizeF _backgroundScale;
    /// <summary>
    /// Re-entrancy guard. Assigning BackgroundImage can trigger a layout pass, and that pass calls
    /// UpdateBackgroundImages again through OnLayout.
    /// </summary>
    private bool _updatingBackgroundImages;

    /// <summary>
    /// Read through _dc on every access. When StartAbre, ClearAbre, ResetAbre or ApplyLoadedAbre
    /// swap _dc.AbreData, every member sees the new object at once, without any copy held here.
    /// </summary>
    private AbreProjectData AbreData => _dc.AbreData;

    /// <summary>
    ///     Merkt sich den Hash der letzten Auto-Save-Sicherung. Ist <c>null</c>, wurde noch kein
    ///     Hash abgeglichen und die Abrechnung gilt fuer die Auto-Save-Pruefung als geaendert.
    /// </summary>
    private string? _autoSaveHash = null;

    /// <summary>
    ///     Gibt an, ob sich die Abrechnung seit der letzten Auto-Sicherung geaendert hat.
    /// </summary>
    public bool IsAutoSaveHashDirty
    {
        // Computes GetHash on every read and compares it with the stored snapshot. Polling this
        // property therefore costs one hash computation each time.
        get => _autoSaveHash != AbreData.GetHash();
        // Passing true stores a marker string that the next read compares against, so the state
        // reads as changed. Passing false snapshots the current hash, so the state reads as
        // unchanged until the data changes again.
        set => _autoSaveHash = value ? "dirty" : AbreData.GetHash();
    }

    /// <summary>
    /// Invoice chosen for the next PrintRechnung command. PerformAbreAction fills it with the
    /// current Abschlagsrechnung if it is empty, and that value stays until ResetCurrentRechnung
    /// clears it.
    /// </summary>
    private Rechnung? _selectedRechnungPrint;
    /// <summary>
    /// Invoice chosen for the next data-exchange export. It follows the same fallback and reset
    /// rules as _selectedRechnungPrint.
    /// </summary>
    private Rechnung? _selectedRechnungExport;

    public event EventHandler? UpdateFormMain;
    public event EventHandler<EventArgsTyped<Position>>? CallFormLangtext;
    public event EventHandler<EventArgsTyped<Position>>? UpdateFormLangtext;
    public event EventHandler<EventArgsTyped<bool>>? ExpandTabControl;
    /// <summary>
    /// Not used here; RunFormLvImport hands it unchanged to FormLvImportAbre.
    /// </summary>
    public Func<LvProjectData, GAEB, bool>? PrepareGaebImport { get; set; }
    /// <summary>
    /// Opens the LV print dialog (tender or order LV); the main window hands it in, as its print
    /// form is not part of this module.
    /// </summary>
    public Action<PrintOutputType>? ShowPrintLeistungsverzeichnis { get; set; }

    /// <summary>
    /// Builds only the designer layout. _dc and _controls stay unset until InitControl is called.
    /// </summary>
    public AbreControl()
    {
        InitializeComponent();
    }

    #region Implementation of IAbrechnungCommands

    /// <summary>
    /// Stores the shared state, installs an empty AbreProjectData and initialises each child with
    /// _dc before subscribing to its events. Every call adds another subscription to each child
    /// event, so the method is meant to run once per control.
    /// </summary>
    public void InitControl(DataControl dc, AbreControlContainer controls)
    {
        _dc = dc;
        _controls = controls;
        // An empty data object is installed before the children are initialised, so
        // SetMenuRechnung and the selectors find an object here rather than null.
        _dc.AbreData = new AbreProjectData();
        // This is the first call with _dc set; earlier layout passes returned without building the
        // background.
        UpdateBackgroundImages();
        DpiLayout.RegisterDpiAwareButtonImage(
            buttonSearch,
            Properties.Resources.Find_16x16,
            Properties.Resources.Find_32x32, new Size(16, 16));
        hgSelector.InitControl(_dc);
        hgSelector.HgUpdated += HgSelectorOnHgUpdated;
        ogSelector.InitControl(_dc);
        ogSelector.OgUpdated += OgSelectorOnOgUpdated;
        dataGridViewPositions.InitDataGridView(_dc, _dc.ConfigPrg);
        // Limits the filter text search to the Position, Stichwort and EH columns.
        dataGridViewPositions.InitFilterSearch(filterControl, ["Position", "Stichwort", "EH"]);
        dataGridViewPositions.InitExportOutput(_dc, "Abrechnungs-LV");
        dataGridViewPositions.UpdateFormPos += DataGridViewPositionsOnUpdateFormPos;
        dataGridViewPositions.CallFormPos += DataGridViewPositionsOnCallFormPos;
        dataGridViewPositions.UpdateFormLangtext += DataGridViewPositionsOnUpdateFormLangtext;
        zusatzauftragSelector.InitControl(_dc);
        zusatzauftragSelector.UpdatePositions += OnZusatzAuftragSelectorPositionUpdated;
        zusatzauftragSelector.SelectionChanged += ZusatzauftragSelectorOnSelectionChanged;
        azSelector.InitControl(_dc, AzSelector.Mode.Full);
        azSelector.UpdateAmb += AzSelectorOnUpdateAmb;
        azSelector.UpdateIstMengen += AzSelectorOnUpdateIstMengen;
        azSelector.ValueChanged += AzSelectorOnValueChanged;
        // Must come after _controls is assigned, because SetMenuRechnung writes to the host's
        // invoice menus.
        SetMenuRechnung(OnPrintEinzelrechnungClick);
        // Passes the host's Aufmaß menu items through, so amBlControl enables and toggles them
        // directly.
        var amBlControlContainer = new AmBlControlContainer()
        {
            Parent = _controls.Parent,
            StatusLabel = _controls.StatusLabel,
            ProgressBar = _controls.ProgressBar,
            MenuChangeHgOg = _controls.MenuAmBlChangeHgOg,
            MenuCollapseExpandTitles = _controls.MenuAmBlCollapseExpandTitles,
            MenuHideEmptyTitles = _controls.MenuAmBlHideEmptyTitles,
            MenuRemoveEmptyComments = _controls.MenuAmBlRemoveEmptyComments,
            MenuRemoveNotUsedPositions = _controls.MenuAmBlRemoveNotUsedPositions,
            MenuRemoveEmptyFormulas = _controls.MenuAmBlRemoveEmptyFormulas,
            MenuSwitchEditModus = _controls.MenuAmBlSwitchModus,
            MenuAmBlOptions = _controls.MenuAmBlOptions
        };
        amBlControl.InitControl(_dc, amBlControlContainer, AbreAmBl.Mode.Ausmass);
        // Runs after amBlControl.InitControl, since it shows or hides the menus that control was
        // just given.
        SetMenuBearbeiten();
        preisControl.InitControl(_dc);
        rechnungControl.InitControl(_dc);
        rechnungControl.UpdateMenuEntries += RechnungControlOnUpdateMenuEntries;
        rechnungControl.UpdateAmBlControl += RechnungControlOnUpdateAmBlControl;
        rechnungControl.PrintRechnung += RechnungControlOnPrintRechnung;
        rechnungControl.ExportDtrRechnung += RechnungControlOnExportDtrRechnung;
    }

    /// <summary>
    /// A DPI change alters DpiLayout.ScaleFactor, so this call triggers a rebuild at the new scale.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        UpdateBackgroundImages();
    }

    /// <summary>
    /// Called on every layout pass; the scale comparison in UpdateBackgroundImages makes repeated
    /// calls return early.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);
        UpdateBackgroundImages();
    }

    /// <summary>
    /// Builds one stacked background from two embedded images, scales it to the DPI factor and
    /// assigns it to the outer panel and the tab control. It returns early when the control is not
    /// initialised, is already inside this method, is being disposed, or already has an image at
    /// the current scale.
    /// </summary>
    private void UpdateBackgroundImages()
    {
        if (_dc == null || _updatingBackgroundImages || Disposing || IsDisposed)
        {
            return;
        }

        _updatingBackgroundImages = true;
        try
        {
            // When the setting disables background images, any existing image is released and the
            // controls are left with none.
            if (_dc.ConfigPrg.DisableBackgroundImagesFormMain)
            {
                DisposeBackgroundImages();
                return;
            }

            var scaleFactor = DpiLayout.ScaleFactor;
            // Example: moving the window to a monitor with a different scale changes ScaleFactor,
            // so one rebuild follows; later layout passes at that scale return here.
            if (_sharedBackgroundImage != null && _backgroundScale == scaleFactor)
            {
                return;
            }

            // The streams stay open until the method ends, because GDI+ images loaded with
            // Image.FromStream need their stream for as long as they are used.
            using var stream2 = new MemoryStream(Properties.Resources.ava_5_abrechnung_BG2025_B);
            using var stream1 = new MemoryStream(Properties.Resources.ava_5_abrechnung_BG2025_A);
            using var originalBackground2 = Image.FromStream(stream2);
            using var originalBackground1 = Image.FromStream(stream1);
            // The combined bitmap is disposed when the method exits, so the image that gets stored
            // must not be this instance.
            using var combinedBackground = CreateSharedAbreBackground(originalBackground2, originalBackground1);
            var scaledBackground = FormUtils.ScaleImage(combinedBackground, 0, scaleFactor.Width, scaleFactor.Height);
            // If ScaleImage returns its input unchanged, a copy is made, because the original is
            // disposed by its using declaration.
            var newBackgroundImage = ReferenceEquals(scaledBackground, combinedBackground)
                ? new Bitmap(combinedBackground)
                : scaledBackground;
            // Both consumers are switched to the new image first and the old one is disposed last,
            // so no control ever draws a disposed image.
            var oldBackgroundImage = _sharedBackgroundImage;
            _sharedBackgroundImage = newBackgroundImage;
            _backgroundScale = scaleFactor;
            // ImageLayout.None draws the image unscaled from the top-left corner, matching the
            // scaling already applied above.
            tableLayoutPanel1.BackgroundImageLayout = ImageLayout.None;
            tableLayoutPanel1.BackgroundImage = newBackgroundImage;
            tabControl.SetSharedBackgroundImage(newBackgroundImage);

            oldBackgroundImage?.Dispose();
        }
        finally
        {
            // Resets the guard even if decoding or scaling throws, so later layout passes can try
            // again.
            _updatingBackgroundImages = false;
        }
    }

    /// <summary>
    /// Removes the shared image from both consumers and disposes it; it does nothing when no image
    /// exists.
    /// </summary>
    private void DisposeBackgroundImages()
    {
        if (_sharedBackgroundImage == null)
        {
            return;
        }

        // Saves and restores the guard, because this method is called both from inside
        // UpdateBackgroundImages, where the guard is already set, and from Dispose, where it is
        // not.
        var wasRunning = _updatingBackgroundImages;
        _updatingBackgroundImages = true;
        try
        {
            var oldBackgroundImage = _sharedBackgroundImage;
            // The field and both consumers drop the image before it is disposed.
            _sharedBackgroundImage = null;
            tableLayoutPanel1.BackgroundImage = null;
            tabControl.SetSharedBackgroundImage(null);
            oldBackgroundImage.Dispose();
        }
        finally
        {
            _updatingBackgroundImages = wasRunning;
        }
    }

    /// <summary>
    /// Stacks bgOuter on top of bgInner into a new bitmap that the caller owns. Example: an outer
    /// image of 1000×100 and an inner image of 800×300 give a 1000×400 bitmap with the inner image
    /// at y=100, and the strip to the right of the inner image stays transparent.
    /// </summary>
    private static Bitmap CreateSharedAbreBackground(Image bgOuter, Image bgInner)
    {
        var width = Math.Max(bgOuter.Width, bgInner.Width);
        var height = bgOuter.Height + bgInner.Height;
        var result = new Bitmap(width, height);
        using var graphics = Graphics.FromImage(result);
        // A new Bitmap created without a pixel format has an alpha channel, so clearing to
        // Transparent leaves the uncovered areas see-through.
        graphics.Clear(Color.Transparent);
        graphics.DrawImage(bgOuter, 0, 0, bgOuter.Width, bgOuter.Height);
        graphics.DrawImage(bgInner, 0, bgOuter.Height, bgInner.Width, bgInner.Height);
        return result;
    }

    /// <summary>
    /// Copies the selection into the data model; the other parts of this control read
    /// AbreData.SelectedZa, not the selector.
    /// </summary>
    private void ZusatzauftragSelectorOnSelectionChanged(object sender, EventArgs e)
    {
        AbreData.SelectedZa = zusatzauftragSelector.SelectedZusatzauftrag;
    }

    /// <summary>
    /// Clears both choices, so an invoice picked for one command is not reused by a later command
    /// of the other kind.
    /// </summary>
    public void ResetCurrentRechnung()
    {
        _selectedRechnungExport = null;
        _selectedRechnungPrint = null;
    }

    /// <summary>
    /// Clears any earlier export choice before recording the print choice, then runs the same path
    /// as the print menu command.
    /// </summary>
    private void RechnungControlOnPrintRechnung(object sender, EventArgsTyped<Rechnung> e)
    {
        ResetCurrentRechnung();
        _selectedRechnungPrint = e.Value;
        PerformAbreAction(AbreCommands.PrintRechnung);
    }

    private void RechnungControlOnExportDtrRechnung(object sender, EventArgsTyped<Rechnung> e)
    {
        ResetCurrentRechnung();
        _selectedRechnungExport = e.Value;
        PerformAbreAction(AbreCommands.DatenaustauschRechnungExport);
    }

    /// <summary>
    /// Recomputes Ist quantities before refreshing the grid, so the grid shows the values after the
    /// invoice change.
    /// </summary>
    private void RechnungControlOnUpdateAmBlControl(object? sender, EventArgs e)
    {
        amBlControl.SetAmBl(true);
        SetNewIstMengeValue();
        RefreshDataGridPosition(this, EventArgs.Empty);
    }

    private void RechnungControlOnUpdateMenuEntries(object? sender, EventArgs e)
    {
        SetMenuRechnung(OnPrintEinzelrechnungClick);
    }

    /// <summary>
    /// Creates the properties form if needed and brings it to the front.
    /// </summary>
    private void DataGridViewPositionsOnCallFormPos(object sender, EventArgs e)
    {
        CallFormPos(true, false);
    }

    private void DataGridViewPositionsOnUpdateFormPos(object? sender, EventArgs e)
    {
        UpdateFormPos();
    }

    /// <summary>
    /// Returns silently when SelectedIndex is not a key of Positions, for example the empty string
    /// the designer sets initially.
    /// </summary>
    private void DataGridViewPositionsOnUpdateFormLangtext(object? sender, EventArgs e)
    {
        if (!AbreData.Positions.Contains(dataGridViewPositions.SelectedIndex))
        {
            return;
        }
        var currentPos = AbreData.Positions[dataGridViewPositions.SelectedIndex];
        UpdateFormLangtext?.Invoke(this, new EventArgsTyped<Position>(currentPos));
    }

    /// <summary>
    /// Forwards keys pressed in the properties form to the grid, so row navigation keeps working
    /// while that form has focus.
    /// </summary>
    private void FormPosPropertiesOptionsOnSendKeys(object sender, KeyEventArgs e)
    {
        dataGridViewPositions.SendKey(e.KeyCode);
    }

    /// <summary>
    /// A null selection falls back to the first Hauptgruppe. The handler then cascades to the first
    /// Obergruppe whose HauptgruppeParent is the chosen group. Example: choosing a group without
    /// any Obergruppe passes null, the fallback finds nothing as well, SelectedOg becomes null and
    /// SelectedLb keeps its previous value.
    /// </summary>
    private void HgSelectorOnHgUpdated(object? sender, EventArgsTyped<Hauptgruppe?> e)
    {
        AbreData.SelectedHg = e.Value ?? AbreData.Hauptgruppen.FirstOrDefault();
        hgSelector.UpdateHauptgruppe(this, e);
        OgSelectorOnOgUpdated(sender,
            new EventArgsTyped<Obergruppe?>(
                AbreData.Obergruppen.FirstOrDefault(o => o.HauptgruppeParent == AbreData.SelectedHg)));
    }

    private void OgSelectorOnOgUpdated(object? sender, EventArgsTyped<Obergruppe?> e)
    {
        // Uses the same filter as the cascade, so a null value always resolves to an Obergruppe of
        // the current Hauptgruppe, or to null.
        AbreData.SelectedOg = e.Value ?? AbreData.Obergruppen.FirstOrDefault(o => o.HauptgruppeParent == AbreData.SelectedHg);
        ogSelector.UpdateObergruppe(this, e);
        // The Leistungsbuch follows the Obergruppe only when one is selected; otherwise the
        // previous Leistungsbuch stays.
        if (AbreData.SelectedOg != null)
        {
            AbreData.SelectedLb = AbreData.SelectedOg.Leistungsbuch;
        }
    }

    /// <summary>
    /// Raised by the position selection form. The Leistungsbuch of the selected Obergruppe
    /// overrides whatever that form chose; without an Obergruppe nothing changes.
    /// </summary>
    private void LbUpdated(object? sender, EventArgs e)
    {
        if (AbreData.SelectedOg == null)
            return;
        AbreData.SelectedLb = AbreData.SelectedOg.Leistungsbuch;
    }

    /// <summary>
    /// A different accounting period changes which invoices exist, so the invoice menus, the
    /// invoice control and the Aufmaß edit mode are all refreshed.
    /// </summary>
    private void AzSelectorOnValueChanged(object? sender, EventArgs e)
    {
        SetMenuRechnung(OnPrintEinzelrechnungClick);
        rechnungControl.SetControls();
        amBlControl.SetFormEditMode();
    }

    /// <summary>
    /// The Aufmaß menus are shown only while the Abrechnung module is active and the Aufmaß tab is
    /// selected.
    /// </summary>
    private void SetMenuBearbeiten()
    {
        var isAufmass = _dc.CurrentModule == ProgramModule.Abrechnung && tabControl.SelectedTab == tabPageAufmass;
        amBlControl.SetMenuVisible(isAufmass);
    }

    /// <summary>
    /// Rebuilds the invoice menus from the current accounting period. The Abschlagsrechnung entry
    /// is enabled only if one exists. The two submenus are cleared and then disabled when no
    /// invoice of their type exists. Each item is named with the invoice Index, which the click
    /// handler uses to look it up. Example: a period with one Regierechnung and one
    /// Teilschlussrechnung leaves both submenus enabled with one item each.
    /// </summary>
    private void SetMenuRechnung(EventHandler onPrintRechnungClick)
    {
        _controls.MenuAbschlagsrechnung.Enabled = AbreData.CurrentAz?.Abschlagsrechnung != null;
        _controls.MenuAbschlagsrechnung.Text = AbreData.CurrentAz?.Abschlagsrechnung?.Title ?? "Abschlagsrechnung";

        _controls.MenuEinzelrechnung.Enabled = true;
        _controls.MenuTeilschlussrechnung.Enabled = true;
        _controls.MenuTeilschlussrechnung.DropDownItems.Clear();
        _controls.MenuEinzelrechnung.DropDownItems.Clear();

        // The Einzelrechnung menu collects both Regierechnung and Einzelrechnung invoices.
        if (AbreData.CurrentAz == null ||
            !AbreData.CurrentAz.AdditionalRechnungen.Any(x => x.RechnungsTyp is ReType.Regierechnung or ReType.Einzelrechnung))
            _controls.MenuEinzelrechnung.Enabled = false;

        // All on an empty collection is true, so a period without additional invoices disables
        // this menu.
        if (AbreData.CurrentAz == null ||
            AbreData.CurrentAz.AdditionalRechnungen.All(x => x.RechnungsTyp != ReType.Teilschlussrechnung))
            _controls.MenuTeilschlussrechnung.Enabled = false;

        if (AbreData.CurrentAz == null)
        {
            return;
        }


        // Invoice types other than the three matched below get no menu item.
        foreach (var rechnung in AbreData.CurrentAz.AdditionalRechnungen)
        {
            switch (rechnung)
            {
                case Regierechnung regierechnung:
                    _controls.MenuEinzelrechnung.DropDownItems.Add(new ToolStripMenuItem(rechnung.Title, null,
                        onPrintRechnungClick)
                    {
                        Name = regierechnung.Index
                    });
                    break;
                case Einzelrechnung einzelrechnung:
                    _controls.MenuEinzelrechnung.DropDownItems.Add(new ToolStripMenuItem(rechnung.Title, null,
                        onPrintRechnungClick)
                    {
                        Name = einzelrechnung.Index
                    });
                    break;
                case Teilschlussrechnung teilschlussrechnung:
                    _controls.MenuTeilschlussrechnung.DropDownItems.Add(new ToolStripMenuItem(rechnung.Title, null,
                        onPrintRechnungClick)
                    {
                        Name = teilschlussrechnung.Index
                    });
                    break;
            }
        }
    }

    /// <summary>
    /// Looks up the invoice by the menu item's Name and returns silently if that invoice has been
    /// removed since the menu was built. CurrentAz is assumed non-null, because items are only
    /// added while a period exists.
    /// </summary>
    private void OnPrintEinzelrechnungClick(object sender, EventArgs e)
    {
        var menu = (ToolStripMenuItem) sender;
        if (!AbreData.CurrentAz!.AdditionalRechnungen.Contains(menu.Name))
            return;
        var formPrint = new FormPrintRechnung(_dc, AbreData.CurrentAz.AdditionalRechnungen[menu.Name]);
        formPrint.UpdateAmBlControl += RechnungControlOnUpdateAmBlControl;
        formPrint.ShowDialog();
    }

    /// <summary>
    /// Empty means there are no positions. Unlike IsEmpty, accounting periods are ignored: no
    /// positions and one period gives true here but false from IsEmpty.
    /// </summary>
    public bool AbrechnungIsEmpty()
    {
        return AbreData == null! || AbreData.Positions.Count == 0;
    }

    /// <summary>
    /// Installs a fresh empty data object and initialises the Aufmaß sheets, period selector, grid,
    /// prices and group selectors from it. IsDirty is set after these steps, so the caller's value
    /// stands whatever they did to the flag. Always returns true.
    /// </summary>
    public bool StartAbre(bool dirty)
    {
        _dc.AbreData = new AbreProjectData();
        SetNewIstMengeValue();
        amBlControl.InitData(AbreData, AbreData.AmBlCol);
        amBlControl.SetAmBl(true);
        azSelector.SetControl();
        RefreshDataGridPosition(this, EventArgs.Empty);
        preisControl.InitData(AbreData);
        AbreData.IsDirty = dirty;
        SetOgHgLayout();
        return true;
    }

    /// <summary>
    /// Reads ShowEstimatedSollMenge from the configuration on every refresh, so a changed setting
    /// applies at the next refresh.
    /// </summary>
    private void RefreshDataGridPosition(object sender, EventArgs e)
    {
        dataGridViewPositions.SetDataGridView(AbreData, _dc.Config.ShowEstimatedSollMenge);
    }

    /// <summary>
    /// Reloads both group selectors, then takes them out of the layout and adds each back only when
    /// groups of that kind exist. Finally it re-applies the current Hauptgruppe, which cascades
    /// into the Obergruppe selection.
    /// </summary>
    private void SetOgHgLayout()
    {
        hgSelector.InitData(AbreData);
        ogSelector.InitData(AbreData);
        foreach (var c in new Control[] { hgSelector, ogSelector }) tableLayoutPanelLv.Controls.Remove(c);
        if (AbreData.Hauptgruppen.Count > 0) tableLayoutPanelLv.Controls.Add(hgSelector);
        if (AbreData.Obergruppen.Count > 0) tableLayoutPanelLv.Controls.Add(ogSelector);
        hgSelector.UpdateHauptgruppe(hgSelector, new EventArgsTyped<Hauptgruppe?>(AbreData.SelectedHg));
    }

    /// <summary>
    /// Central refresh after the data has been replaced or changed by a dialog. It fills in default
    /// selections, closes periods, resets text variables, recomputes Ist quantities, checks
    /// guaranteed quantities, and pushes the data into every child and open sub-form before raising
    /// UpdateFormMain. Ist quantities are computed before the check and before the grid and Aufmaß
    /// refresh, because those read them.
    /// </summary>
    public void AfterUpdateAbreProject(object? sender, EventArgs e)
    {
        // ??= keeps an existing choice and otherwise picks the Leistungsbuch of the first position
        // that has one.
        AbreData.SelectedLb ??= AbreData.Positions.FirstOrDefault(x => x.Leistungsbuch != null)?.Leistungsbuch;
        AbreData.SelectedLt ??= AbreData.Leistungsteile.FirstOrDefault();
        AbreData.AzCol.SetClosedAzStatus(AbreData.CurrentAz);
        // Clears the cached computed variables, so they are rebuilt from the new data instead of
        // the previous project's values.
        Globals.Tv.CalculatedRechnungVariables = null;
        Globals.Tv.CalculatedLvVariables = null;
        TextVariablesAbre.SetLvVariables(Globals.Tv, AbreData.Kenndaten, _dc.Config);
        SetMenuRechnung(OnPrintEinzelrechnungClick);
        SetNewIstMengeValue();
        CheckGarantiemengen();
        amBlControl.InitData(AbreData, AbreData.AmBlCol);
        amBlControl.SetAmBl(true);
        azSelector.SetControl();
        RefreshDataGridPosition(this, EventArgs.Empty);
        preisControl.InitData(AbreData);
        zusatzauftragSelector.InitData(AbreData.ZusatzauftragCol, AbreData.SelectedZa);
        zusatzauftragSelector.InitAddRemoveData(AbreData);
        SetOgHgLayout();
        rechnungControl.InitData(AbreData);
        rechnungControl.SetControls();
        // The selection form is refreshed only while it is open; a closed one is rebuilt from
        // AbreData when it is next opened.
        if (_controls.FormPosSelection is { IsDisposed: false })
            _controls.FormPosSelection.InitData(AbreData, AbreData.SelectedLb);
        UpdateFormPos();
        UpdateFormMain?.Invoke(this, e);
    }

    /// <summary>
    /// Computes Ist quantities for normal positions from the Aufmaß sheets, then the Regie
    /// quantities from the accounting periods. Both steps use the same AkzCol and LzCol.
    /// </summary>
    private void SetNewIstMengeValue()
    {
        if (AbreData == null)
        {
            return;
        }

        LogicAbreProject.SetIstMenge(AbreData.Positions, AbreData.AmBlCol, AbreData.AkzCol, AbreData.LzCol);
        LogicAbreProject.SetIstMengeRegie(AbreData.Positions, AbreData.AzCol, AbreData.AkzCol, AbreData.LzCol);
    }

    /// <summary>
    /// Collects the findings of the guaranteed-quantity check in one AvaError and shows a report
    /// only if it contains errors.
    /// </summary>
    private void CheckGarantiemengen()
    {
        var ae = new AvaError(Properties.Resources.AbreControl_TitleCheckGarantiemenge);
        LogicRechnung.CheckGarantierteMengen(AbreData.ZusatzauftragCol, AbreData.AzCol.GetActiveCalcGroups(AbreData.CurrentAz), AbreData.Positions, ae);
        ae.ShowReportWhenError(_dc, Properties.Resources.AbreControl_TitleErrorCheckGarantiemengen);
    }

    private void UpdatePosGrid(object sender, EventArgsTyped<PositionCollection> e)
    {
        dataGridViewPositions.UpdatePositionsDataGrid(sender, e);
    }

    /// <summary>
    /// Lazily creates the non-modal properties form and stores it in _controls. With onlyUpdate
    /// set, a missing or closed form is not recreated. Each call reloads the data and the selected
    /// rows into the form. Bringing it to the front is skipped while a grid cell is being edited,
    /// so the edit keeps focus.
    /// </summary>
    private void CallFormPos(bool bringToFront, bool onlyUpdate = false)
    {
        if (_controls.FormPosProperties == null! || _controls.FormPosProperties.IsDisposed)
        {
            if (onlyUpdate) return;
            _controls.FormPosProperties =
                new FormPositionOptions(_dc, new AbrePositionControl());
            _controls.FormPosProperties.UpdateCalculation += FormPosPropertiesOnUpdateCalculation;
            _controls.FormPosProperties.GridPositionsUpdated += UpdatePosGrid;
            _controls.FormPosProperties.SendKeys += FormPosPropertiesOptionsOnSendKeys;
            _controls.FormPosProperties.LeistungsteilChanged += UpdateUmrechungsprozente;
            _controls.FormPosProperties.CallFormLueckenPos += FormPosPropertiesOnCallFormLueckenPos;
            _controls.FormPosProperties.CallFormPosSelection += FormPosPropertiesOnCallFormPosSelection;
            _controls.FormPosProperties.PreisChanged += FormPosPropertiesOnPreisChanged;
            _controls.FormPosProperties.Show();
        }

        _controls.FormPosProperties.InitData(AbreData, AbreData);
        _controls.FormPosProperties.SetPosition(dataGridViewPositions.SelectedRowsMulti);
        if (bringToFront && !dataGridViewPositions.IsCurrentCellInEditMode) _controls.FormPosProperties.BringToFront();
    }

    /// <summary>
    /// Re-applies the conversion percentages to the prices of the positions whose Leistungsteil
    /// changed, using the list of Leistungsteile in use.
    /// </summary>
    private void UpdateUmrechungsprozente(object? sender, EventArgsTyped<PositionCollection> e)
    {
        LogicAbreProject.ApplyUmrechnungsprozenteToPreis(AbreData.AbrePreise,
            AbreData.GetUsedLzList(),
            AbreData.Umrechnungsprozente,
            e.Value);
    }

    private void FormPosPropertiesOnPreisChanged(object? sender, EventArgs e)
    {
        preisControl.InitData(AbreData);
    }

    /// <summary>
    /// Opens the gap dialog only if the position has an open gap or its position text has a
    /// short-text gap. A missing text resolves to null through the ?. chain and ends in the silent
    /// return.
    /// </summary>
    private void FormPosPropertiesOnCallFormLueckenPos(object sender, EventArgsTyped<Position> e)
    {
        const Positionsluecke.Access access = Positionsluecke.Access.Open;
        if (e.Value.Positionsluecken.Any(pl => pl.IsLueckeAvailable(access)) == false)
        {
            var posTextStamm = _dc.Ptm.GetPositionstext(AbreData, e.Value,
                new AvaError("silent"));
            var luecken = posTextStamm?.GetContentObject(e.Value.ContentId).KurztextlueckeExists;
            if (luecken != true)
            {
                return;
            }
        }

        using var formLuecken =
            new FormPositionsluecken(_dc, AbreData, [e.Value], access);
        formLuecken.ShowDialog();
    }

    private void FormPosPropertiesOnCallFormPosSelection(object sender, EventArgsTyped<Position> e)
    {
        CallFormPosSelectionEdit(e.Value);
    }

    /// <summary>
    /// Returns without action when there is no position, or when it is a standard position, editing
    /// standard positions is off and its Leistungsbuch is not local. Any position reaching the next
    /// step gets a project copy of its text in Zusatzpositionen. Non-standard and local positions
    /// are then edited from that copy, while standard ones are edited from the master text.
    /// </summary>
    private void CallFormPosSelectionEdit(Position? currentPos)
    {
        if (currentPos == null || (currentPos.IsStandardPos && !_dc.ConfigPrg.EnableEditStandardPos &&
                                   !currentPos.Leistungsbuch.IsLocalLb()))
            return;
        if (!AbreData.Zusatzpositionen.Contains(currentPos.TextIndex))
            AbreData.Zusatzpositionen.Add(new Positionstext(currentPos));
        //Fuer Nicht-Standard-Positionen oder Positionen aus lokalen Leistungsbuechern
        if (!currentPos.IsStandardPos || currentPos.Leistungsbuch.IsLocalLb())
        {
            if (!AbreData.Zusatzpositionen.Contains(currentPos.TextIndex))
                AbreData.Zusatzpositionen.Add(new Positionstext(currentPos));
            CallFormPosSelection(
                new PositionstextAuswahlEventArgs(AbreData.Zusatzpositionen[currentPos.TextIndex],
                    currentPos.ContentId, ContentOrigin.Positionstext, currentPos, AbreData.Positions.GetUsedLBs()));
        }
        else
        {
            CallFormPosSelection(new PositionstextAuswahlEventArgs(
                _dc.Ptm.GetPositionstextStamm(currentPos, new AvaError("silent")), currentPos.ContentId,
                ContentOrigin.Positionstext, currentPos, AbreData.Positions.GetUsedLBs()));
        }
    }


    private void FormPosPropertiesOnUpdateCalculation(object sender, EventArgs e)
    {
        RefreshDataGridPosition(sender, e);
    }

    /// <summary>
    /// Without positions in the tender project, there is nothing to transfer, so the billing is
    /// simply cleared, which may ask for confirmation. Otherwise the transfer dialog refreshes this
    /// control through AfterUpdateAbreProject, and the result is true only when it closes with OK.
    /// </summary>
    public bool CreateNewAbrechnung(AvaError? ae)
    {
        if (_dc.Project.Positions.Count <= 0)
            return ClearAbre();
        using var formDatenuebergabe = new FormDatenuebergabeAbrechnung(_dc, ae, _dc.CurrentModule == ProgramModule.Ki);
        formDatenuebergabe.AbrechnungsDataUpdated += AfterUpdateAbreProject;
        return formDatenuebergabe.ShowDialog() == DialogResult.OK;
    }

    public void SetAbrechnungControls()
    {
        SetMenuBearbeiten();
    }

    /// <summary>
    /// Empty means no positions and also no accounting period.
    /// </summary>
    public bool IsEmpty()
    {
        return AbreData == null! || AbreData.Positions.Count == 0 && AbreData.AzCol.Count == 0;
    }

    /// <summary>
    /// Closes the sub-forms first, so none of them keeps working on the old data. Returns false
    /// when there is no file or loading failed; the position structure is repaired only after the
    /// data has been installed.
    /// </summary>
    public bool LoadAbre(AvaError ae)
    {
        CloseSubForms();
        if (!ApplyLoadedAbre(ReadAbre(ae)))
        {
            return false;
        }

        LogicItemLoad.RepairPositionStructureInProject(_dc, AbreData, AbreData.Positions, ae);
        return true;
    }

    /// <summary>
    ///     Variante von <see cref="LoadAbre"/>, die das Einlesen der Abrechnungsdatei und der
    ///     Projektkonfiguration sowie die Reparatur der Positionsstruktur auf einem Hintergrund-Thread
    ///     ausfuehrt. Die Uebernahme der geladenen Daten erfolgt auf dem UI-Thread.
    /// </summary>
    public async Task<bool> LoadAbreAsync(AvaError ae)
    {
        CloseSubForms();
        var (projectData, config, loadError, missingCleanFile) =
            await Task.Run(() => ReadAbre(ae));
        if (!ApplyLoadedAbre((projectData, config, loadError, missingCleanFile)))
        {
            return false;
        }

        await Task.Run(() => LogicItemLoad.RepairPositionStructureInProject(_dc, AbreData, AbreData.Positions, ae));
        return true;
    }

    /// <summary>
    ///     Liest die Projektdatei sowie die zugehoerige Projektkonfiguration ein. Kann auf einem Hintergrund-Thread laufen.
    /// </summary>
    private (AbreProjectData? ProjectData, ProjectConfig? Config, AvaError Error, bool MissingCleanFile) ReadAbre(AvaError? ae)
    {
        // Returns no data when the project file is missing, and reports in the last element
        // whether a file with the AB0 extension exists instead. The project configuration is
        // loaded only if the data loaded.
        var filePath = AbreProjectData.GetFilePath(_dc.Project.Id, _dc.IsDeveloperBuild);
        if (!File.Exists(filePath))
        {
            return (null, null, ae!, File.Exists(Path.ChangeExtension(filePath, "AB0")));
        }

        var projectData = FileHandlerAbre.LoadAbreData(_dc, filePath, ae);
        var config = projectData == null!
            ? null
            : FileLoader.LoadProjectConfig(AbreProjectData.GetFilePathConfig(_dc.Project, _dc.IsDeveloperBuild),
                    ae) ??
              null;
        return (projectData, config, ae!, false);
    }

    /// <summary>
    ///     Uebernimmt die geladenen Daten in UI und Datencontrol. Laeuft auf dem UI-Thread.
    /// </summary>
    private bool ApplyLoadedAbre(
        (AbreProjectData? ProjectData, ProjectConfig? Config, AvaError Error, bool MissingCleanFile) loaded)
    {
        // When that AB0 file was found, the billing handler is started even though no data loaded,
        // and the method then returns false below.
        if (loaded.MissingCleanFile)
        {
            new AbrechnungsHandler(_dc, loaded.Error).GoToAbrechnung(false);
        }

        if (loaded.ProjectData == null!)
        {
            return false;
        }

        // The configuration is assumed to be present whenever data loaded, since ReadAbre loads it
        // in that case.
        _dc.AbreData = loaded.ProjectData;
        _dc.Config = loaded.Config!;
        _dc.Config.IsDirty = false;
        AbreData.SelectedLb ??= AbreData.Positions.FirstOrDefault(x => x.Leistungsbuch != null)?.Leistungsbuch;
        AbreData.SelectedLt ??= AbreData.Leistungsteile.FirstOrDefault();
        AbreData.IsDirty = false;
        // Seeds the auto-save snapshot with the hash stored at load time, so an unchanged, freshly
        // loaded project does not count as dirty.
        _autoSaveHash = AbreData.CleanHash;
        return true;
    }

    public void SendKeyToGrid(Keys e)
    {
        dataGridViewPositions.SendKey(e);
    }

    private void AzSelectorOnUpdateIstMengen(object? sender, EventArgs e)
    {
        SetNewIstMengeValue();
    }

    /// <summary>
    /// A period change affects which Aufmaß sheets are shown and whether they can be edited, so
    /// both are refreshed.
    /// </summary>
    private void AzSelectorOnUpdateAmb(object? sender, EventArgs e)
    {
        amBlControl.SetAmBl(true);
        amBlControl.SetFormEditMode();
    }

    /// <summary>
    /// Maps each command to its action, with dialog and menu variants of one command sharing a
    /// case. Commands without a case throw ArgumentOutOfRangeException, so each new AbreCommands
    /// value needs a case here. Many cases check for a current accounting period or for data first
    /// and show a warning instead.
    /// </summary>
    public void PerformAbreAction(AbreCommands selectedItem, object? param = null)
    {
        switch (selectedItem)
        {
            case AbreCommands.ProjektKenndatenDialog:
            case AbreCommands.ProjektdatenErfassung:
                var kenndatenDialog = new FormAbreKenndaten(_dc, AbreData);
                // The master-data dialog refreshes only the supplementary-order selector when
                // positions change.
                kenndatenDialog.UpdatePositions += FormProjDOnFormMainUpdate;
                kenndatenDialog.ShowDialog();
                break;
            case AbreCommands.AkzDialog:
            case AbreCommands.Akz:
                amBlControl.EditAkzDialog();
                break;
            case AbreCommands.AbrechnungsmengenDialog:
            case AbreCommands.Abrechnungsmengen:
                CallFormAbrechnungsmengen();
                break;
            case AbreCommands.UmrechnungsprozenteDialog:
            case AbreCommands.Umrechnungsprozente:
                var formUp = new FormUmrechnungsprozente(_dc, AbreData.Umrechnungsprozente);
                formUp.UmrechnungsprozenteChanged += FormUpOnUmrechnungsprozenteChanged;
                formUp.ShowDialog();
                break;
            case AbreCommands.AuftraegeDialog:
            case AbreCommands.Auftraegesedit:
                var za = new FormZusatzauftrag(_dc, AbreData.ZusatzauftragCol);
                za.ListUpdated += FormZaOnListUpdated;
                za.ShowDialog();
                break;
            case AbreCommands.RechnungsbetraegeDialog:
                var aufteilung = new FormKostentraegerAufteilung(_dc);
                aufteilung.ShowDialog();
                break;
            case AbreCommands.PrintAmBlProtocol:
            case AbreCommands.Aufmassblatt:
                amBlControl.AmBlPrintProtocol();
                break;
            case AbreCommands.PrintLvDialog:
            case AbreCommands.PrintLv:
                // Does nothing when the host has not supplied the print callback.
                ShowPrintLeistungsverzeichnis?.Invoke(PrintOutputType.LvAngebot);
                break;
            case AbreCommands.PrintAuftragsLvDialog:
            case AbreCommands.PrintAuftragslv:
                ShowPrintLeistungsverzeichnis?.Invoke(PrintOutputType.LvAuftrag);
                break;
            case AbreCommands.PrintSollIstVergleichDialog:
            case AbreCommands.Rechnungsvergleich:
                if (_dc.AbreData.CurrentAz == null)
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.AbreControl_AzNotExisting);
                    break;
                }
                var fpSivd = new FormPrintSollIstVergleich(_dc);
                fpSivd.ShowDialog();
                break;
            case AbreCommands.PrintRechnung:
                if (_dc.AbreData.CurrentAz == null)
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.AbreControl_AzNotExisting);
                    break;
                }

                // The fallback is written into the field, so later print commands reuse it until
                // ResetCurrentRechnung runs.
                _selectedRechnungPrint ??= AbreData.CurrentAz?.Abschlagsrechnung;
                if (_selectedRechnungPrint == null)
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.AbreControl_NoRechnungExistingForCurrentAz);
                    break;
                }

                var formPrint = new FormPrintRechnung(_dc, _selectedRechnungPrint);
                formPrint.UpdateAmBlControl += RechnungControlOnUpdateAmBlControl;
                formPrint.ShowDialog();
                break;
            case AbreCommands.PosEdit:
            case AbreCommands.AbreEdit:
                buttonEdit.PerformClick();
                break;
            case AbreCommands.BkIndex:
            case AbreCommands.BaukostenindexÄnderungBerechnen:
                // ShowDialog keeps processing messages, so the same command can arrive while the
                // manager is open; the flag stops a second instance. The return has the same
                // effect as the break below.
                if (_openingBkIndex)
                {
                    return;
                }
                _openingBkIndex = true;
                try
                {
                    using var formBkManager = new FormBkIndexManager(_dc, AbreData);
                    formBkManager.UmrechnungUpdated += FormUpOnUmrechnungsprozenteChanged;
                    formBkManager.LeistungsteileUpdated += RefreshDataGridPosition;
                    // Owned by the parent form, so the dialog stays above the main window.
                    formBkManager.ShowDialog(FindForm());
                }
                finally
                {
                    _openingBkIndex = false;
                }
                break;
            case AbreCommands.Kostenmengen:
            case AbreCommands.KostenMengenAuswertung:
                // The evaluation needs at least one accounting period and one position.
                if (_dc.AbreData.AzCol.Count == 0 || _dc.AbreData.Positions.Count == 0)
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.AbreControl_NoDataToEvaluate);
                    break;
                }

                var formKostenmengen = new FormKostenmengenAuswertung(_dc);
                formKostenmengen.ShowDialog();

                break;
            case AbreCommands.SollIstVergleich:
                if (_dc.AbreData.CurrentAz == null)
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.AbreControl_AzNotExisting);
                    break;
                }

                var formSivd = new FormSollIstVergleich(_dc);
                formSivd.ShowDialog();

                break;
            case AbreCommands.InitialiseAbrechnung:
                var ae = new AvaError(Properties.Resources.AbreControl_TitleInitAbrechnung);
                // If the user cancels the clear confirmation, neither the data nor the status
                // changes.
                if (!ClearAbre())
                {
                    break;
                }

                ae.ShowReportConfirmationInStatusOrWarning(_dc, _controls.StatusLabel,
                    Properties.Resources.AbreControl_TitleSuccessInitAbrechnung, Properties.Resources.AbreControl_TitleErrorInitAbrechnung);
                break;
            case AbreCommands.LeistungsteilDialog:
            case AbreCommands.Leistungsteile:
                var se = new FormLeistungsteile(_dc, AbreData, AbreData.SelectedLt);
                se.PositionsUpdated += AfterUpdateAbreProject;
                se.ShowDialog();
                break;

            #region Datenaustausch

            case AbreCommands.DatenaustauschRechnungImport:
                RunFormOnReImport();
                break;
            case AbreCommands.DatenaustauschRechnungExport:
                // Without an invoice chosen from the invoice control, the export defaults to the
                // current Abschlagsrechnung.
                _selectedRechnungExport ??= AbreData.CurrentAz?.Abschlagsrechnung;
                RunFormOnReExport();
                break;
            case AbreCommands.DatenaustauschLvImport:
                // Runs the import only when the caller passes a DataExchangeFileFormat; otherwise
                // the command does nothing.
                if (param is DataExchangeFileFormat defaultFormat)
                    RunFormLvImport(defaultFormat);
                break;
            case AbreCommands.DatenaustauschLvExport:
            case AbreCommands.AbreLvExport:
                if (param is DataExchangeFileFormat defaultFormatExport)
                    RunFormLvExport(defaultFormatExport);
                break;

            #endregion

            #region Einstellungen

            case AbreCommands.RechnungsSettings:
            case AbreCommands.AbreRefreshLiefRechData:
                var frs = new FormRechnungSettings(_dc);
                frs.UpdateRechnungsControl += FormRsOnUpdateRechnungsControl;
                frs.ShowDialog();
                break;
            case AbreCommands.ReInitDataGrid:
            case AbreCommands.AbreRebuildGridAndRow:
            case AbreCommands.OnCalculationParameterChanged:
                // Rebuilds the grid from the current program configuration, refreshes prices and
                // Aufmaß, and refreshes the properties form only if it is open.
                dataGridViewPositions.InitDataGridView(_dc, _dc.ConfigPrg);
                preisControl.SetControl();
                amBlControl.SetAmBl(false);
                RefreshDataGridPosition(this, EventArgs.Empty);
                CallFormPos(false, true);
                break;

            case AbreCommands.NachlaesseAufschlaegeDialog:
            case AbreCommands.NachlassAufschlagBearbeiten:
                var discountDialog = new FormNachlass(_dc, AbreData, AbreData.Discounts, null,
                    AbreData.Kenndaten.Currency);
                discountDialog.ShowDialog();
                break;

            #endregion

            #region EventHandler

            case AbreCommands.UpdateLangtext:
            case AbreCommands.AbreShowPosText:
                buttonLangtext.PerformClick();
                break;
            case AbreCommands.SwitchViewOption:
                RefreshDataGridPosition(this, EventArgs.Empty);
                break;

            #endregion

            default:
                throw new ArgumentOutOfRangeException(nameof(selectedItem), selectedItem, null);
        }
    }

    private void FormZaOnListUpdated(object sender, EventArgs e)
    {
        zusatzauftragSelector.UpdateControl();
    }

    private void FormRsOnUpdateRechnungsControl(object sender, EventArgs e)
    {
        rechnungControl.SetControls();
    }

    /// <summary>
    /// Used after conversion percentages change, both from their own dialog and from the price
    /// index manager. It reloads prices, recalculates all invoices with the outcome shown in the
    /// status bar, and then reselects the current Abschlagsrechnung.
    /// </summary>
    private void FormUpOnUmrechnungsprozenteChanged(object? sender, EventArgs e)
    {
        preisControl.InitData(AbreData);
        var ae = new AvaError("Rechnungen aktualisieren");
        LogicAbreProject.RefreshAllRechnungen(_dc, AbreData, ae);
        ae.ShowReportConfirmationInStatusOrError(_dc, _controls.StatusLabel, "Rechnungen aktualisiert!", "Fehler beim Aktualisieren der Rechnungen!");
        rechnungControl.SetControls();
        rechnungControl.SelectRechnung(AbreData.CurrentAz?.Abschlagsrechnung);
    }

    private void FormProjDOnFormMainUpdate(object? sender, EventArgs e)
    {
        zusatzauftragSelector.UpdateControl();
    }

    /// <summary>
    /// Refreshes only what the new tab shows. The LV tab recomputes Ist quantities before
    /// refreshing the grid and also repeats the guaranteed-quantity check, so its report can appear
    /// on each switch to that tab. The menus are updated for every tab change.
    /// </summary>
    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (tabControl.SelectedTab != null!)
        {
            if (tabControl.SelectedTab == tabPageLv)
            {
                SetNewIstMengeValue();
                RefreshDataGridPosition(this, EventArgs.Empty);
                CheckGarantiemengen();
            }

            if (tabControl.SelectedTab == tabPageAufmass)
            {
                amBlControl.PerformFormat();
            }

            if (tabControl.SelectedTab == tabPagePreisindex)
            {
                preisControl.SetControl();
                preisControl.SetPositionFrozen();
            }
            
            if (tabControl.SelectedTab == tabPageRechnung)
            {
                rechnungControl.PerformFormat();
            }
        }

        SetMenuBearbeiten();
    }

    /// <summary>
    /// Quantities are entered against the current accounting period, so a period must exist first.
    /// Closing the dialog with OK runs the full refresh.
    /// </summary>
    private void CallFormAbrechnungsmengen()
    {
        if (AbreData.CurrentAz == null)
        {
            FormUtils.ShowMessageBoxWarning(Properties.Resources.AbreControl_AnAzNeedsToBeCreatedBeforeEnteringAbrechnungsmengen);
            return;
        }

        Form formAbrechnungsmengen = new FormAbrechnungsmengen(_dc, AbreData.CurrentAz,
            AbreData.AmBlCol);
        if (formAbrechnungsmengen.ShowDialog() == DialogResult.OK)
        {
            AfterUpdateAbreProject(formAbrechnungsmengen, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Uses the same key check as the long-text update handler and returns silently for an unknown
    /// index.
    /// </summary>
    private void buttonLangtext_Click(object? sender, EventArgs e)
    {
        if (!AbreData.Positions.Contains(dataGridViewPositions.SelectedIndex))
        {
            return;
        }
        var currentPos = AbreData.Positions[dataGridViewPositions.SelectedIndex];
        CallFormLangtext?.Invoke(this, new EventArgsTyped<Position>(currentPos));
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
        CallFormPos(true);
    }

    /// <summary>
    /// Refreshes the properties form only when it is open and at least one row is selected.
    /// </summary>
    private void UpdateFormPos()
    {
        var opf = _controls.FormPosProperties;
        if (opf is { IsDisposed: false } && dataGridViewPositions.SelectedRowsMulti.Count > 0)
            CallFormPos(false, true);
    }

    private void OnZusatzAuftragSelectorPositionUpdated(object? sender, EventArgs e)
    {
        RefreshDataGridPosition(sender, e);
    }

    /// <summary>
    /// Returns false only when the user cancels. Confirmation is asked only if positions exist and
    /// silent is false. Clearing installs a fresh data object and runs the full refresh, so every
    /// child shows the empty state.
    /// </summary>
    public bool ClearAbre(bool silent = false)
    {
        if (AbreData == null!)
        {
            return true;
        }

        if (AbreData.Positions.Count > 0 && !silent)
        {
            if (DialogResult.Cancel == AvaMessageBox.Show(
                    Properties.Resources.ClearAbre_ConfirmResetAbreAllChangesWillBeLost,
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning))
            {
                return false;
            }
        }

        _dc.AbreData = new AbreProjectData();
        AfterUpdateAbreProject(this, EventArgs.Empty);
        return true;
    }

    /// <summary>
    /// Saving is done by FileHandlerAbre; updateMd5 and the error collector are passed through
    /// unchanged.
    /// </summary>
    public bool SaveAbre(bool updateMd5, AvaError ae)
    {
        return FileHandlerAbre.SaveAbreFile(_dc, updateMd5, ae);
    }

    #endregion

    #region Datenaustausch Form

    /// <summary>
    /// A completed import refreshes this control through AfterUpdateAbreProject. When the import
    /// creates the first accounting period, that period is ended at the project's price-basis date.
    /// </summary>
    public void RunFormLvImport(DataExchangeFileFormat defFormat, string file = "")
    {
        using var dataExchange = new FormLvImportAbre(_dc, defFormat, file, this);
        dataExchange.PrepareGaebImport = PrepareGaebImport;
        dataExchange.UpdateFormMain += AfterUpdateAbreProject;
        dataExchange.CreateFirstAz += FormLvImportOnCreateFirstAz;
        dataExchange.ShowDialog();
    }

    /// <summary>
    /// Exports a converted LvProjectData built from the billing data, then copies the Kenndaten and
    /// local bidder from it back into the billing master data, whatever the dialog result.
    /// </summary>
    public void RunFormLvExport(DataExchangeFileFormat defFormat)
    {
        var lvData = AbreDataLvDataAdapter.AbreDataToLvProjectData(AbreData);
        var zaInfo = AbreDataLvDataAdapter.AbreDataToZusatzauftragInfo(AbreData, lvData.Positions);
        using var formLvExport = new FormLvExport(_dc, lvData, defFormat, zaInfo);
        formLvExport.ShowDialog();
        AbreData.Kenndaten.Update(
            AbreDataLvDataAdapter.LvKenndatenToAbreKenndaten(lvData.Kenndaten, lvData.LocalBieter));
    }

    private void FormLvImportOnCreateFirstAz(object? sender, EventArgs e)
    {
        azSelector.EndAz(AbreData.Kenndaten.PreisbasisDate);
    }

    /// <summary>
    /// An invoice import needs a current accounting period, a selected Leistungsbuch and at least
    /// one position with a unit, so a project with only structure positions is rejected.
    /// </summary>
    public void RunFormOnReImport()
    {
        if (AbreData.CurrentAz == null)
        {
            FormUtils.ShowMessageBoxError(Properties.Resources.AbreControl_ErrorImportOfRechnungFailedBecauseThereIsNoAz);
            return;
        }

        if (AbreData.SelectedLb == null || AbreData.Positions.All(x => !EinheitClass.IsSet(x.Einheit)))
        {
            FormUtils.ShowMessageBoxError(Properties.Resources.AbreControl_InvoiceCantBeImportedWithoutLv);
            return;
        }

        var importRe = new FormReImport(_dc);
        if (importRe.ShowDialog() == DialogResult.OK)
        {
            AfterUpdateAbreProject(importRe, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Uses the invoice chosen from the invoice control, or else the current Abschlagsrechnung.
    /// </summary>
    public void RunFormOnReExport()
    {
        if (AbreData?.CurrentAz == null)
        {
            FormUtils.ShowMessageBoxWarning(Properties.Resources.AbreControl_AzNotExisting);
            return;
        }

        var rechnung = _selectedRechnungExport ?? AbreData?.CurrentAz?.Abschlagsrechnung;
        var formReExport = new FormReExport(_dc, rechnung);
        formReExport.ShowDialog();
    }

    #endregion

    /// <summary>
    /// Empty selection arguments with posEdit false open the selection form for inserting new
    /// positions rather than editing one.
    /// </summary>
    private void buttonInsert_Click(object sender, EventArgs e)
    {
        CallFormPosSelection(new PositionstextAuswahlEventArgs("", ""), false);
    }

    /// <summary>
    /// Copies each selected row's position into the currently selected Hauptgruppe, Obergruppe and
    /// Leistungsbuch. Any price entry is copied along and reattached to the copy. The copies go to
    /// the new-position dialog, and the grid refreshes only on OK.
    /// </summary>
    private void buttonCopy_Click(object sender, EventArgs e)
    {
        var selectedPositions = new PositionCollection();
        foreach (DataGridViewRow row in dataGridViewPositions.SelectedRowsMulti)
        {
            // Rows are matched to positions through the PosIndex cell, and rows whose index is not
            // in Positions are skipped.
            var index = row.Cells["PosIndex"].Value.ToString();
            if (AbreData.Positions.Contains(index!))
            {
                var source = AbreData.Positions[index!];
                var pos = source.Copy();
                pos.Obergruppe = AbreData.SelectedOg;
                pos.Hauptgruppe = AbreData.SelectedHg;
                // Prefers the Obergruppe's Leistungsbuch and falls back to the selected one when
                // no Obergruppe is selected.
                pos.Leistungsbuch = AbreData.SelectedOg?.Leistungsbuch ?? AbreData.SelectedLb;
                selectedPositions.Add(pos);
                if (AbreData.AbrePreise.Contains(source.Index))
                {
                    var preis = AbreData.AbrePreise[source.Index].Copy();
                    preis.Parent = pos;
                    AbreData.AbrePreise.Add(preis);
                }
            }
        }
        // The copy path passes true here, while OnAddNewPositions passes false.
        var newPos = new FormAbrePositionNew(_dc, AbreData, selectedPositions, true);
        newPos.UpdateAmBl += RechnungControlOnUpdateAmBlControl;
        newPos.HgOgChanged += FormAbrePosOnHgOgChanged;
        if (newPos.ShowDialog() == DialogResult.OK)
        {
            RefreshDataGridPosition(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Runs the Hauptgruppe cascade, then the Obergruppe handler with AbreData.SelectedOg as it
    /// stands after that cascade.
    /// </summary>
    private void FormAbrePosOnHgOgChanged(object sender, EventArgs e)
    {
        HgSelectorOnHgUpdated(sender, new EventArgsTyped<Hauptgruppe?>(AbreData.SelectedHg));
        OgSelectorOnOgUpdated(sender, new EventArgsTyped<Obergruppe?>(AbreData.SelectedOg));
    }

    /// <summary>
    /// Lazily creates the non-modal selection form and stores it in _controls.
    /// UpdatePositionstextFormMain has two handlers, which run in subscription order: the text
    /// refresh, then the grid refresh. Passing null only shows the form.
    /// </summary>
    private void CallFormPosSelection(PositionstextAuswahlEventArgs? e, bool posEdit = true)
    {
        if (_controls.FormPosSelection == null! || _controls.FormPosSelection.IsDisposed)
        {
            _controls.FormPosSelection = new FormPositionSelection(_dc,
                AbreData,
                AbreData.SelectedLb, this,
                FormPositionSelection.PosSelectionMode.Abrechnung);
            _controls.FormPosSelection.SelectedLbUpdate += LbUpdated;
            _controls.FormPosSelection.UpdatePositionstextFormMain += RefreshPositionstext;
            _controls.FormPosSelection.FormMainUpdate += OnAddNewPositions;
            _controls.FormPosSelection.UpdatePositionstextFormMain += RefreshDataGridPosition;
            _controls.FormPosSelection.Show();
        }

        _controls.FormPosSelection.BringToFront();
        if (e != null)
            _controls.FormPosSelection.CallPosNewEditFromOutside(e, posEdit);
    }

    /// <summary>
    /// Closes the selection form when it was opened from editing a position, then refreshes the
    /// properties form only if it is open.
    /// </summary>
    private void RefreshPositionstext(object? sender, PositionstextEventArgs e)
    {
        if (_controls.FormPosSelection!.OpenThroughPosEdit)
            _controls.FormPosSelection?.Close();

        CallFormPos(true, true);
    }

    /// <summary>
    /// A null or empty result opens nothing.
    /// </summary>
    private void OnAddNewPositions(object? sender, EventArgsTyped<PositionCollection>? e)
    {
        if (e == null || e.Value.Count == 0)
        {
            return;
        }

        var newPos = new FormAbrePositionNew(_dc, AbreData, e.Value, false);
        newPos.UpdateAmBl += RechnungControlOnUpdateAmBlControl;
        newPos.HgOgChanged += FormAbrePosOnHgOgChanged;
        if (newPos.ShowDialog() == DialogResult.OK)
        {
            RefreshDataGridPosition(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Always reports the form as disposed.
    /// </summary>
    public bool IsFormPosOptionsDisposed()
    {
        return true;
    }

    public bool MengeIsFocused { get; set; }

    public void FocusFormPosOptions()
    {
    }

    #region Abrechnungsposition löschen

    /// <summary>
    /// Collects the multi-selected billing positions plus the current row, keeps those still in
    /// AbreData and removes duplicates by Index. Every position is validated into one AvaError, and
    /// any finding aborts the whole deletion. After confirmation, the positions are deleted and the
    /// selection form and grid are refreshed. Example: with A and B selected and B as the current
    /// row, the concat gives A, B, B, which becomes A, B, and the message asks about 2 positions.
    /// </summary>
    private void buttonDeleteAbrePos_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Properties.Resources.AbreControl_TitlePositionDelete);

        var abrePositions = dataGridViewPositions
            .GetAbrePositionsMulti()
            .OfType<AbrePosition>();

        List<AbrePosition> distinctPositions;

        if (AbreData.Positions.Contains(dataGridViewPositions.SelectedIndex)
            && AbreData.Positions[dataGridViewPositions.SelectedIndex] is AbrePosition selectedPos)
        {
            distinctPositions = abrePositions
                .Concat([selectedPos])
                .Where(pos => AbreData.Positions.Contains(pos.Index))
                .DistinctBy(pos => pos.Index)
                .ToList();
        }
        else
        {
            distinctPositions = abrePositions
                .Where(pos => AbreData.Positions.Contains(pos.Index))
                .DistinctBy(pos => pos.Index)
                .ToList();
        }

        // Returns without a message when nothing deletable is selected.
        if (distinctPositions.Count == 0)
            return;

        foreach (var item in distinctPositions)
        {
            ValidateDeleteAbrePos(item, ae);
        }

        if (!ae.IsSuccessful(false))
        {
            ae.ShowReportWhenError(_dc, Properties.Resources.AbreControl_TitleErrorPositionDelete);
            return;
        }

        // One position uses its own message; otherwise the count is formatted into the plural
        // message.
        var message = distinctPositions.Count == 1
            ? Properties.Resources.AbreControl_ConfirmDeleteSelectedPosition
            : string.Format(Properties.Resources.AbreControl_ConfirmDeleteXSelectedPositions, distinctPositions.Count);

        if (DialogResult.Yes !=
            AvaMessageBox.Show(
                message,
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning))
        {
            return;
        }

        // The grid state is captured before deletion, so the user's view can be restored after the
        // grid is rebuilt.
        var userState = dataGridViewPositions.StoreUserState();

        foreach (var item in distinctPositions)
        {
            LogicAbreProject.DeleteAbrePos(AbreData, item);
        }

        if (_controls.FormPosSelection?.IsDisposed == false)
        {
            _controls.FormPosSelection.RefreshBrowserDataGrid();
        }

        RefreshDataGridPosition(this, EventArgs.Empty);
        dataGridViewPositions.RestoreUserState(userState);
        UpdateFormPos();
    }

    /// <summary>
    /// Reports a warning for positions that have recorded Ist quantities. It also reports positions
    /// that may not be deleted because deletion is off and the position was not inserted by the
    /// user. When deletion is allowed, unit-less positions that remain after
    /// RemoveNoPositionGroupsFromPosCollection are rejected as needed for the structure. The return
    /// value reflects the whole AvaError, including findings for earlier positions.
    /// </summary>
    private bool ValidateDeleteAbrePos(AbrePosition pos, AvaError ae)
    {
        if (pos.IstMenge is not null && pos.IstMenge.Entries.Count > 0)
        {
            ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Warning, Properties.Resources.AbreControl_PositionHasIstMengeAndCantBeRemoved);
        }

        if (!_dc.ConfigPrg.EnableDeleteAbrePositions && !pos.IsCustomInsert)
        {
            ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Warning, Properties.Resources.AbreControl_ToRemoveThosePositionsYouHaveToEnableItInTheSettings);
        }
        else if(!EinheitClass.IsSet(pos.Einheit) && AbreData.Positions.RemoveNoPositionGroupsFromPosCollection().Contains(pos.Index))
        {
            ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Warning, Properties.Resources.AbreControl_StructuralNecessaryPositionCantBeRemoved);
        }
        
        return ae.IsSuccessful(false);
    }

    #endregion

    /// <summary>
    ///     Alle geöffneten SubForms schließen
    /// </summary>
    public void CloseSubForms()
    {
        // Closing is done by the container, which holds the sub-form references.
        _controls.CloseSubForms();
    }

    public bool IsDirty => AbreData.IsDirty;

    /// <summary>
    /// A flat button style means expanded. The click flips that state, applies it and reports the
    /// new state. Example: Flat gives true, which is negated to false, the style becomes Standard
    /// and the event carries false.
    /// </summary>
    private void buttonExpand_Click(object sender, EventArgs e)
    {
        var isExpanded = buttonExpand.FlatStyle == FlatStyle.Flat;
        isExpanded = !isExpanded;
        SetTabExpand(isExpanded);
        ExpandTabControl?.Invoke(this, new EventArgsTyped<bool>(isExpanded));
    }


    /// <summary>
    /// Lets the host sync the button to a state without raising ExpandTabControl.
    /// </summary>
    public void SetTabExpand(bool set)
    {
        buttonExpand.FlatStyle = set ? FlatStyle.Flat : FlatStyle.Standard;
    }

    /// <summary>
    /// Unlike ClearAbre, this only swaps the data object and refreshes no child control.
    /// </summary>
    public void ResetAbre()
    {
        _dc.AbreData = new AbreProjectData();
    }

    /// <summary>
    /// The search form is created once and reused until it is disposed. Its data is loaded only
    /// when it is created; an existing form is shown and brought to the front as it is.
    /// </summary>
    private void buttonSearch_Click(object sender, EventArgs e)
    {
        if (_abreSearch == null || _abreSearch.IsDisposed)
        {
            _abreSearch = new FormPosSearch(_dc, AbreData.Hauptgruppen, AbreData.Obergruppen, this);
            _abreSearch.InitData(AbreData);
            dataGridViewPositions.InitSearchControl(_abreSearch);
        }

        _abreSearch.Show();
        _abreSearch.BringToFront();
    }

    #region ISearchControlPosition

    public Hauptgruppe? SelectedHg => AbreData.SelectedHg;

    public Obergruppe? SelectedOg => AbreData.SelectedOg;

    public LanbeVio.DataTypes.Lb.Leistungsbuch? SelectedLeistungsbuch => AbreData.SelectedLb;

    /// <summary>
    /// The reset flag is not read; every call rebuilds the grid from AbreData.
    /// </summary>
    public void UpdateControlFromSearch(bool reset)
    {
        dataGridViewPositions.SetDataGridView(AbreData, _dc.Config.ShowEstimatedSollMenge);
    }
    #endregion

    /// <summary>
    /// Cached search window, recreated in buttonSearch_Click once disposed.
    /// </summary>
    private FormPosSearch? _abreSearch;
    /// <summary>
    /// Set while the price index manager dialog is open; PerformAbreAction uses it to refuse a
    /// second instance.
    /// </summary>
    private bool _openingBkIndex;

    /// <summary>
    /// Releases the shared background before the designer components, so the panels drop their
    /// reference to it first.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeBackgroundImages();
            components?.Dispose();
        }

        base.Dispose(disposing);
    }
}
