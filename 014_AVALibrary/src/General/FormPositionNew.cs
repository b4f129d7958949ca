/*
 * Creates, copies or edits one position text of a Leistungsbuch or of the project's additional
 * positions, and saves it through a PosSaver. Loading runs in ordered steps: the editor control is
 * built, the position is prepared (number, Herkunft, list for back and next), the combo boxes are
 * filled, and the controls are set from `_ptNew`. After that, each control's event handler writes
 * its value back into `_ptNew` and revalidates, putting errors on the control. Saving reads the
 * whole form again, builds saver options from the check boxes, shows warnings on the UI thread and
 * runs the save on a background task. A shared-access check turns the OK button and the text
 * editing on or off when a save would write Leistungsbuch files.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Forms;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.Reporting;
using AVALibrary.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace AVALibrary.General;

public partial class FormPositionNew : AvaForm
{
    #region Fields

    /// <summary>
    /// Public flag that turns true whenever the saver reports an inserted position; it is never
    /// reset to false in this class.
    /// </summary>
    public bool FocusFormPos;
    /// <summary>
    /// Created once in BindSharedAccess; null until loading has finished, so every refresh call on
    /// it is null-conditional.
    /// </summary>
    private ResourceEditBinding _access;
    /// <summary>
    /// Answer of the last shared-access check; only meaningful while RequiresSharedSave is true.
    /// </summary>
    private bool _canSaveShared;
    /// <summary>
    /// True while CommitChanges runs; it blocks a second commit and stops the form from closing in
    /// the middle of a save.
    /// </summary>
    private bool _saving;
    /// <summary>
    /// Number of leading text-index characters that UpdateFormFromPosNumber skips before the Lg
    /// part when it splits the number for the two text boxes.
    /// </summary>
    private const int LengthLb = 2;
    /// <summary>
    /// Index of the content alternative that is read and written; 0 is the one passed to
    /// GetContentObject for the base text, and copied sub positions are always saved with 0.
    /// </summary>
    private readonly int _altPos;
    /// <summary>
    /// Can change after construction: NewPosFromOutside and EditPos that is not from a correction
    /// become NewPos, EditProPos becomes NewPos when the number is not among the additional
    /// positions, and back/next sets EditPos or EditProPos.
    /// </summary>
    private FormMode _formMode;
    private readonly Leistungsbuch _lb;
    /// <summary>
    /// Working copy that all controls write into; it is replaced by fresh copies during
    /// initialization and navigation, so keep no references to it across those calls.
    /// </summary>
    private Positionstext _ptNew;
    /// <summary>
    /// The stored entry being edited; it stays null for new and copied positions, and IsDirty and
    /// SetFormControls read it in the edit modes.
    /// </summary>
    private Positionstext _ptOriginal;
    /// <summary>
    /// Baseline for IsDirty and for the number that comboBoxPosTyp_SelectedIndexChanged restores
    /// before picking a new one; in CopyPos it is also the root whose sub positions are copied.
    /// </summary>
    private Positionstext _ptInitialNumber;
    private readonly Position _posProject;
    private Validator _validator;
    /// <summary>
    /// Type that is currently chosen; it is compared with the newly chosen type to decide whether
    /// the unit must be stashed or restored.
    /// </summary>
    private PosTyp _currentTyp;
    private FormLangtextView _formLangtext;
    /// <summary>
    /// Texts of the current Leistungsgruppe; reloaded when the Lg box changes, and used for the
    /// number search, validation and the saver options.
    /// </summary>
    private PositionstextCollection _lgTexte;
    /// <summary>
    /// Positions that back and next step through; built once in InitializePosition.
    /// </summary>
    private PositionstextCollection _editPositions;
    /// <summary>
    /// Index of `_ptNew` in `_editPositions`, or -1 when the position is not in that list.
    /// </summary>
    private int _currentListId;
    /// <summary>
    /// Sub positions to copy in CopyPos; filled only in CommitChangesCore.
    /// </summary>
    private PositionstextCollection _copyList;
    /// <summary>
    /// Taken from the editor on each ReadPosFromForm and passed on to the saver options.
    /// </summary>
    private Dictionary<int, int> _lueckenMap;
    private LengthyOperation _lengthyOpSavePos;
    /// <summary>
    /// While true, comboBoxPosTyp_SelectedIndexChanged returns at once, so code can set
    /// SelectedIndex without starting a renumbering.
    /// </summary>
    private bool _suspendPosTypChange;
    private PosSaver _posSaver;
    private PosSaver.PosSaverOptions _pso;
    /// <summary>
    /// Unit that was cleared when the user switched to a type at or below Grundposition; it is
    /// restored when the user switches back above it.
    /// </summary>
    private string _lastSelectedEinheit;
    /// <summary>
    /// Insert events collected during the save; they are passed to InsertPosition after a
    /// successful commit, or when the form closes, and then cleared.
    /// </summary>
    private readonly List<PositionstextAuswahlEventArgs> _pendingInsertedPositions;
    private readonly ILvManagement _lvm;
    /// <summary>
    /// Set by each LogicPos.ValidatePosition call.
    /// </summary>
    private LogicPos.SpecialValidationCase _specialValidationCase;
    /// <summary>
    /// Passed on to the saver options; the image rewriting in GetDisplayLangtext also reads it.
    /// </summary>
    private readonly ContentOrigin _sourceOrigin;
    private readonly string _sourceImageFolderPath;
    /// <summary>
    /// When false, InitializePosition turns EditPos into NewPos.
    /// </summary>
    private readonly bool _fromCorrection;
    /// <summary>
    /// Template handed to UpdatePtNew while loading; it is applied once, after InitializePosition
    /// has built the final `_ptNew`.
    /// </summary>
    private Positionstext _pendingTemplate;
    /// <summary>
    /// Set by the OK button after a commit that did not cancel, so FormClosing does not commit a
    /// second time.
    /// </summary>
    private bool _savedForClose;

    #endregion

    #region Class - Methods

    /// <summary>
    /// Short constructor: `_lvm` stays null, so LoadContentAsync only builds the editor control and
    /// then returns without preparing a position.
    /// </summary>
    public FormPositionNew(DataControl dc) : base(dc)
    {
        InitializeComponent();
        RegisterNavigationButtonImages();
        EnableLoading(LoadingText("LoadingTitle"));
        _sourceOrigin = ContentOrigin.None;
        _sourceImageFolderPath = null;
    }

    /// <summary>
    /// Registers the DPI-aware images used by the position navigation buttons
    /// </summary>
    private void RegisterNavigationButtonImages()
    {
        DpiLayout.RegisterDpiAwareButtonImage(buttonPosPrevious, Resources.Prev_16x16, Resources.Prev_32x32, new Size(16, 16));
        DpiLayout.RegisterDpiAwareButtonImage(buttonPosNext, Resources.Next_16x16, Resources.Next_32x32, new Size(16, 16));
    }

    /// <summary>
    /// Main constructor; it only stores its arguments, and all work that depends on the position
    /// runs later in LoadContentAsync.
    /// </summary>
    public FormPositionNew(DataControl dc, ILvManagement lvm, Positionstext ptNew, FormMode fMode, bool fromCorrection,
                           ref FormLangtextView formLangtext, int altPos = 0, Position posFromProject = null,
                           ContentOrigin sourceOrigin = ContentOrigin.None, string sourceImageFolderPath = null)
    : base(dc, "WsFormNeuePosition", FormModeToHelpIndex(fMode))
    {
        InitializeComponent();
        RegisterNavigationButtonImages();
        EnableLoading(LoadingText("LoadingTitle"));
        //Initialization
        FocusFormPos = false;
        _lvm = lvm;
        _ptNew = ptNew;
        // This writes to the caller's object, because `_ptNew` is still the passed reference;
        // InitializePosition replaces it with a copy afterwards.
        _ptNew.RecentSelectedContentId = altPos;
        _ptOriginal = null;
        _posProject = posFromProject;
        _currentTyp = _ptNew.Typ;
        _lb = _ptNew.Leistungsbuch;
        _formMode = fMode;
        _formLangtext = formLangtext;
        _sourceOrigin = sourceOrigin;
        _sourceImageFolderPath = sourceImageFolderPath;
        _suspendPosTypChange = false;
        _altPos = altPos;
        _fromCorrection = fromCorrection;
        _pendingInsertedPositions = new();
    }

    /// <summary>
    /// Initialization of local position object
    /// </summary>
    /// <param name="ae">collects the error messages</param>
    private void InitializePosition(AvaError ae)
    {
        // The position is copied before its index is migrated to the Leistungsbuch structure, so
        // the object passed to the constructor is not changed by the migration.
        Positionstext ptNew = new(_ptNew);
        if (LbStructureMigration.TryCreateIndex(ptNew, _lb.Structure, out TextIndexClass migratedIndex, out _))
        {
            LbStructureMigration.ApplyIndex(ptNew, migratedIndex);
        }

        _ptNew = ptNew;
        // The Leistungsgruppe texts are loaded before the edit list, because
        // GetListOfEditPositions builds that list from them.
        _lgTexte = Dc.Ptm.GetLeistungsgruppe(_lb, _ptNew.Leistungsgruppe, true, ae);
        _editPositions = GetListOfEditPositions(_posProject != null);
        // Gives -1 when `_ptNew` is not in the list; SetPosBackNextButton then disables back, and
        // next starts at index 0.
        _currentListId = GetCurrentEditId();
        _validator = Validator.InitializeValidator(Dc, _lb.GetValType(), ae);
        _lastSelectedEinheit = null;
        _copyList = null;
        // New and copied positions start from a bare text index built from the position, plus its
        // unit at alternative 0, and this object also becomes the baseline for IsDirty.
        if (_formMode is FormMode.NewPos or FormMode.NewPosFromOutside or FormMode.CopyPos)
        {
            _ptInitialNumber = new Positionstext(new TextIndexClass(ptNew));
            _ptInitialNumber.SetEinheit(ptNew.GetEinheit(0), 0);
            // The unit is kept only when copying or when the configuration suggests units for new
            // positions; otherwise it is set to an empty unit.
            if (_formMode != FormMode.CopyPos && !Dc.ConfigPrg.NewPosSuggestsEinheit)
                _ptInitialNumber.SetEinheit(new EinheitClass(""), 0);
            // Only a plain NewPos moves the type up one step; NewPosFromOutside is renamed to
            // NewPos on the next line, after this check, so it keeps its type.
            if (_formMode == FormMode.NewPos) _ptInitialNumber.IncreasePosTyp();
            if (_formMode == FormMode.NewPosFromOutside) _formMode = FormMode.NewPos;
            _ptNew = new Positionstext(_ptInitialNumber);
            _currentTyp = _ptNew.Typ;
        }
        else if (_formMode == FormMode.EditPos && !_fromCorrection)
        {
            // Outside a correction, editing is turned into creating a new position: the content is
            // copied, the bare text index becomes the baseline, and from here on the form runs as
            // NewPos.
            _ptNew = new Positionstext(ptNew);
            _ptInitialNumber = new Positionstext(new TextIndexClass(ptNew));
            _currentTyp = _ptNew.Typ;
            _formMode = FormMode.NewPos;
        }
        // Runs after the mode rewrites above, so only a position still in EditPos or EditProPos
        // looks up its stored original.
        InitEditPos();
        if (_formMode is FormMode.NewPos or FormMode.CopyPos)
        {
            _ptNew.Herkunft = PosHerkunft.Zusatz;
            // A new or copied position whose number already exists in the Leistungsgruppe or among
            // the additional positions gets another number: first a search with a null direction,
            // then one with false; if both fail, an error is shown and the number is read back
            // from the form.
            if (_lgTexte.Contains(_ptNew.TextIndex) || _lvm.Zusatzpositionen.Contains(_ptNew.TextIndex))
            {
                if (!LogicPos.SetNextFreeNumber(Dc, _lvm, _lgTexte, _ptNew, _currentTyp, null))
                    if (!LogicPos.SetNextFreeNumber(Dc, _lvm, _lgTexte, _ptNew, _currentTyp, false))
                    {
                        FormUtils.ShowMessageBoxError(Resources.FormPositionNew_NoPosnumberAvailable);
                        UpdatePosNumberFromForm(true, ae);
                    }
            }
        }
    }

    /// <summary>
    /// Get list of positions for next and back function
    /// local lb: standard, later inserted positions and project specific positions
    /// official lb: standard if enabled (EnableEditStandardPos) and later inserted positions
    /// </summary>
    private PositionstextCollection GetListOfEditPositions(bool fromProject)
    {
        // The list for back and next holds standard positions (only when the configuration allows
        // editing them for this kind of Leistungsbuch), additional positions of the
        // Leistungsgruppe, and the project's additional positions of the same Leistungsgruppe.
        var editPositions = new PositionstextCollection();
        var standardPosAvailable = Dc.ConfigPrg.EnableEditStandardPos &&
                                   (Dc.ConfigPrg.EnableEditStandardLb || !_lb.IsOfficialLb());
        foreach (var pt in _lgTexte)
        {
            // Because && binds tighter than ||, an additional position is always taken, and a
            // standard position only when standardPosAvailable is true.
            if (pt.IsStandardPos && standardPosAvailable || pt.IsZusatzposition)
                editPositions.Add(pt);
        }

        foreach (var pt in _lvm.Zusatzpositionen)
        {
            if (pt.Leistungsgruppe == _ptNew.Leistungsgruppe)
            {
                // When opened from a project position, a project entry replaces an entry with the
                // same text index through the indexer; otherwise it is added with Add.
                if (fromProject) editPositions[pt.TextIndex] = pt;
                else editPositions.Add(pt);
            }
        }

        return editPositions;
    }

    /// <summary>
    /// checks what kind of mode has been initiated, and updates form controls/labels accordingly
    /// </summary>
    private void InitEditPos()
    {
        //update original object with added position sources...
        switch (_formMode)
        {
            // For a local or free-form Leistungsbuch, the project's additional position becomes
            // both the original and the baseline.
            case FormMode.EditPos:
                if ((_lb.IsLocalLb() || _lb.IsFreiFormuliert()) && _lvm.Zusatzpositionen.Contains(_ptNew.TextIndex))
                {
                    _ptInitialNumber = _ptOriginal = _lvm.Zusatzpositionen[_ptNew.TextIndex];
                }
                else if (_lvm.Zusatzpositionen.Contains(_ptNew.TextIndex))
                {
                    _ptInitialNumber = _ptOriginal = _lgTexte[_ptNew.TextIndex];
                    if (_lvm.Positions.CountTextIndexInPositions(_ptOriginal.TextIndex) == 0)
                        radioButtonProjektZusatz.Enabled = false;
                }
                else if (_lgTexte.Contains(_ptNew.Index))
                {
                    _ptOriginal = _lgTexte[_ptNew.TextIndex];
                }

                break;
            // In EditProPos the number must exist among the project's additional positions; if it
            // does not, the form switches to NewPos.
            case FormMode.EditProPos:
                if (_lvm.Zusatzpositionen.Contains(_ptNew.TextIndex))
                {
                    _ptInitialNumber = _ptOriginal = _lvm.Zusatzpositionen[_ptNew.TextIndex];
                    // For a Leistungsbuch that is not local, the Herkunft is set to Projektzusatz.
                    if (!_ptNew.Leistungsbuch.IsLocalLb()) _ptNew.Herkunft = PosHerkunft.Projektzusatz;
                }
                else
                    _formMode = FormMode.NewPos;

                break;
        }
    }


    private bool IsDirty
    {
        get
        {
            // In the edit modes, a changed text index, type or Herkunft counts as a change even
            // when the text content is the same.
            if (_formMode is FormMode.EditPos or FormMode.EditProPos)
            {
                if (!new TextIndexClass(_ptOriginal).IsEqual(new TextIndexClass(_ptNew)) || _ptOriginal.Typ != _currentTyp ||
                    _ptOriginal.Herkunft != _ptNew.Herkunft)
                {
                    return true;
                }
            }

            // Otherwise only the content at `_altPos` is compared with the baseline; with no
            // baseline the form always counts as changed, so closing without OK always asks
            // whether to save.
            return _ptInitialNumber == null || !_ptInitialNumber.GetContentObject(_altPos)
                    .IsEqual(_ptNew.GetContentObject(_altPos), new IRefItem(_ptNew), false);
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Raised after each successful commit with the saved `_ptNew`.
    /// </summary>
    public event EventHandler<EventArgsTyped<Positionstext>> UpdatePositionstextMainWindow;

    /// <summary>
    /// Gets the collected insert events, after a successful commit or when the form closes.
    /// </summary>
    public event EventHandler<List<PositionstextAuswahlEventArgs>> InsertPosition;

    #endregion

    #region EventHandlers

    /// <summary>
    /// Returns localized loading strings by key
    /// Gibt lokalisierte Ladeanzeigen anhand des Schlüssels zurück
    /// </summary>
    private static string LoadingText(string key) => new ComponentResourceManager(typeof(FormPositionNew)).GetString(key);

    /// <summary>
    /// Creates the content sub-controls inside the loading overlay steps
    /// Erzeugt die Inhaltssteuerelemente innerhalb der Ladeschritte
    /// </summary>
    protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
    {
        // The editor is built in its own loading step and placed in row 2, column 0, spanning 6
        // columns; SetForm and ReadPosFromForm call it, so this must run before them.
        await loading.RunUiStepAsync(LoadingText("LoadingEditor"), () =>
        {
            avaLangtextEingabe = new RichTextEdit.AvaLangtextEingabe
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(5, 3, 5, 3),
                Name = "avaLangtextEingabe",
                ReadOnly = false,
                TabIndex = 6
            };
            tableLayoutPanel.SetColumnSpan(avaLangtextEingabe, 6);
            tableLayoutPanel.Controls.Add(avaLangtextEingabe, 0, 2);
        });
    }

    protected override async Task LoadContentAsync(AvaLoadingContext loading)
    {
        // Create sub-controls first
        // Erstellt zuerst die Untersteuerelemente
        await CreateContentControlsAsync(loading);
        // A form made with the short constructor has no project management and stops here.
        if (_lvm == null)
        {
            return;
        }

        var ae = new AvaError(Resources.FormPositionNew_TitleInitPosition);
        // The steps depend on this order: InitializePosition must build `_ptNew` before the
        // template, the combo boxes and SetForm use it.
        await loading.RunUiStepAsync(LoadingText("LoadingPosition"), () => InitializePosition(ae));
        await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
        {
            // The pending template is applied only here, because InitializePosition replaces
            // `_ptNew`, which would drop any change made to it earlier.
            if (_pendingTemplate != null)
            {
                _ptNew.UpdatePositionstextAttributes(_pendingTemplate);
                _pendingTemplate = null;
            }

            ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorInitPosition, true);
            textBoxKurztext.SpellChecker = Dc.SpellChecker;
            InitComboBoxes();
            // The maximum lengths come from the structure: the Lg box gets the Lg length, and the
            // number box gets the total Folgeposition length minus the Lg length.
            textBoxLg.MaxLength = _ptNew.Leistungsbuch.Structure.GetStructureLength(PosTyp.Lg);
            textBoxPosNumber.MaxLength = _ptNew.Leistungsbuch.Structure.GetStructureTotalLength(PosTyp.Folgeposition) - textBoxLg.MaxLength;
        });
        await loading.RunUiStepAsync(LoadingText("LoadingTexts"), () =>
        {
            SetForm();
            SetPosBackNextButton();
        });
        // Bound after SetForm, because RequiresSharedSave reads check boxes and `_ptNew`, which
        // SetForm and InitializePosition set.
        BindSharedAccess();
        // Focus is set later through the message queue, when loading has ended; the guard skips it
        // if the form is already closed or still loading.
        BeginInvoke(new Action(() =>
        {
            if (IsDisposed || Disposing || IsLoading) return;
            if (_formMode == FormMode.NewPos) textBoxKurztext.Select();
            else avaLangtextEingabe.Select();
        }));
    }

    /// <summary>
    /// Init for available position types in Leistungsbuch and units
    /// </summary>
    private void InitComboBoxes()
    {
        // Only the types whose structure length is greater than 0 are offered, so the list differs
        // from one Leistungsbuch to another.
        comboBoxPostyp.Items.Clear();
        if (_lb.Structure.GetStructureLength(PosTyp.Lg) > 0) comboBoxPostyp.Items.Add(PosTyp.Lg.FullDisplay);
        if (_lb.Structure.GetStructureLength(PosTyp.Ulg) > 0)
            comboBoxPostyp.Items.Add(PosTyp.Ulg.FullDisplay);
        if (_lb.Structure.GetStructureLength(PosTyp.UUlg) > 0)
            comboBoxPostyp.Items.Add(PosTyp.UUlg.FullDisplay);
        if (_lb.Structure.GetStructureLength(PosTyp.UuUlg) > 0)
            comboBoxPostyp.Items.Add(PosTyp.UuUlg.FullDisplay);
        if (_lb.Structure.GetStructureLength(PosTyp.UuuUlg) > 0)
            comboBoxPostyp.Items.Add(PosTyp.UuuUlg.FullDisplay);
        // Grundposition and UngeteiltePosition are added together, and only when the structure has
        // a Grundposition level.
        if (_lb.Structure.GetStructureLength(PosTyp.Grundposition) > 0)
        {
            comboBoxPostyp.Items.Add(PosTyp.Grundposition.FullDisplay);
            comboBoxPostyp.Items.Add(PosTyp.UngeteiltePosition.FullDisplay);
        }

        if (_lb.Structure.GetStructureLength(PosTyp.Folgeposition) > 0)
        {
            comboBoxPostyp.Items.Add(PosTyp.Folgeposition.FullDisplay);
        }

        comboBoxEinheit.Items.Clear();
        // The empty first entry lets the user pick no unit at all.
        comboBoxEinheit.Items.Add("");
        foreach (string str in EinheitClass.GetStringListOfEinheit(Dc.ConfigPrg.EhAntiSuperscript, null))
        {
            comboBoxEinheit.Items.Add(str);
        }
    }

    private void SetForm()
    {
        // Errors from loading the text content are collected and reported together at the end of
        // this method.
        var ae = new AvaError(Resources.FormPositionNew_TitleLoadPosition);
        avaLangtextEingabe.InitControl(Dc, _ptNew, false);
        //default Herkunft
        radioButtonLBZusatz.Enabled = true;
        radioButtonProjektZusatz.Enabled = true;
        //check if position exists in LB and is standard or new position
        if (Dc.ConfigPrg.NewPosDefaultProjektpos &&
            (_formMode == FormMode.NewPos || _formMode == FormMode.CopyPos))
        {
            radioButtonProjektZusatz.Checked = true;
        }
        else if (Dc.ConfigPrg.EnableEditStandardPos && (_formMode == FormMode.NewPos || _formMode == FormMode.CopyPos))
        {
            radioButtonStandardPos.Checked = true;
        }

        // The check box for changing all content ids is shown again below only for EditProPos.
        checkBoxChangeInLb.Visible = true;
        checkBoxChangeAllContentIds.Visible = false;
        //init textbox
        switch (_formMode)
        {
            case FormMode.NewPos:
            case FormMode.CopyPos:
                Text = Resources.FormPositionNew_FormTitle_NewPosition;
                textBoxPosNumber.Enabled = true;
                break;
            case FormMode.EditPos:
                Text = string.Format(Resources.FormPositionNew_FormTitle_EditPosition,
                    _ptNew.PrintPosNumber(false, "Z", false) + (_altPos != 0 ? $"({_altPos})" : ""));
                break;
            case FormMode.EditProPos:
                Text = string.Format(new ComponentResourceManager(typeof(FormPositionNew)).GetString("TitleEditLvAdditionalPosition"),
                    _ptOriginal.PrintPosNumber(false, "Z", false) + (_altPos != 0 ? $"({_altPos})" : ""));
                break;
        }

        // Splits the number into the two text boxes and sets the check boxes for inclusion in the
        // Leistungsbuch or project through SetFormControls.
        UpdateFormFromPosNumber();
        if (_formMode == FormMode.NewPos) textBoxKurztext.Select();
        else avaLangtextEingabe.Select();
        textBoxLg.MaxLength = _lb.Structure.GetStructureLength(PosTyp.Lg);
        textBoxPosNumber.MaxLength = _lb.Structure.GetStructureTotalLength(PosTyp.Folgeposition) -
                                     _lb.Structure.GetStructureLength(PosTyp.Lg);
        // The type combo is set by code, so its handler is switched off meanwhile; FindString
        // returns -1 when the type is not in the list, and that clears the selection.
        _suspendPosTypChange = true;
        comboBoxPostyp.SelectedIndex = comboBoxPostyp.FindString(_ptNew.Typ.FullDisplay);
        _suspendPosTypChange = false;
        checkBoxRegieposition.Checked = _ptNew.GetRegieposition(_altPos);
        //from project
        if (_formMode == FormMode.EditProPos)
        {
            radioButtonLBZusatz.Enabled = false;
            radioButtonProjektZusatz.Checked = true;
            //project positions using this text index and their content ids
            var existing = Dc.Project.Positions.Where(x => x.TextIndex == _ptNew.TextIndex)
                .ToDictionary(x => x.PosIndex, y => y.ContentId);
            //checkbox visible only more than one position name exists
            checkBoxChangeAllContentIds.Visible = existing.Count > 1 && _posProject != null;
            // The box starts checked only when each content alternative that some project position
            // uses has the same text as alternative 0.
            if (checkBoxChangeAllContentIds.Visible)
            {
                var allContentIdUsers = true;
                var standardText = _lvm.Zusatzpositionen[_ptNew.TextIndex].GetContentObject(0);
                foreach (var ptc in _lvm.Zusatzpositionen[_ptNew.TextIndex].GetContentAlternatives())
                {
                    // Example: positions use content ids 0 and 1; if alternative 1 has text that
                    // differs from alternative 0, allContentIdUsers turns false and the box starts
                    // unchecked.
                    if (!existing.Values.All(v => v != ptc.Id) &&
                        !standardText.IsEqual(ptc, new IRefItem(_ptNew), false, true)) allContentIdUsers = false;
                }

                checkBoxChangeAllContentIds.Checked = allContentIdUsers;
            }
            //from LB or unset
        }

        else
        {
            if (_formMode == FormMode.EditPos)
            {
                radioButtonProjektZusatz.Enabled = _ptNew.Leistungsbuch.IsLocalLb();
            }
            else
            {
                radioButtonProjektZusatz.Checked = _ptNew.Herkunft == PosHerkunft.Projektzusatz;
                checkBoxChangeInLb.Visible = false;
            }

            radioButtonLBZusatz.Checked = _ptNew.Herkunft == PosHerkunft.Zusatz;
            // check if LB is standard LB with standard positions
            if (Dc.ConfigPrg.EnableEditStandardPos && !_ptNew.Leistungsbuch.IsFreiFormuliert())
            {
                radioButtonStandardPos.Visible = radioButtonErgaenzungsposition.Visible = true;
                if (_ptNew.Leistungsbuch.IsOfficialLb() && !Dc.ConfigPrg.EnableEditStandardLb)
                {
                    radioButtonStandardPos.Enabled = false;
                    radioButtonLBZusatz.Checked = true;
                }
                else
                {
                    radioButtonStandardPos.Enabled = true;
                    radioButtonStandardPos.Checked = _ptNew.Herkunft == PosHerkunft.Standard;
                }

                radioButtonErgaenzungsposition.Checked = _ptNew.Herkunft == PosHerkunft.Ergaenzung;
            }
        }

        //LB local
        if (_lb.IsLocalLb())
        {
            // In a local Leistungsbuch the LB additional position choice is hidden; a position
            // that is not being edited defaults to Projektzusatz.
            radioButtonStandardPos.Visible = true;
            radioButtonStandardPos.Enabled = !_lb.IsOfficialLb() || Dc.ConfigPrg.EnableEditStandardLb;
            radioButtonLBZusatz.Visible = false;
            if (_formMode == FormMode.EditPos)
            {
                radioButtonStandardPos.Checked = _ptNew.Herkunft == PosHerkunft.Standard;
            }
            else
            {
                radioButtonProjektZusatz.Checked = true;
            }
        }

        // Kurztext, unit, langtext and comment are filled last, after the radio buttons and the
        // number.
        SetFormTextContent(ae);
        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorLoadingPosition, false);
    }

    public void UpdatePtNew(Positionstext ptTemplate)
    {
        // While loading, a copy of the template is kept and applied in the settings step; after
        // loading it is merged into `_ptNew` at once, and the controls are not refreshed here.
        if (IsLoading)
        {
            _pendingTemplate = new Positionstext(ptTemplate);
            return;
        }

        _ptNew.UpdatePositionstextAttributes(ptTemplate);
    }

    /// <summary>
    /// Set text, unit, kurztext, langtext and kommentar to controls
    /// </summary>
    private void SetFormTextContent(AvaError ae)
    {
        // Everything shown comes from the content alternative at `_altPos`.
        PositionstextContent ptc = _ptNew.GetContentObject(_altPos);
        var displayEinheit = EinheitClass.ToString(ptc.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
        // FindString matches the start of an item, case-insensitive; when no item matches, the
        // unit is written as free text, so units that are not in the list are kept.
        var index = comboBoxEinheit.FindString(displayEinheit);
        if (index >= 0)
            comboBoxEinheit.SelectedIndex = index;
        else
            comboBoxEinheit.Text = displayEinheit;
        textBoxKurztext.Text = ptc.Kurztext;
        avaLangtextEingabe.SetForm(GetDisplayLangtext(ptc.Langtext), ptc.Kommentar, ae);
    }

    /// <summary>
    /// Returns the langtext value that should be displayed in the editor.
    ///
    /// When the source origin is Datenaustausch, the file name of each inline
    /// img src attribute is looked up in the source image folder; if the file
    /// exists there, the src attribute is pointed to that file.
    /// </summary>
    private LargeString GetDisplayLangtext(LargeString langtext)
    {
        if (_sourceOrigin != ContentOrigin.None || string.IsNullOrEmpty(_sourceImageFolderPath)
            || string.IsNullOrEmpty((string)langtext))
        {
            return langtext;
        }

        try
        {
            // The langtext is wrapped in one element so that a fragment with several top-level
            // nodes parses as one document; text that is not well-formed XML throws and falls to
            // the catch.
            var doc = XDocument.Parse("<lt>" + (string)langtext + "</lt>");
            foreach (var imgEl in doc.Descendants("img"))
            {
                var src = imgEl.Attribute("src")?.Value;
                if (string.IsNullOrEmpty(src))
                {
                    continue;
                }

                // Example: if src resolves to a path ending in "pic.png", fileName is "pic.png",
                // and src is changed to the full path in the source folder only when that file
                // exists; otherwise it is left as it is.
                var fileName = Path.GetFileName(ImageAttributeHandler.ResolveSemiRelativePath(src));
                if (string.IsNullOrEmpty(fileName))
                {
                    continue;
                }

                // Use the file from the source image folder when it exists there.
                var candidateA = Path.Combine(_sourceImageFolderPath, fileName);
                if (File.Exists(candidateA))
                {
                    imgEl.SetAttributeValue("src", candidateA);
                }
            }

            var resultBuilder = new System.Text.StringBuilder();
            var root = doc.Root;
            // Only the child nodes of the wrapper are written back, which drops the <lt>
            // element again.
            root?.Nodes().ToList().ForEach(x => resultBuilder.Append(x));
            return resultBuilder.ToString();
        }
        catch
        {
            // Any parse or file error returns the unchanged langtext, so the display falls back to
            // the stored text.
            return langtext;
        }
    }

    /// <summary>
    /// set GUI elements for position type and positions number
    /// </summary>
    private void SetFormControls()
    {
        // The texts of the two inclusion check boxes are reset first and then changed by mode, so
        // switching positions with back and next leaves no old text behind.
        var resMan = new System.ComponentModel.ComponentResourceManager(typeof(FormPositionNew));
        checkBoxChangeInLb.Text = Resources.FormPositionNew_Checkbox_InsertInLb;
        checkBoxChangeInProject.Text = resMan.GetString("CheckboxInsertInLv");
        // In the edit modes this reads `_ptOriginal.TextIndex`, so an original must have been
        // found by InitEditPos.
        if (_formMode is FormMode.EditPos or FormMode.EditProPos && _lvm.Positions.CountTextIndexInPositions(_ptOriginal.TextIndex) > 0)
        {
            checkBoxChangeInProject.Text = resMan.GetString("CheckboxChangeInLv");
        }
        else if (_formMode == FormMode.EditPos && _lvm.Positions.CountTextIndexInPositions(_ptOriginal.TextIndex) == 0)
        {
            checkBoxChangeInProject.Visible = false;
        }

        if (_formMode is FormMode.EditPos or FormMode.EditProPos && _lgTexte.Contains(_ptOriginal.TextIndex))
        {
            checkBoxChangeInLb.Text = Resources.FormPositionNew_CheckBox_ChangeInLb;
        }

        // A local Leistungsbuch always saves into the project: that box is forced on and locked,
        // the Leistungsbuch box is forced off, and an Ergänzung choice falls back to
        // Projektzusatz.
        if (_lb.IsLocalLb())
        {
            checkBoxChangeInLb.Enabled = false;
            checkBoxChangeInLb.Checked = false;
            checkBoxChangeInProject.Enabled = false;
            radioButtonErgaenzungsposition.Enabled = false;
            checkBoxChangeInProject.Checked = true;
            radioButtonLBZusatz.Enabled = false;
            if (radioButtonErgaenzungsposition.Checked) radioButtonProjektZusatz.Checked = true;
        }
        else
        {
            checkBoxChangeInProject.Enabled = true;
            checkBoxChangeInLb.Enabled = true;
            // The three increase buttons are shown only when the structure reports
            // IsA2063Gliederung; in a local Leistungsbuch their visibility is not changed here.
            buttonIncreaseNumberFpos.Visible = buttonIncreaseNumberGPos.Visible = buttonIncreaseNumberUlg.Visible = _lb.Structure.IsA2063Gliederung();
            if (_ptNew.IsStandardPos) checkBoxChangeInProject.Checked = false;
            // The inclusion that matches the Herkunft is forced on and locked: project for
            // Projektzusatz, Leistungsbuch for any other Herkunft.
            if (_ptNew.Herkunft == PosHerkunft.Projektzusatz)
            {
                checkBoxChangeInProject.Checked = true;
                checkBoxChangeInProject.Enabled = false;
            }
            else
            {
                checkBoxChangeInLb.Checked = true;
                checkBoxChangeInLb.Enabled = false;
            }
        }
    }

    private void FormPositionNew_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Block closing while a save is in progress
        // Verhindert das Schließen während eines laufenden Speichervorgangs
        if (_saving)
        {
            // Resetting the result keeps a modal dialog open even when a button with a
            // DialogResult started the close.
            e.Cancel = true;
            DialogResult = DialogResult.None;
            return;
        }

        // The apply button keeps the dialog open
        if (sender is FormPositionNew frm && frm.ActiveControl == buttonApply)
        {
            // Closing is refused while the Apply button holds focus, so the adoption flow keeps
            // the form open.
            e.Cancel = true;
            return;
        }

        // Any close other than OK, including Cancel and the window's close box, reads the form
        // first so that IsDirty sees edits that were never committed.
        if (DialogResult != DialogResult.OK)
        {
            // Collect all form values so IsDirty reflects unsaved GUI edits
            var ae = new AvaError(Resources.FormPositionNew_TitleCloseDialog);
            ReadPosFromForm(ae);
            ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorEvaluatingPosition, false);
            if (IsDirty && !HandleSaveChanges())
            {
                e.Cancel = true;
                return;
            }
        }
        else
        {
            // OK path: commit unless the OK button already saved, and respect the abort result.
            if (!_savedForClose)
            {
                // A close with OK that did not come through buttonOK_Click commits here; a
                // cancelled commit keeps the form open and resets the result.
                CommitChanges(out var cancelCommit);
                e.Cancel = cancelCommit;
                if (cancelCommit) DialogResult = DialogResult.None;
                if (e.Cancel) return;
            }
        }

        // From here on ReadPosFromForm skips the editor fields, because it checks IsDisposed.
        avaLangtextEingabe.Dispose();
        // Inserts collected by a save the user confirmed while closing are passed on here.
        if (InsertPosition != null && _pendingInsertedPositions.Count > 0)
        {
            InsertPosition(this, _pendingInsertedPositions);
            _pendingInsertedPositions.Clear();
        }
    }

    private bool HandleSaveChanges()
    {
        // Yes commits and closes only if the commit was not cancelled, No drops the changes and
        // returns true, and Cancel returns false so the caller stops.
        var dr = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
            MessageBoxButtons.YesNoCancel);
        if (dr == DialogResult.Cancel) return false;
        if (dr == DialogResult.Yes)
        {
            CommitChanges(out var cancelCommit);
            return !cancelCommit;
        }

        return true;
    }

    /// <summary>
    /// Get pos parameters from form
    /// </summary>
    private void ReadPosFromForm(AvaError ae)
    {
        // The number and the Herkunft are read before the content, because both can change which
        // entry of `_ptNew` the content alternative belongs to.
        UpdatePosNumberFromForm(false, ae);
        UpdateHerkunftFromForm(false);
        PositionstextContent ptc = _ptNew.GetContentObject(_altPos);
        ptc.Kurztext = textBoxKurztext.Text;
        ptc.Einheit = new EinheitClass(comboBoxEinheit.Text);
        // Once the editor has been disposed on close, the langtext, comment, Regie flag and gap
        // map keep their last values.
        if (!avaLangtextEingabe.IsDisposed)
        {
            avaLangtextEingabe.SaveChanges();
            ptc.Langtext = avaLangtextEingabe.Langtext;
            ptc.Kommentar = avaLangtextEingabe.Kommentar;
            // A position is stored as Regie only when a unit is set; a checked box with an empty
            // unit gives false.
            ptc.IsRegieposition = checkBoxRegieposition.Checked && EinheitClass.IsSet(ptc.Einheit);
            _lueckenMap = avaLangtextEingabe.LueckenMap;
        }
    }

    /// <summary>
    /// Read pos parameters from form and check them
    /// </summary>
    private void ReadPosition(AvaError ae)
    {
        // Validation always runs on the values just read, never on values read earlier.
        ReadPosFromForm(ae);
        ValidatePos(ae);
    }

    private void UpdatePosNumberFromForm(bool setFormControls, AvaError ae)
    {
        // The two boxes are joined into one text index; the Ungeteilte flag is true only when the
        // selected combo entry is the UngeteiltePosition entry, and the current Herkunft is
        // carried over.
        _ptNew.UpdatePositionstextPerTextIndex(new TextIndexClass(textBoxLg.Text + textBoxPosNumber.Text, false, _lb, ae) { UngeteiltePosition = comboBoxPostyp.SelectedIndex == comboBoxPostyp.FindString(PosTyp.UngeteiltePosition.FullDisplay), Herkunft = _ptNew.Herkunft });
        if (setFormControls) SetFormControls();
    }

    private void UpdateHerkunftFromForm(bool setFormControls)
    {
        // The first checked button in this order wins; with none checked the Herkunft stays as it
        // was.
        if (radioButtonLBZusatz.Checked)
            _ptNew.Herkunft = PosHerkunft.Zusatz;
        else if (radioButtonProjektZusatz.Checked)
            _ptNew.Herkunft = PosHerkunft.Projektzusatz;
        else if (radioButtonStandardPos.Checked)
            _ptNew.Herkunft = PosHerkunft.Standard;
        else if (radioButtonErgaenzungsposition.Checked)
            _ptNew.Herkunft = PosHerkunft.Ergaenzung;
        if (setFormControls) SetFormControls();
    }

    /// <summary>
    /// updates LG and/or position number
    /// </summary>
    private void UpdateFormFromPosNumber()
    {
        // Sets the Lg box, then clears the number box so that a short text index leaves it empty.
        textBoxLg.Text = _ptNew.Leistungsgruppe;
        textBoxPosNumber.Text = "";
        // The number starts after LengthLb characters (the LB), the Lg part and one further character. With an Lg
        // length of 2 it starts at offset 5, and a text index of 5 characters or fewer leaves the
        // box empty.
        if (_ptNew.TextIndex.Length > LengthLb + _lb.Structure.GetStructureLength(PosTyp.Lg) + 1)
            textBoxPosNumber.Text =
                _ptNew.TextIndex.Substring(LengthLb + _lb.Structure.GetStructureLength(PosTyp.Lg) + 1);
        SetFormControls();
    }

    private void UpdatePositionFormPosAdoption(object sender, PositionstextEventArgs e)
    {
        // Only the first selected template is used; an empty selection changes nothing.
        Positionstext ptAdoption = e.PtList.FirstOrDefault();
        if (ptAdoption == null) return;
        UpdatePtNew(ptAdoption);
        // Refresh text fields from the template.
        AvaError ae = new AvaError(Resources.FormPositionNew_TitleApplyPosition);
        SetFormTextContent(ae);
        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorApplyingTemplate, false);
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        // Save and close; a cancelled save keeps the dialog open.
        if (_saving || (RequiresSharedSave && !_canSaveShared)) return;
        CommitChanges(out var cancel);
        if (cancel)
        {
            DialogResult = DialogResult.None;
        }
        else
        {
            // Marks the commit as done, so FormClosing does not save again for this OK close.
            _savedForClose = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Saves the position, guarding against re-entrant saves, and releases the progress display afterwards.
    /// </summary>
    private void CommitChanges(out bool cancel)
    {
        // Reentrance guard: a second save while one is running is dropped
        if (_saving) { cancel = true; return; }
        // Set before any work, and cleared in finally, so an exception cannot leave the form
        // unable to save or close.
        _saving = true;
        try
        {
            CommitChangesCore(out cancel);
        }
        finally
        {
            // The progress display is released here even when CommitChangesCore returned early or
            // threw before it closed the display.
            _lengthyOpSavePos?.Dispose();
            _lengthyOpSavePos = null;
            _saving = false;
        }
    }

    private void CommitChangesCore(out bool cancel)
    {
        cancel = false;
        // The same check as in the OK button, so a commit started from FormClosing or from
        // back/next also stops when a shared save is not allowed.
        if (RequiresSharedSave && !_canSaveShared)
        {
            cancel = true;
            return;
        }
        var ae = new AvaError(Resources.FormPositionNew_TitleCommitChanges);
        // Created before reading the form, so errors from reading and from saving go to the same
        // collector that this display uses.
        _lengthyOpSavePos = new LengthyOperation(Dc, ae, "");
        ReadPosition(ae);

        _posSaver = new PosSaver(Dc);
        // ChangeInLb is true when the Leistungsbuch box is checked and visible, or when a new or
        // copied position is not Projektzusatz, or when the Leistungsbuch is local;
        // ChangeInProject follows its check box as it is.
        _pso = new PosSaver.PosSaverOptions(_lgTexte, _lueckenMap)
        {
            AltPosNumber = _altPos,
            ChangeInLb = checkBoxChangeInLb.Checked && checkBoxChangeInLb.Visible || (_formMode is FormMode.NewPos or FormMode.CopyPos && _ptNew.Herkunft != PosHerkunft.Projektzusatz) || _lb.IsLocalLb(),
            ChangeInProject = checkBoxChangeInProject.Checked,
            EditProPos = _formMode == FormMode.EditProPos,
            ChangeAllContentIds = checkBoxChangeAllContentIds.Checked,
            PosProject = _posProject,
            SourceOrigin = _sourceOrigin,
            SourceImageFolderPath = _sourceImageFolderPath
        };
        // Reading or validation errors stop the commit before any warning dialog or save.
        if (!ae.ShowReportWhenError(Dc, Resources.FormPositionNew_AbortSavingPosition, false))
        {
            cancel = true;
            return;
        }

        // Modal warning dialogs run on the UI thread before saving
        _posSaver.SendPotentialWarningBoxes(_ptOriginal, _ptNew, _pso.EditProPos, _pso.ChangeInLb, ae);
        if (!ae.ShowReportWhenError(Dc, Resources.FormPositionNew_AbortSavingPosition, false))
        {
            cancel = true;
            return;
        }

        // The sub positions to copy are chosen before the background save, because the selection
        // can show a dialog; a null result means the copy was abandoned.
        if (_formMode == FormMode.CopyPos)
        {
            _copyList = LogicItemDelete.GetPositionstextSubPositionList(_ptInitialNumber,
                GetPotentialCopyPositions(ae), FormAffectSubPosition.Mode.Copy);
            if (_copyList == null)
            {
                cancel = true;
                return;
            }
        }

        // Run the save work off the UI thread while keeping the UI responsive
        _lengthyOpSavePos.Show();
        try
        {
            // The form is disabled while the task runs, so the user cannot change values the save
            // is reading.
            Enabled = false;
            var saveTask = Task.Run(() => SavePosition(ae));
            // Message pumping keeps the progress display painting while the save runs on the
            // thread pool.
            while (!saveTask.IsCompleted)
            {
                Application.DoEvents();
            }
            // Rethrows any exception from the task, and the catch below records it in the error
            // collector.
            saveTask.GetAwaiter().GetResult();
            _lengthyOpSavePos.Close();
            // Errors collected during the save are turned into an exception, so they go through
            // the same catch path as thrown errors.
            if (!ae.IsSuccessful(false))
                throw new IOException(ae.PrintToString(false, false));
            // The main window is notified only when the save succeeded.
            UpdatePositionstextMainWindow?.Invoke(this, new EventArgsTyped<Positionstext>(_ptNew));
            if (InsertPosition != null && _pendingInsertedPositions.Count > 0)
            {
                InsertPosition(this, _pendingInsertedPositions);
                FocusFormPos = true;
                _pendingInsertedPositions.Clear();
            }
        }
        catch (Exception exc)
        {
            // Exceptions are not passed on; they are recorded, and the report below sets cancel.
            ae.OnError(exc, "", true);
        }
        finally
        {
            Enabled = true;
        }

        // A report with errors sets cancel, which keeps the dialog open in buttonOK_Click and in
        // FormClosing.
        if (!ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorCommittingChanges, false))
        {
            cancel = true;
        }
    }

    /// <summary>
    /// Returns the positions a copy may include: for a Projektzusatz the project's additional positions
    /// of the same Leistungsgruppe, otherwise the Leistungsgruppe of the Leistungsbuch.
    /// </summary>
    private PositionstextCollection GetPotentialCopyPositions(AvaError ae)
    {
        // The type of source depends on the baseline's Herkunft, not on the Herkunft chosen in the
        // form.
        if (_ptInitialNumber.Herkunft == PosHerkunft.Projektzusatz)
        {
            return new PositionstextCollection(
                _lvm.Zusatzpositionen.Where(pos => pos.Leistungsgruppe == _ptInitialNumber.Leistungsgruppe)
                    .ToList());
        }

        return Dc.Ptm.GetLeistungsgruppe(_lb, _ptInitialNumber.Leistungsgruppe, true, ae);
    }

    private void SavePosition(AvaError ae)
    {
        // Does nothing when errors were collected before the background task started.
        if (ae.IsSuccessful(false))
        {
            // First save the position itself
            SavePosition(_ptNew, _altPos, ae);
            // Then save the copied sub positions, if the position type is unchanged
            if (_formMode == FormMode.CopyPos && ae.IsSuccessful(false) && _copyList != null &&
                _ptInitialNumber.Typ == _ptNew.Typ)
            {
                // Renumber each copied positionstext to the new position number
                foreach (var pt in _copyList)
                {
                    // The root was already saved as `_ptNew`, so its entry in the copy list is
                    // skipped.
                    if (pt.TextIndex == _ptInitialNumber.TextIndex) continue;
                    Positionstext ptNew = new(pt);
                    // Each sub position is renumbered from the baseline number to the new one and
                    // takes over the new Herkunft; it is saved with alternative 0.
                    ptNew.ChangeTextposNumber(_ptInitialNumber, _ptNew);
                    ptNew.Herkunft = _ptNew.Herkunft;
                    // Save the positionstext
                    SavePosition(ptNew, 0, ae);
                }
            }
        }
    }

    /// <summary>
    /// calls the mechanism to save position
    /// </summary>
    private void SavePosition(Positionstext pos, int altPos, AvaError ae)
    {
        // Subscribed only for this one SavePos call, so every insert event it raises is collected
        // and the handler never stays attached to the saver.
        _posSaver.InsertPosition += OnInsertPosition;
        _posSaver.SavePos(_lvm, _ptOriginal, pos, _pso, altPos, ae);
        _posSaver.InsertPosition -= OnInsertPosition;
    }

    private void OnInsertPosition(object sender, PositionstextAuswahlEventArgs e)
    {
        // Runs on the thread that raised the event, which during a commit is the background save
        // task.
        _pendingInsertedPositions.Add(e);
        FocusFormPos = true;
    }

    private void buttonApply_Click(object sender, EventArgs e)
    {
        // The adoption dialog is modal; its chosen template is passed to
        // UpdatePositionFormPosAdoption, which refreshes the text fields.
        FormPositionAdoption frmA = new FormPositionAdoption(Dc, _lvm, ref _formLangtext);
        frmA.UpdatePosition += UpdatePositionFormPosAdoption;
        frmA.ShowDialog();
        frmA.UpdatePosition -= UpdatePositionFormPosAdoption;
    }

    private void buttonDruckansicht_Click(object sender, EventArgs e)
    {
        // The preview uses the form's current values, read and validated as for a save, but
        // nothing is committed.
        var ae = new AvaError(Resources.FormPositionNew_TitlePrintPreview);
        ReadPosition(ae);
        if (!ae.IsSuccessful(false))
        {
            ae.ShowReportWhenError(Dc, Resources.FormPositionNew_PositionSaveErrorsOccured, true);
            return;
        }

        // Warnings without errors are shown for confirmation, and the preview is then built
        // anyway.
        if (!ae.IsEmpty())
        {
            ae.ShowReportConfirmationOrError(Dc, Resources.FormPositionNew_PositionSaveWarningsOccured,
                Resources.FormPositionNew_PositionSaveWarningsOccured, true);
        }

        // The position is made visible to the report for this one print, and RevertStash restores
        // the previous state afterwards.
        var ptStash = StashPosition();
        ReportHandler report = new(Dc);
        if (report.PrintSinglePosition(Dc.Project, Dc.Config, Dc.Project.CurrentVariantengruppe, _ptNew, ae))
            report.LaunchReportPreview(_ptNew.PrintPosNumber(false, "Z", false));
        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorGeneratingPrintPreview, true);
        RevertStash(ptStash);
    }

    /// <summary>
    /// Replaces old position with current in print buffer
    /// </summary>
    private Positionstext StashPosition()
    {
        // Returns the additional position that was replaced, or null when none existed, so
        // RevertStash knows whether to restore or remove it.
        Positionstext ptHeap = null;
        //in first turn store position in content manager, save numbers in textindex
        if (_ptNew.Herkunft != PosHerkunft.Projektzusatz)
            Dc.Ptm.AddPosToStash(_ptNew);
        //overwrite last position object, if projectspecific project, use visualized position to get a big picture in the pdf preview
        if (_ptNew.IsZusatzposition)
        {
            if (_lvm.Zusatzpositionen.Contains(_ptNew.TextIndex))
            {
                ptHeap = _lvm.Zusatzpositionen[_ptNew.TextIndex];
            }

            // The working copy replaces or adds the entry under its text index.
            _lvm.Zusatzpositionen[_ptNew.TextIndex] = _ptNew;
        }

        return ptHeap;
    }

    /// <summary>
    /// Revert changes after print preview
    /// </summary>
    private void RevertStash(Positionstext ptHeap)
    {
        // Undoes each step of StashPosition under the same Herkunft and type conditions.
        if (_ptNew.Herkunft != PosHerkunft.Projektzusatz)
            Dc.Ptm.RemovePosFromStash(_ptNew);
        if (_ptNew.IsZusatzposition)
        {
            if (ptHeap != null)
                _lvm.Zusatzpositionen[_ptNew.TextIndex] = ptHeap;
            else
                _lvm.Zusatzpositionen.Remove(_ptNew.TextIndex);
        }
    }

    private void buttonIncreaseNumberUlg_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionNew_TitleIncreasePosNumber);
        // A click without Ctrl increases the number and a click with Ctrl decreases it.
        SetNextNumber(!Control.ModifierKeys.HasFlag(Keys.Control), PosTyp.Ulg, ae);
        // A null collector makes ValidatePos show its results on the controls instead of
        // collecting them.
        ValidatePos(null);
        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorIncreasingPositionNumber, true);
    }

    private void buttonIncreaseNumberGPos_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionNew_TitleIncreasePosNumber);
        SetNextNumber(!Control.ModifierKeys.HasFlag(Keys.Control), PosTyp.Grundposition, ae);
        ValidatePos(null);
        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorIncreasingPositionNumber, true);
    }

    private void buttonIncreaseNumberFPos_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionNew_TitleIncreasePosNumber);
        SetNextNumber(!Control.ModifierKeys.HasFlag(Keys.Control), PosTyp.Folgeposition, ae);
        ValidatePos(null);
        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorIncreasingPositionNumber, true);
    }

    /// <summary>
    /// Check the current position for errors.
    /// </summary>
    private string GetPosValidationError(AvaError ae)
    {
        // The edit modes are validated against `_ptOriginal`, so keeping the position's own number
        // is not reported as taken.
        LogicPos.ValidatePosition(Dc, _lvm, _formMode is FormMode.EditPos or FormMode.EditProPos, _ptNew, _ptOriginal,
            _lgTexte,
            ae, out _specialValidationCase);
        if (_specialValidationCase != LogicPos.SpecialValidationCase.None)
            Console.WriteLine($@"Not-Yet-Implemented:{_specialValidationCase}");
        // Returns the collected messages as one string, which ValidatePos places on the number
        // box.
        return ae.PrintToString(false, true);
    }

    /// <summary>
    /// Finds the next free positionsnumber in the leistungsgruppe and increases/decreases the Number if _increaseNumber
    /// </summary>
    private void SetNextNumber(bool increase, PosTyp type, AvaError ae)
    {
        // The number typed in the boxes is read first, so the search starts from what the user
        // sees.
        UpdatePosNumberFromForm(true, ae);
        if (LogicPos.SetNextFreeNumber(Dc, _lvm, _lgTexte, _ptNew, type, increase)) UpdateFormFromPosNumber();
        else
        {
            FormUtils.ShowMessageBoxError(Resources.FormPositionNew_NoHigherNumberAvailable);
        }

        // Brings the combo back in line with the type that the new number gives.
        SetPosTyp();
    }

    private void textBoxLG_Leave(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionNew_TitleChangeLg);
        var lgOrig = _ptNew.Leistungsgruppe;
        UpdatePosNumberFromForm(true, ae);
        // Texts and the shared-access check are refreshed only when the Leistungsgruppe really
        // changed; the access targets include a file path built from the Leistungsgruppe.
        if (_ptNew.Leistungsgruppe != lgOrig)
        {
            _lgTexte = Dc.Ptm.GetLeistungsgruppe(_lb, _ptNew.Leistungsgruppe, true, ae);
            _access?.RefreshAsync();
        }

        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorChangingLg, true);
    }

    private void comboBoxPosTyp_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Ignore programmatic ComboBox.SelectedIndex writes inside InitEditPos/UpdatePosNumberFromForm/SetPosTyp
        // Ignoriert programmatische SelectedIndex-Schreibvorgänge während der Initialisierung
        if (_suspendPosTypChange) return;
        PosTyp typ;
        // The combo text is turned back into a PosTyp; if that fails, only the validation at the
        // end runs.
        typ = (PosTyp)AvaEnumType.InitFromFullDisplay(PosTyp.None, comboBoxPostyp.Text, out var success);
        if (success)
        {
            // Crossing from above Grundposition to at or below it stashes and clears the unit, and
            // crossing back restores it; for example, "m" is cleared and then comes back.
            if (typ <= PosTyp.Grundposition && _currentTyp > PosTyp.Grundposition)
            {
                _lastSelectedEinheit = comboBoxEinheit.Text;
                comboBoxEinheit.Text = "";
            }
            else if (typ > PosTyp.Grundposition && _currentTyp <= PosTyp.Grundposition)
            {
                if (_lastSelectedEinheit != null)
                {
                    comboBoxEinheit.Text = _lastSelectedEinheit;
                }
            }
            else if (typ == PosTyp.Grundposition)
            {
                // Switching within the levels to Grundposition clears the Kurztext.
                textBoxKurztext.Text = "";
            }

            _currentTyp = typ;
            // The number is reset to the baseline first, so a new number is searched from the
            // original position and not from an earlier pick.
            if (_ptInitialNumber != null)
                _ptNew.UpdatePositionstextPerTextIndex(_ptInitialNumber);
            UpdateHerkunftFromForm(false);
            // A new number is searched when there is no baseline, when the new type has a
            // different structure length, or when the position is new.
            if (_ptInitialNumber == null ||
                !_lb.Structure.IsSameStructureLength(_currentTyp, _ptInitialNumber.Typ) ||
                _formMode is FormMode.NewPos or FormMode.NewPosFromOutside)
            {
                LogicPos.SetNextFreeNumber(Dc, _lvm, _lgTexte, _ptNew, _currentTyp, null);
            }

            // Set after the number search, because it must follow the type chosen in the combo.
            _ptNew.UngeteiltePosition = _currentTyp == PosTyp.UngeteiltePosition;
            UpdateFormFromPosNumber();
        }

        ValidatePos(null);
    }

    private void textBoxPosNummer_Leave(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionNew_TitleIncreasePosNumber);
        UpdatePosNumberFromForm(true, ae);
        SetPosTyp();
        ValidatePos(null);
        ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorIncreasingPositionNumber, true);
    }

    private void comboBoxEinheit_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Wired to TextChanged, so this runs on every keystroke and on every Text set by code, not
        // only when the selection changes.
        _ptNew.SetEinheit(new EinheitClass(comboBoxEinheit.Text), _altPos);
        // Regie is offered only when a unit is set.
        checkBoxRegieposition.Visible = !string.IsNullOrEmpty(comboBoxEinheit.Text);
        ValidatePos(null);
    }

    private void radioButtonTyp_CheckedChanged(object sender, EventArgs e)
    {
        // Updating the Herkunft with true also refreshes the inclusion check boxes through
        // SetFormControls.
        UpdateHerkunftFromForm(true);
        ValidatePos(null);
        // Tells the editor which image path to use, depending on whether the position is
        // Projektzusatz.
        avaLangtextEingabe.UpdateImagePath(_ptNew.Herkunft == PosHerkunft.Projektzusatz);
    }

    /// <summary>
    /// Control the changes on the text and update current postyp, if necessary
    /// </summary>
    private void textBoxKurztext_TextChanged(object sender, EventArgs e)
    {
        // Runs on every change, including the Kurztext set by SetFormTextContent and by the type
        // change.
        _ptNew.SetKurztext(textBoxKurztext.Text, _altPos);
        SetPosTyp();
        ValidatePos(null);
    }

    /// <summary>
    /// Check position and show result in error provider.
    /// </summary>
    private void ValidatePos(AvaError ae)
    {
        // With a collector, all Leistungsbuch checks and the full position validation are added to
        // it, and no control is touched.
        if (ae != null)
        {
            foreach (var error in _validator.CheckLbPosition(_ptNew, _altPos))
            {
                ae.ErrorList.Add(error);
            }

            GetPosValidationError(ae);
        }
        else
        {
            // Update flag and control error outputs
            UpdateHerkunftFromForm(false);
            // Without a collector, each control gets its own message, and a fresh collector
            // gathers the number checks for the number box.
            var ae1 = new AvaError(Resources.FormPositionNew_TitleIncreasePosNumber);
            ae1.ErrorList.AppendError(_validator.CheckPosNumber(_ptNew));
            avaErrorProvider.SetError(textBoxKurztext,
                    _validator.CheckKurztext(_ptNew, _altPos));
            avaErrorProvider.SetError(comboBoxEinheit,
                    _validator.CheckEinheit(_currentTyp, _ptNew.GetEinheit(_altPos), _ptNew.PrintPrefix(false, "Z")));
            // The check for a position in the Vorbemerkung runs only when the unit has no error
            // yet, so it never overwrites a unit message.
            if (string.IsNullOrEmpty(avaErrorProvider.GetError(comboBoxEinheit)) && _validator is A2063Validator)
            {
                    avaErrorProvider.SetError(comboBoxEinheit, A2063Validator.CheckForPositionInVorbemerkung(null, _ptNew));
            }
            avaErrorProvider.SetError(textBoxPosNumber,
                GetPosValidationError(ae1));
        }
    }

    private void SetPosTyp()
    {
        // Type changes made by code here must not start the renumbering in the combo handler.
        _suspendPosTypChange = true;
        // For a Grundposition, or an UngeteiltePosition checked by one of these two validators,
        // the Ungeteilte flag follows whether the Kurztext box is empty.
        bool ungeteilteDetection = _ptNew.Typ == PosTyp.Grundposition || (_ptNew.Typ == PosTyp.UngeteiltePosition &&
                                   _validator is B2063Validator or A2063Validator);
        if (ungeteilteDetection)
        {
            _ptNew.UngeteiltePosition = !string.IsNullOrEmpty(textBoxKurztext.Text);
        }

        comboBoxPostyp.SelectedIndex = comboBoxPostyp.FindString(_ptNew.Typ.FullDisplay);
        _currentTyp = _ptNew.Typ;
        _suspendPosTypChange = false;
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      // The close runs through FormClosing, which asks to save when the form has changes.
      Close();
    }

    private void checkBoxChangeAllContentIds_CheckedChanged(object sender, EventArgs e)
    {
        // Writing into the Leistungsbuch is allowed only when all texts of this number are
        // changed; unchecking also clears that choice.
        checkBoxChangeInLb.Enabled = ((CheckBox)sender).Checked;
        if (!((CheckBox)sender).Checked) checkBoxChangeInLb.Checked = false;
    }

    #region Loop back in FormModus EditPosition

    private void SetPosBackNextButton()
    {
        // Back and next are shown only in the edit modes.
        if (_formMode != FormMode.EditPos && _formMode != FormMode.EditProPos)
        {
            buttonPosPrevious.Visible = buttonPosNext.Visible = false;
            return;
        }

        // Example: with 3 entries, index 0 disables back and index 2 disables next; index -1
        // disables back and leaves next enabled.
        buttonPosPrevious.Visible = buttonPosNext.Visible = true;
        //Back button is disabled if there is no back position
        buttonPosPrevious.Enabled = _currentListId > 0;
        //Next button is disabled, if there are No further positions
        buttonPosNext.Enabled = _currentListId < _editPositions.Count - 1;
    }

    private void buttonPosPrevious_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionNew_TitleCommitChanges);
        // The current form is read and validated first; when errors occur the user stays on this
        // position.
        ReadPosition(ae);
        if (!ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorCommitChanges,
                false))
        {
            return;
        }

        // A save that the user cancels or that fails also stops the step.
        if (IsDirty && !HandleSaveChanges()) return;
        // The edited copy is put back into the list, so returning to this entry shows the edits
        // even when they were not saved.
        _editPositions[_currentListId] = _ptNew;
        _currentListId--;
        _ptNew = new Positionstext(_editPositions[_currentListId]);
        SetPosBackNextButton();
        // The mode follows the Herkunft of the entry, and InitEditPos then looks up its original.
        _formMode =
            _ptNew.Herkunft == PosHerkunft.Projektzusatz ? FormMode.EditProPos : FormMode.EditPos;
        // The original and the form are set for the new entry before the shared-access check is
        // refreshed.
        InitEditPos();
        SetForm();
        _access?.RefreshAsync();
    }

    private void buttonPosNext_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionNew_TitleCommitChanges);
        ReadPosition(ae);
        if (!ae.ShowReportWhenError(Dc, Resources.FormPositionNew_ErrorCommitChanges,
                false))
        {
            return;
        }

        if (IsDirty && !HandleSaveChanges()) return;
        // Starting from -1, nothing is written back, and the first step goes to index 0.
        if (_currentListId >= 0) _editPositions[_currentListId] = _ptNew;
        _currentListId++;
        _ptNew = new Positionstext(_editPositions[_currentListId]);
        SetPosBackNextButton();
        _formMode =
            _ptNew.Herkunft == PosHerkunft.Projektzusatz ? FormMode.EditProPos : FormMode.EditPos;
        InitEditPos();
        SetForm();
        _access?.RefreshAsync();
    }

    private int GetCurrentEditId()
    {
        // Matches by text index; the first match wins.
        for (var i = 0; i < _editPositions.Count; i++)
        {
            if (_editPositions[i].TextIndex == _ptNew.TextIndex) return i;
        }

        return -1;
    }

    #endregion

    #endregion

    /// <summary>
    /// Possible functions, that call FormPositionNew
    /// </summary>
    public enum FormMode
    {
        /// <summary>
        /// Numbering starts at 1.
        /// </summary>
        NewPos = 1,
        NewPosFromOutside,
        EditPos,
        EditProPos,
        CopyPos,
        /// <summary>Editing an additional position (Zusatzposition), as the position selection calls it.</summary>
        EditZPos = EditProPos
    }

    /// <summary>
    /// Gives the same help key for every mode.
    /// </summary>
    private static string FormModeToHelpIndex(FormMode fm) => "39";

    #region Collaboration (project shares)

    /// <summary>
    /// True when a save would write into a Leistungsbuch that is not local: either the
    /// Leistungsbuch box is checked and visible, or a new or copied position is not Projektzusatz.
    /// </summary>
    private bool RequiresSharedSave => _lb != null && !_lb.IsLocalLb() && (checkBoxChangeInLb is { Checked: true, Visible: true } || _formMode is FormMode.NewPos or FormMode.CopyPos && _ptNew.Herkunft != PosHerkunft.Projektzusatz);
    private void BindSharedAccess()
    {
        // The targets are built again on each refresh, so a changed Leistungsgruppe gives a new
        // text file path; a local Leistungsbuch has no targets; the callback stores the answer and
        // applies it.
        _access = new ResourceEditBinding(this, () => _lb == null || _lb.IsLocalLb() ? Array.Empty<ResourceTarget>() : [
            new ResourceTarget(_lb.Path, ResourceOperation.Modify, true),
            new ResourceTarget(Dc.Ptm.GetTextFilePath(_lb.Nummer, _ptNew.Leistungsgruppe), ResourceOperation.Create),
            new ResourceTarget(Path.Combine(_lb.Path, "_" + _lb.Nummer + ".LBInfo"), ResourceOperation.Create)
        ], allowed => { _canSaveShared = allowed; ApplySharedAccess(); });
        // Until the check has answered, OK (which refuses a shared save before that) stays disabled.
        buttonOK.Enabled = !RequiresSharedSave;
        // The first check starts here, after the OK button has been disabled when a shared save is
        // needed.
        _access.RefreshAsync();
        // Both controls change RequiresSharedSave, so the access state is applied again whenever
        // they change.
        checkBoxChangeInLb.CheckedChanged += (_, _) => ApplySharedAccess();
        radioButtonProjektZusatz.CheckedChanged += (_, _) => ApplySharedAccess();
    }
    private void ApplySharedAccess()
    {
        // Called before a position exists, it does nothing.
        if (_ptNew == null) return;
        bool allowed = _canSaveShared || !RequiresSharedSave;
        textBoxKurztext.ReadOnly = !allowed; avaLangtextEingabe.ReadOnly = !allowed; buttonOK.Enabled = allowed;
        string token = new ComponentResourceManager(typeof(FormPositionNew)).GetString("DirectoryReadOnly");
        // The marker is removed before it is appended, so it appears once at most; for example,
        // two refusals in a row still leave one marker in the title.
        if (!string.IsNullOrEmpty(token)) Text = Text.Replace(token, "") + (allowed ? "" : token);
    }

    #endregion
}
