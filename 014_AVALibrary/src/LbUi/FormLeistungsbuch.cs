/*
 * Shows a modal dialog that creates, edits or views the key data of a Leistungsbuch: its main
 * data, a supplement data set, the standing contract terms, parameters, structure and a note. The
 * constructor keeps the caller's book and builds a working copy. Every control reads from and
 * writes back to that copy, and IsDirty compares the two. Load sets up the per-mode restrictions,
 * the norm and every tab, then asks a ResourceEditBinding whether the book's files may be changed
 * and tightens the controls to match. OK, or answering Yes when closing, copies the controls into
 * the working copy and validates it. CommitChanges then runs a structure change or saves the book
 * info, registers the book and raises AddedLeistungsbuch or UpdatedLeistungsbuch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;

namespace AVALibrary.LbUi
{
    /// <summary>
    ///     Oberfläche zum Anlegen, bearbeiten oder betrachten der LB-Kenndaten
    /// </summary>
    public class FormLeistungsbuch : AvaForm
    {
        /// <summary>
        ///     Wirft ein Elemente hinzu
        /// </summary>
        public event EventHandler<EventArgsTyped<Leistungsbuch>> AddedLeistungsbuch;

        /// <summary>
        ///     Wirft ein Element um
        /// </summary>
        public event EventHandler<EventArgsTyped<Leistungsbuch>> UpdatedLeistungsbuch;

        /// <summary>
        ///     Bearbeitungsmodus
        /// </summary>
        public enum FormLbActionMode
        {
            /// <summary>
            /// None is handled by no case in InitForm and falls to the default branch, so the
            /// designer title is kept. In this file modes are only compared for equality, so the
            /// numeric values carry no order here.
            /// </summary>
            None = -1,
            /// <summary>
            ///     Neuanlegen
            /// </summary>
            New = 0,

            /// <summary>
            ///     Bearbeiten
            /// </summary>
            Edit = 1,

            /// <summary>
            ///     Betrachten
            /// </summary>
            View = 5,

            /// <summary>
            ///     Bearbeiten nach Validierung
            /// </summary>
            EditAfterValidation = 3,

            /// <summary>
            ///     Nur Parameter bearbeiten
            /// </summary>
            EditParams = 4
        }

        /// <summary>
        /// Passed to every validator created in SetFormToNorm, so validator findings collect here
        /// and are reported after the number checks.
        /// </summary>
        private readonly AvaError _ae = new("Leistungsbuch");
        /// <summary>
        /// Created anew for each supplement deletion and filled by the background delete.
        /// </summary>
        private AvaError _aeErgDelete;
        /// <summary>
        /// Fixed for the dialog's lifetime; it drives titles, read-only rules and whether
        /// CommitChanges may change structure.
        /// </summary>
        private readonly FormLbActionMode _actionMode;
        private readonly ILvManagement _lvm;
        /// <summary>
        /// The caller's own object. It changes only on commit, through Update or the structure
        /// change, so Cancel leaves it untouched.
        /// </summary>
        private readonly Leistungsbuch _lbOriginal;
        /// <summary>
        /// Working copy that all Save* methods write into. ApplyTemplateOnNew may replace it with a
        /// blank book.
        /// </summary>
        private Leistungsbuch _lbWork;
        /// <summary>
        /// Norm currently chosen in the form. It can run ahead of _lbWork.BasedOnNorm until
        /// SaveStruktur copies the combobox value over.
        /// </summary>
        private Norm _formNormBase;

        /// <summary>
        /// Control group for the main data. _kucErg below drives the same kind of controls on the
        /// supplement tab.
        /// </summary>
        private KenndatenUiControls _kucKd;
        private KenndatenUiControls _kucErg;
        /// <summary>
        /// Replaced on every norm change and handed to both control groups.
        /// </summary>
        private Validator _validator;
        /// <summary>
        /// Progress window of the latest supplement deletion; Dispose releases it.
        /// </summary>
        private LengthyOperation _lengthyOp;

        /// <summary>
        /// True only while Load fills the controls, so that setting the norm combobox does not
        /// trigger a structure re-init.
        /// </summary>
        private bool _formIsLoading;
        /// <summary>
        /// Chooses whether the main controls show the current data set or the predecessor data set.
        /// Save and Set must use the same value, so the toggle handlers save before flipping it.
        /// </summary>
        private bool _showPrecede;
        private bool _showPrecedeErg;
        /// <summary>
        /// True while CommitChanges waits for the structure change; FormClosing refuses to close
        /// during that time.
        /// </summary>
        private bool _changingStructure;
        /// <summary>
        /// Set by the access callback when the book's files cannot be modified. OK then closes
        /// without saving if nothing changed.
        /// </summary>
        private bool _sharedReadOnly;
        private ResourceEditBinding _access;

        /// <param name="dc"></param>
        /// <param name="lvm"></param>
        /// <param name="lb">
        ///     für FormLbActionMode.New
        ///     en gewählte LB als Vorlage oder Leistungsbuch als Referenz zum speichern
        ///     für FormLbActionMode.EditAfterValidation
        ///     LB in dem die Ergänzung gelöscht werden soll
        /// </param>
        /// <param name="mode"></param>
        public FormLeistungsbuch(DataControl dc, ILvManagement lvm, ref Leistungsbuch lb, FormLbActionMode mode)
            : base(dc, "WsFormLeistungsbuch", "0", false)
        {
            // Must run first, because every later step uses the designer controls.
            InitializeComponent();
            // The caller's instance is kept, not copied; a successful commit updates it in place.
            _lbOriginal = lb;

            // ReSharper disable once UseObjectOrCollectionInitializer
            _lbWork = new(lb);
            _lvm = lvm;
            _actionMode = mode;
            // Starting norm for the form; it is taken before ApplyTemplateOnNew can swap the
            // working copy.
            _formNormBase = lb.BasedOnNorm;
        }

        /// <summary>
        ///     Gibt an, ob das Form veränderte Daten enthält
        /// </summary>
        public bool IsDirty => checkBoxRepairStructure.Checked || !_lbOriginal.IsEqual(_lbWork);

        /// <summary>
        /// The order is fixed: controls and mode restrictions, optional template reset, norm and
        /// validator, data into the tabs, then the asynchronous access check, which can only narrow
        /// what InitForm allowed.
        /// </summary>
        private void FormLeistungsbuch_Load(object sender, EventArgs e)
        {
            _formIsLoading = true;
            InitForm();
            // This runs before the norm setup. If the user declines the template, _lbWork and
            // _formNormBase are replaced, and SetForm then shows the blank catalogue.
            ApplyTemplateOnNew();
            // initial=true only sets up the validator and control formats; the stored structure is
            // left as it is.
            SetFormToNorm(_formNormBase, true);
            SetForm();
            _formIsLoading = false;

            // These values hold the state InitForm chose for the mode. The access callback uses
            // them as the upper limit, so granting access never enables more than the mode allows.
            var modeTitle = Text;
            var textMode = devXEditorStaendigeVertragsbestimmungen.Mode;
            var notesMode = devXEditorNotes.Mode;
            var normAllowed = comboBoxNorm.Enabled;
            var repairAllowed = checkBoxRepairStructure.Enabled;

            // Local books have no targets to check. Any other book checks its folder and an info
            // file in that folder; for Nummer "AB" that file is "_AB.LBInfo".
            _access = new ResourceEditBinding(
                this,
                () => _lbWork.IsLocalLb()
                    ? Array.Empty<ResourceTarget>()
                    : new[]
                    {
                        new ResourceTarget(_lbWork.Path, ResourceOperation.Modify, true),
                        new ResourceTarget(Path.Combine(_lbWork.Path, "_" + _lbWork.Nummer + ".LBInfo"),
                            ResourceOperation.Modify, false)
                    },
                allowed =>
                {
                    _sharedReadOnly = !allowed;
                    // Edits need both file access and a mode other than View.
                    var editable =
                        allowed
                        && _actionMode != FormLbActionMode.View;
                    // Key data may be edited for a new book, a book that is not official, or when
                    // the configuration allows editing standard books.
                    var kenndatenEditable =
                        editable
                        && (_actionMode == FormLbActionMode.New
                            || !_lbOriginal.IsOfficialLb()
                            || Dc.ConfigPrg.EnableEditStandardLb);

                    _kucKd.ReadOnly = _kucErg.ReadOnly = !kenndatenEditable;
                    _kucKd.SetEnabled(kenndatenEditable);
                    _kucErg.SetEnabled(kenndatenEditable);
                    // When editable, the text editor gets back the mode InitForm set, which can
                    // itself be ReadOnly for an official book.
                    devXEditorStaendigeVertragsbestimmungen.Mode =
                        kenndatenEditable ? textMode : RichEditMode.ReadOnly;
                    devXEditorNotes.Mode = editable ? notesMode : RichEditMode.ReadOnly;
                    comboBoxNorm.Enabled = editable && normAllowed;
                    checkBoxRepairStructure.Enabled = editable && repairAllowed;
                    // The supplement cannot be deleted in EditAfterValidation mode, even with
                    // access granted.
                    buttonErgDelete.Enabled = editable && _actionMode != FormLbActionMode.EditAfterValidation;
                    // Edits made in the grid before the check finished are kept. A disabled grid
                    // holds no edits, and its disabled flag box would read as unchecked.
                    if (lbGliederungControl.Enabled)
                        lbGliederungControl.SaveGliederung(_lbWork.Structure);
                    // The structure grid is redrawn with the current structure and made read-only
                    // whenever editing is not allowed.
                    lbGliederungControl.SetForm(_lbWork.Structure, _formNormBase, !editable);

                    var res = new ComponentResourceManager(typeof(FormLeistungsbuch));
                    // The resource suffix is added only when access is denied; otherwise the title
                    // from InitForm is restored.
                    Text = modeTitle + (allowed ? "" : res.GetString("DirectoryReadOnly"));
                });

            // Not awaited. Until the callback runs, the controls keep the states set by InitForm.
            _ = _access.RefreshAsync();
        }

        /// <summary>
        /// Maps the norm to a validator type: A2063 becomes A2063_2015, B2063 becomes B2063, and
        /// any other norm gets Default.
        /// </summary>
        private void SetFormToNorm(Norm n, bool initial)
        {
            var validatorType = ValidatorType.Default;
            if (n == Norm.A2063)
            {
                validatorType = ValidatorType.A2063_2015;
            }
            else if (n == Norm.B2063)
            {
                validatorType = ValidatorType.B2063;
            }

            // InitForm has already run, so the control groups get a usable validator only through
            // the SetControlsToNorm calls below.
            _validator = Validator.InitializeValidator(Dc, validatorType, _ae);  

            _kucKd.SetControlsToNorm(n, _validator);
            _kucErg.SetControlsToNorm(n, _validator);

            #region initiale Struktur

            // On a user's norm change, the grid is saved first so that the new structure starts
            // from the lengths just entered.
            if (!initial)
            {
                SaveStruktur();
                if (n == Norm.B2063)
                {
                    // The B2063 layout is rebuilt from the current lengths of the Ulg, UUlg, base
                    // position and follow-up position levels.
                    _lbWork.Structure.InitB2063Structure(_lbWork.Structure.GetStructureLength(PosTyp.Ulg),
                        _lbWork.Structure.GetStructureLength(PosTyp.UUlg),
                        _lbWork.Structure.GetStructureLength(PosTyp.Grundposition),
                        _lbWork.Structure.GetStructureLength(PosTyp.Folgeposition));
                }
                else if (n == Norm.A2063)
                {
                    // The A2063 layout takes no lengths from the current structure.
                    _lbWork.Structure.InitA2063Structure();
                }
                SetStruktur();
            }

            #endregion
        }

        /// <summary>
        /// Runs only for New when a book was passed with a number. Answering No replaces the
        /// working copy with an empty book under Dc.ConfigSys.PathTexts, with norm None if
        /// GaebVersion is set and A2063 otherwise. _lbOriginal remains the object that was passed
        /// in.
        /// </summary>
        private void ApplyTemplateOnNew()
        {
            if ((_actionMode == FormLbActionMode.New) && !string.IsNullOrEmpty(_lbWork.Nummer))
            {
                if (AvaMessageBox.Show(string.Format(Properties.Resources.FormLeistungsbuch_QWantToUseSelectedLbAsTemplate,
                        _lbWork.Nummer), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    _lbWork = new Leistungsbuch(Dc.ConfigSys.PathTexts) { BasedOnNorm = Dc.ConfigSys.GaebVersion ? Norm.None : Norm.A2063 };
                    _formNormBase = _lbWork.BasedOnNorm;
                }
            }
        }

        /// <summary>
        /// Wires each control group to its tab's controls and applies the per-mode restrictions
        /// that Load later captures.
        /// </summary>
        private void InitForm()
        {
            _kucKd = new KenndatenUiControls
            {
                TbBezeichnung = textBoxBezeichnung,
                CbVersionDate = checkBoxVersionDate,
                DtpVersionDate = dateTimePickerVersionsDatum,
                TbVersionsnummer = textBoxVersionNumber,
                TbKennung = textBoxKennung,
                TbHerausgeber = textBoxHerausgeber,
                ECtrlHerausgeber = contactEditControl,
                TbDownloadUrl = textBoxUrl,
                TbTeilAusgabe = textBoxTeilausgabe,
                LBez = labelBezeichnung,
                LHer = labelHerausgeber,
                LUrl = labelUrl,
                LTeil = labelTeilausgabe,
                LKenn = labelLbKennung,
                LVers = labelVersionsnummer
            };
            // Main data are read-only in View, or for an official book opened with Edit when
            // editing standard books is not enabled.
            _kucKd.InitEvents(avaErrorProvider, _validator, _actionMode == FormLbActionMode.View
                                                            || (_lbOriginal != null
                                                                && _lbOriginal.IsOfficialLb()
                                                                && _actionMode == FormLbActionMode.Edit
                                                                && !Dc.ConfigPrg.EnableEditStandardLb));

            _kucErg = new KenndatenUiControls
            {
                TbBezeichnung = textBoxBezeichnungErg,
                CbVersionDate = checkBoxVersionDateErg,
                DtpVersionDate = dateTimePickerVersionsDatumErg,
                TbVersionsnummer = textBoxVersionNumberErg,
                TbKennung = textBoxKennungErg,
                TbHerausgeber = textBoxHerausgeberErg,
                ECtrlHerausgeber = contactEditControlErg,
                TbDownloadUrl = textBoxUrlErg,
                TbTeilAusgabe = textBoxTeilausgabeErg,
                LBez = labelBezeichnungErg,
                LHer = labelHerausgeberErg,
                LUrl = labelUrlErg,
                LTeil = labelTeilausgabeErg,
                LKenn = labelLbKennungErg,
                LVers = labelVersionsnummerErg
            };
            // The supplement rule leaves out the Edit check, so an official book's supplement is
            // read-only in every mode unless editing standard books is enabled.
            _kucErg.InitEvents(avaErrorProvider, _validator, _actionMode == FormLbActionMode.View
                                                      || (_lbOriginal != null
                                                          && _lbOriginal.IsOfficialLb()
                                                          && !Dc.ConfigPrg.EnableEditStandardLb));
            // Shows the norm passed in; SetStruktur later sets the combobox to the working copy's
            // norm.
            comboBoxNorm.InitializeComboBox(_formNormBase, false);
            lbGliederungControl.InitControl(Dc);
            parameterlistenSelectorControl1.InitControl(Dc);
            // Parameter lists are display only in this dialog.
            parameterlistenSelectorControl1.Editable = false;
            switch (_actionMode)
            {
                case FormLbActionMode.New:
                    Text = Properties.Resources.FormLeistungsbuch_FormTitle_NewLb;
                    break;

                case FormLbActionMode.Edit:
                    // The number of an existing book cannot be changed.
                    Text = Properties.Resources.FormLeistungsbuch_FormTitle_EditLb + _lbWork.Nummer;
                    textBoxLBNummer.ReadOnly = true;
                    if (_lbOriginal != null && _lbOriginal.IsOfficialLb() && !Dc.ConfigPrg.EnableEditStandardLb)
                    {
                        textBoxLBNummer.ReadOnly = true;
                        devXEditorStaendigeVertragsbestimmungen.Mode = RichEditMode.ReadOnly;
                    }

                    // Contact import and export are offered only in Edit and EditAfterValidation.
                    contactEditControl.AllowImport = contactEditControl.AllowExport = true;
                    contactEditControlErg.AllowImport = contactEditControlErg.AllowExport = true;
                    break;

                case FormLbActionMode.View:
                    Text = Properties.Resources.FormLeistungsbuch_FormTitle_ViewLb + _lbWork.Nummer;
                    comboBoxNorm.Enabled = false;
                    textBoxLBNummer.ReadOnly = true;
                    devXEditorStaendigeVertragsbestimmungen.Mode = RichEditMode.ReadOnly;
                    devXEditorNotes.Mode = RichEditMode.ReadOnly;
                    break;

                // No title is set here, so the designer's "Leistungsbuch" stays.
                case FormLbActionMode.EditAfterValidation:
                    comboBoxNorm.Enabled = false;
                    textBoxLBNummer.ReadOnly = true;
                    buttonErgDelete.Enabled = false;
                    buttonPrecede.Enabled = false;
                    contactEditControl.AllowImport = contactEditControl.AllowExport = true;
                    contactEditControlErg.AllowImport = contactEditControlErg.AllowExport = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Fills every tab from _lbWork. Both rich-text loads report into one AvaError, which is
        /// shown once at the end.
        /// </summary>
        private void SetForm()
        {
            var aeText = new AvaError("Formatierte Texte - LBKenndaten");

            textBoxLBNummer.Text = _lbWork.Nummer;

            SetKenndaten();
            SetVertragsbestimmungen(aeText);
            // The parameter selector gets a list holding only the working copy.
            parameterlistenSelectorControl1.SetData(null, new List<Leistungsbuch> { _lbWork }, null);
            SetErgaenzung();
            SetStruktur();
            SetNotiz(aeText);

            // SetVertragsbestimmungen and SetNotiz switch tabs while loading, so the start tab is
            // chosen last. EditParams opens on Parameter; every other mode opens on the key data.
            tabControl.SelectedTab = _actionMode == FormLbActionMode.EditParams ? tabPageParameter : tabPageKenndaten;
            aeText.ShowReportWhenError(Dc, "Fehler beim Laden der Texte");
        }

        private void SetKenndaten()
        {
            // Shows whichever data set _showPrecede selects.
            _kucKd.SetKenndaten(_showPrecede ? _lbWork.KenndatenLbPrecede : _lbWork.Kenndaten);
            _kucKd.SetHerausgeberControl(Dc);
        }

        private void SetVertragsbestimmungen(AvaError aeText)
        {
            tabControl.SelectedTab = tabPageLbBestimmugen;
            devXEditorStaendigeVertragsbestimmungen.SetText(Dc,
                _lbWork.LbBestimmungen, Dc.ConfigPrg.UiP.FLangtext, false, aeText,
                new IRefItem("Ständige Vertragsbestimmungen"), new TextIndexClass(_lbWork, "", "", PosHerkunft.Standard, "", "", "", "", "", false));
        }

        private void SetErgaenzung()
        {
            // An empty supplement removes its tab. Nothing in this form adds the tab back, and
            // SaveErgaenzung skips the supplement while the tab is missing.
            if (_lbWork.KenndatenErgaenzungsLb.IsEmpty() && tabControl.TabPages.Contains(tabPageErgaenzung))
            {
                tabControl.TabPages.Remove(tabPageErgaenzung);
            }

            _kucErg.SetKenndaten(_showPrecedeErg ? _lbWork.KenndatenErgaenzungsLbPrecede : _lbWork.KenndatenErgaenzungsLb);
            _kucErg.SetHerausgeberControl(Dc);
        }

        private void SetStruktur()
        {
            comboBoxNorm.Value = _lbWork.BasedOnNorm;
            // Read-only here only in View; the access callback may tighten this later.
            lbGliederungControl.SetForm(_lbWork.Structure, _formNormBase, _actionMode == FormLbActionMode.View);

            // The repair option is shown only when neither the chosen norm nor the original book's
            // norm is A2063.
            var visible = (_formNormBase != Norm.A2063) && (_lbOriginal.BasedOnNorm != Norm.A2063);
            checkBoxRepairStructure.Visible = visible;
            checkBoxRepairStructure.Enabled = visible && _actionMode != FormLbActionMode.New && _actionMode != FormLbActionMode.View;
            // Unchecked when disabled, so IsDirty and CommitChanges never act on a stale repair
            // request.
            if (!checkBoxRepairStructure.Enabled)
            {
                checkBoxRepairStructure.Checked = false;
            }
        }

        private void SetNotiz(AvaError aeText)
        {
            tabControl.SelectedTab = tabPageNotiz;
            devXEditorNotes.SetText(Dc,
                _lbWork.Notiz, Dc.ConfigPrg.UiP.FLangtext, false, aeText,
                new IRefItem($"LB {_lbWork.Nummer} / Notiz"),
                new TextIndexClass(_lbWork, "", "", PosHerkunft.Standard, "", "", "", "", "", false));
        }

        /// <summary>
        /// The number, structure and note are always taken from the controls. Key data, contract
        /// terms and the supplement are taken only under the same rule that makes them editable in
        /// the access callback.
        /// </summary>
        private void SaveForm()
        {
            _lbWork.Nummer = textBoxLBNummer.Text;
            if (_actionMode == FormLbActionMode.New || !_lbOriginal.IsOfficialLb() || Dc.ConfigPrg.EnableEditStandardLb)
            {
                SaveKenndaten();
                SaveVertragsbestimmungen();
                SaveErgaenzung();
            }

            SaveStruktur();
            SaveNotiz();
        }

        private void SaveKenndaten()
        {
            _kucKd.SaveKenndaten(_showPrecede ? _lbWork.KenndatenLbPrecede : _lbWork.Kenndaten);
        }

        private void SaveVertragsbestimmungen()
        {
            // A null result leaves the stored contract terms unchanged.
            var ret = devXEditorStaendigeVertragsbestimmungen.Save();
            if (ret != null)
            {
                _lbWork.LbBestimmungen = ret.LangtextInternal;
            }
        }

        private void SaveErgaenzung()
        {
            if (tabControl.TabPages.Contains(tabPageErgaenzung))
            {
                _kucErg.SaveKenndaten(_showPrecedeErg ? _lbWork.KenndatenErgaenzungsLbPrecede : _lbWork.KenndatenErgaenzungsLb);
            }
        }

        private void SaveStruktur()
        {
            // A book without a norm (None) is not offered by the selector, which then shows no
            // selection; the book keeps its norm rather than getting none at all (null).
            _lbWork.BasedOnNorm = comboBoxNorm.Value ?? _lbWork.BasedOnNorm;
            // Writes the grid's level settings into the working structure.
            lbGliederungControl.SaveGliederung(_lbWork.Structure);
        }

        private void SaveNotiz()
        {
            // A null result leaves the stored note unchanged.
            var ret = devXEditorNotes.Save();
            if (ret != null)
            {
                _lbWork.Notiz = ret.LangtextInternal;
            }
        }

        /// <summary>
        /// Returns false when the save failed and the dialog should stay open. Exceptions from
        /// either path reach the callers' catch blocks.
        /// </summary>
        private bool CommitChanges()
        {
            // Existing books whose structure changed, or that are flagged for repair, go through
            // the full structure change. Any other book only saves its info and updates the
            // original.
            if ((_actionMode != FormLbActionMode.New)
                && (checkBoxRepairStructure.Checked
                    || !_lbOriginal.Structure.IsEqual(_lbWork.Structure)))
            {
                // Strukturänderung
                var res = new ComponentResourceManager(typeof(FormLeistungsbuch));
                var aeChange = new AvaError(res.GetString("StructureChangeTitle"));
                using var laenge = new LengthyOperation(Dc, aeChange,
                    res.GetString("StructureChangeTitle"));
                // The form is disabled and closing is blocked while the change runs. The finally
                // block undoes both.
                _changingStructure = true;
                Enabled = false;
                try
                {
                    laenge.Show();
                    // The change runs on a worker thread. The DoEvents loop keeps the progress
                    // window painted until the task ends.
                    var changeTask = Task.Run(() => Dc.Ptm.ChangeStructure(_lbOriginal, _lbWork, _lvm, aeChange));

                    while (!changeTask.IsCompleted)
                    {
                        Application.DoEvents();
                    }
                    // GetResult returns the task's result, or rethrows an exception raised inside
                    // the change.
                    var saved = changeTask.GetAwaiter().GetResult();

                    laenge.Close();
                    aeChange.ShowReportWhenError(Dc, res.GetString("StructureChangeTitle"), false);

                    // On failure the report has already been shown and the dialog stays open.
                    if (!saved)
                    {
                        return false;
                    }

                    // Clears the repair request so IsDirty no longer reports changes.
                    checkBoxRepairStructure.Checked = false;

                }
                finally
                {
                    // Also closes the progress window when the change throws.
                    laenge.Close();
                    Enabled = true;
                    _changingStructure = false;
                }
            }
            else
            {
                // Books other than local ones first save their info. If that fails, the original
                // is left unchanged.
                if (!_lbWork.IsLocalLb())
                {
                    var ae = new AvaError(Properties.Resources.FormLeistungsbuch_UpdateLeistungsbuch);
                    var infoOnly = Dc.Ptm.TrySaveLbInfo(_lbWork, ae, false);
                    ae.ShowReportWhenError(Dc, Properties.Resources.FormLeistungsbuch_SaveFailed, false);
                    if (!infoOnly)
                    {
                        return false;
                    }
                }

                // Copies the working data into the caller's object.
                _lbOriginal.Update(_lbWork);
            }

            Globals.LbDictionary.UpdateIndex();
            // Local books are tracked in _lvm.LocalLBs and all other books in
            // Globals.LbDictionary. A book not yet in its collection is added and raises
            // AddedLeistungsbuch; a known book raises UpdatedLeistungsbuch.
            if (_lbOriginal.IsLocalLb())
            {
                if (!_lvm.LocalLBs.Contains(_lbOriginal))
                {
                    _lvm.LocalLBs.Add(_lbOriginal);
                    AddedLeistungsbuch?.Invoke(this, new EventArgsTyped<Leistungsbuch>(_lbOriginal));
                }
                else
                {
                    UpdatedLeistungsbuch?.Invoke(this, new EventArgsTyped<Leistungsbuch>(_lbOriginal));
                }
            }
            else
            {
                if (!Globals.LbDictionary.Contains(_lbOriginal))
                {
                    Globals.LbDictionary.Add(_lbOriginal);
                    AddedLeistungsbuch?.Invoke(this, new EventArgsTyped<Leistungsbuch>(_lbOriginal));
                }
                else
                {
                    UpdatedLeistungsbuch?.Invoke(this, new EventArgsTyped<Leistungsbuch>(_lbOriginal));
                }
            }

            return true;
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // Reset so the dialog stays open unless a commit succeeds.
            DialogResult = DialogResult.None;
            // In View, or without write access and without changes, the dialog closes without
            // saving or validating.
            if ((_actionMode == FormLbActionMode.View) || (_sharedReadOnly && !IsDirty))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // The controls are written into the working copy before validation, so checks and
            // commit see the entered values.
            SaveForm();

            #region Datenprüfung

            avaErrorProvider.ClearError();
            var lbs = LogicItemLoad.GetCurrentLeistungsbuchCol(_lvm);

            // The current book collection is passed only for New; other modes pass null.
            avaErrorProvider.SetError(textBoxLBNummer,
                Validator.CheckLeistungsbuchNumber(_lbWork.Nummer,
                    _actionMode == FormLbActionMode.New ? lbs : null, ""));

            _ae.ShowReportWhenError(Dc, "Validierung fehlgeschlagen!");

            #endregion Datenprüfung

            // Commits only when the error provider holds no errors.
            if (avaErrorProvider.Count == 0)
            {
                try
                {
                    if (CommitChanges())
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                catch (Exception ex)
                {
                    // An exception during commit is shown and the dialog stays open.
                    FormUtils.ShowMessageBoxError(ex.Message);
                }
            }
            else
            {
                FormUtils.ShowMessageBoxError(Properties.Resources.FormLeistungsbuch_FixErrorsToSave);
            }
        }

        /// <summary>
        /// Saves the shown set before flipping, so entries are not lost when switching between
        /// current and predecessor data. The button caption then names the set the next click will
        /// show.
        /// </summary>
        private void buttonPrecede_Click(object sender, EventArgs e)
        {
            SaveKenndaten();
            _showPrecede = !_showPrecede;
            SetKenndaten();
            buttonPrecede.Text = _showPrecede
                ? Properties.Resources.FormLeistungsbuch_LbDatenCurrent
                : Properties.Resources.FormLeistungsbuch_LbDatenPrecede;
        }
        /// <summary>
        /// Same toggle for the supplement, which saves only while its tab exists.
        /// </summary>
        private void buttonPrecedeErg_Click(object sender, EventArgs e)
        {
            SaveErgaenzung();
            _showPrecedeErg = !_showPrecedeErg;
            SetErgaenzung();
            buttonPrecedeErg.Text = _showPrecedeErg
                ? Properties.Resources.FormLeistungsbuch_LbDatenCurrent
                : Properties.Resources.FormLeistungsbuch_LbDatenPrecede;
        }

        /// <summary>
        /// async void, so any failure must be caught here; the catch below shows it as a message.
        /// </summary>
        private async void buttonErgDelete_Click(object sender, EventArgs e)
        {
            // Without write access the delete is ignored.
            if (_sharedReadOnly) return;
            try
            {
                if (AvaMessageBox.Show(Properties.Resources.FormLeistungsbuch_ConfirmDeleteErgLb
                        , ProductConfig.Instance.ProgramName
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                _aeErgDelete = new AvaError(Properties.Resources.FormLeistungsbuch_DeleteErgLb);
                _lengthyOp = new LengthyOperation(Dc, _aeErgDelete, "");
                _lengthyOp.Show();

                // The deletion runs on a worker thread while the progress window is shown.
                await Task.Run(() =>
                {
                    LogicItemDelete.RemoveErgaenzungFromLb(Dc, _lbWork, _aeErgDelete);
                });

                // Reloads the supplement; once its data are empty, this removes the supplement
                // tab.
                SetErgaenzung();

                #region Cursor

                _lengthyOp.Close();

                _aeErgDelete.ShowReportConfirmationOrError(Dc,
                    Properties.Resources.FormLeistungsbuch_DeleteErgLbSuccessful,
                    Properties.Resources.FormLeistungsbuch_DeleteErgLbFail);

                #endregion
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        /// Ignored during Load, where the combobox is set from code.
        /// </summary>
        private void comboBoxNorm_ValueChanged(object sender, EventArgsTyped<Norm> e)
        {
            if (_formIsLoading)
            {
                return;
            }

            // The form norm follows the combobox at once; the working copy's norm follows only in
            // SaveStruktur.
            _formNormBase = comboBoxNorm.Value;
            SetFormToNorm(e.Value, false);
        }

        /// <summary>
        /// Close is refused while a structure change runs. Otherwise the form is saved unless in
        /// View. A dirty form that was not closed by a successful OK, and that has no validation
        /// errors, prompts Yes/No/Cancel: Yes commits and stays open on failure or exception, No
        /// closes and drops the changes, Cancel stays open.
        /// </summary>
        private void FormLeistungsbuch_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_changingStructure)
            {
                e.Cancel = true;
                return;
            }

            if (_actionMode != FormLbActionMode.View)
            {
                SaveForm();
            }
            if (IsDirty && (DialogResult != DialogResult.OK) && (avaErrorProvider.Count == 0))
            {
                switch (AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;

                    case DialogResult.No:
                        return;
                }

                try
                {
                    if (!CommitChanges())
                    {
                        e.Cancel = true;
                    }
                }
                catch (Exception ex)
                {
                    FormUtils.ShowMessageBoxError(ex.Message);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Disabled tab pages cannot be selected.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex < 0)
            {
                return;
            }

            if (e.TabPage != null)
            {
                e.Cancel = !e.TabPage.Enabled;
            }
        }

        /// <summary>
        /// Checks the number on each user edit, with the same rule as the OK button.
        /// </summary>
        private void textBoxLBNummer_UserInputChanged(object sender, EventArgs e)
        {
            var control = sender as AbisTextBox;
            if (control == null)
            {
                return;
            }

            var lbs = LogicItemLoad.GetCurrentLeistungsbuchCol(_lvm);

            avaErrorProvider.SetError(control,
                Validator.CheckLeistungsbuchNumber(control.Text, _actionMode == FormLbActionMode.New ? lbs : null, ""));

            _ae.ShowReportWhenError(Dc, "Validierung fehlgeschlagen");
        }

        #region Dispose

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The progress window is owned by this form and released with it.
                _lengthyOp?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxVersionDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerVersionsDatum;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
        /// <summary>
        /// Uppercase entry of at most 2 characters, checked by textBoxLBNummer_UserInputChanged.
        /// </summary>
        private LanbeVio.UiControls.AbisTextBox textBoxLBNummer;
        private LanbeVio.UiControls.AvaButton buttonPrecede;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AbisNumberTextBox textBoxVersionNumber;
        private System.Windows.Forms.Label labelVersionsnummer;
        private LanbeVio.UiControls.AbisTextBox textBoxKennung;
        private System.Windows.Forms.Label labelLbKennung;
        private LanbeVio.UiControls.AbisTextBox textBoxBezeichnung;
        private System.Windows.Forms.Label labelBezeichnung;
        private LanbeVio.UiControls.AvaButton buttonErgDelete;
        /// <summary>
        /// Changes are handled by comboBoxNorm_ValueChanged.
        /// </summary>
        private LbNormSelector comboBoxNorm;
        private System.Windows.Forms.ToolTip toolTipAdditionsA2063;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label labelVersionsnummerErg;
        private System.Windows.Forms.Label labelLbKennungErg;
        private LanbeVio.UiControls.AbisTextBox textBoxKennungErg;
        private System.Windows.Forms.Label labelBezeichnungErg;
        private LanbeVio.UiControls.AbisTextBox textBoxBezeichnungErg;
        private System.Windows.Forms.CheckBox checkBoxVersionDateErg;
        private System.Windows.Forms.DateTimePicker dateTimePickerVersionsDatumErg;
        private LanbeVio.UiControls.AbisNumberTextBox textBoxVersionNumberErg;
        private LbGliederungControl lbGliederungControl;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageKenndaten;
        private System.Windows.Forms.TabPage tabPageErgaenzung;
        private System.Windows.Forms.TabPage tabPageStructure;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStructure;
        private System.Windows.Forms.CheckBox checkBoxRepairStructure;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelKenndaten;
        private System.Windows.Forms.Label labelHerausgeber;
        private LanbeVio.UiControls.AbisTextBox textBoxTeilausgabeErg;
        private System.Windows.Forms.Label labelUrl;
        private System.Windows.Forms.Label labelTeilausgabe;
        private LanbeVio.UiControls.AbisTextBox textBoxHerausgeber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelErgaenzung;
        private System.Windows.Forms.Label labelHerausgeberErg;
        private LanbeVio.UiControls.AbisTextBox textBoxTeilausgabe;
        private System.Windows.Forms.Label labelUrlErg;
        private LanbeVio.UiControls.AbisTextBox textBoxUrlErg;
        private System.Windows.Forms.Label labelTeilausgabeErg;
        private LanbeVio.UiControls.AbisTextBox textBoxHerausgeberErg;
        private LanbeVio.UiControls.AvaButton buttonPrecedeErg;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.TabPage tabPageNotiz;
        private AVALibrary.RichTextEdit.DevXEditor devXEditorNotes;
        private LanbeVio.UiControls.AbisTextBox textBoxUrl;
        private System.Windows.Forms.TabPage tabPageLbBestimmugen;
        private AVALibrary.RichTextEdit.DevXEditor devXEditorStaendigeVertragsbestimmungen;
        private System.Windows.Forms.Label label1;
        private AVALibrary.ContactUi.ContactEditControl contactEditControl;
        private AVALibrary.ContactUi.ContactEditControl contactEditControlErg;
        private System.Windows.Forms.TabPage tabPageParameter;
        private AVALibrary.ParamUi.ParameterlistenSelectorControl parameterlistenSelectorControl1;

        /// <summary>
        /// Builds the layout: the number on top, a tab control with six pages (key data, contract
        /// terms, parameters, supplement, structure, note) in the middle, and OK and Cancel below.
        /// OK is the AcceptButton. Cancel sets DialogResult.Cancel, so FormClosing may still ask
        /// whether to save.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLeistungsbuch));
            checkBoxRepairStructure = new System.Windows.Forms.CheckBox();
            label5 = new System.Windows.Forms.Label();
            checkBoxVersionDate = new System.Windows.Forms.CheckBox();
            dateTimePickerVersionsDatum = new System.Windows.Forms.DateTimePicker();
            textBoxLBNummer = new LanbeVio.UiControls.AbisTextBox();
            buttonPrecede = new LanbeVio.UiControls.AvaButton();
            buttonOkay = new LanbeVio.UiControls.AvaButton();
            textBoxVersionNumber = new LanbeVio.UiControls.AbisNumberTextBox();
            labelVersionsnummer = new System.Windows.Forms.Label();
            textBoxKennung = new LanbeVio.UiControls.AbisTextBox();
            labelLbKennung = new System.Windows.Forms.Label();
            textBoxBezeichnung = new LanbeVio.UiControls.AbisTextBox();
            labelBezeichnung = new System.Windows.Forms.Label();
            buttonErgDelete = new LanbeVio.UiControls.AvaButton();
            toolTipAdditionsA2063 = new System.Windows.Forms.ToolTip(components);
            avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            tabControl = new System.Windows.Forms.TabControl();
            tabPageKenndaten = new System.Windows.Forms.TabPage();
            tableLayoutPanelKenndaten = new System.Windows.Forms.TableLayoutPanel();
            labelHerausgeber = new System.Windows.Forms.Label();
            textBoxTeilausgabeErg = new LanbeVio.UiControls.AbisTextBox();
            labelUrl = new System.Windows.Forms.Label();
            textBoxUrl = new LanbeVio.UiControls.AbisTextBox();
            labelTeilausgabe = new System.Windows.Forms.Label();
            textBoxHerausgeber = new LanbeVio.UiControls.AbisTextBox();
            contactEditControl = new AVALibrary.ContactUi.ContactEditControl();
            tabPageLbBestimmugen = new System.Windows.Forms.TabPage();
            devXEditorStaendigeVertragsbestimmungen = new AVALibrary.RichTextEdit.DevXEditor();
            tabPageParameter = new System.Windows.Forms.TabPage();
            parameterlistenSelectorControl1 = new AVALibrary.ParamUi.ParameterlistenSelectorControl();
            tabPageErgaenzung = new System.Windows.Forms.TabPage();
            tableLayoutPanelErgaenzung = new System.Windows.Forms.TableLayoutPanel();
            labelHerausgeberErg = new System.Windows.Forms.Label();
            labelVersionsnummerErg = new System.Windows.Forms.Label();
            textBoxTeilausgabe = new LanbeVio.UiControls.AbisTextBox();
            labelUrlErg = new System.Windows.Forms.Label();
            textBoxUrlErg = new LanbeVio.UiControls.AbisTextBox();
            labelTeilausgabeErg = new System.Windows.Forms.Label();
            textBoxHerausgeberErg = new LanbeVio.UiControls.AbisTextBox();
            labelBezeichnungErg = new System.Windows.Forms.Label();
            textBoxBezeichnungErg = new LanbeVio.UiControls.AbisTextBox();
            checkBoxVersionDateErg = new System.Windows.Forms.CheckBox();
            dateTimePickerVersionsDatumErg = new System.Windows.Forms.DateTimePicker();
            textBoxVersionNumberErg = new LanbeVio.UiControls.AbisNumberTextBox();
            textBoxKennungErg = new LanbeVio.UiControls.AbisTextBox();
            labelLbKennungErg = new System.Windows.Forms.Label();
            buttonPrecedeErg = new LanbeVio.UiControls.AvaButton();
            contactEditControlErg = new AVALibrary.ContactUi.ContactEditControl();
            tabPageStructure = new System.Windows.Forms.TabPage();
            tableLayoutPanelStructure = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            lbGliederungControl = new LbGliederungControl();
            comboBoxNorm = new LbNormSelector();
            tabPageNotiz = new System.Windows.Forms.TabPage();
            devXEditorNotes = new AVALibrary.RichTextEdit.DevXEditor();
            dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(avaErrorProvider)).BeginInit();
            tableLayoutPanel.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageKenndaten.SuspendLayout();
            tableLayoutPanelKenndaten.SuspendLayout();
            tabPageLbBestimmugen.SuspendLayout();
            tabPageParameter.SuspendLayout();
            tabPageErgaenzung.SuspendLayout();
            tableLayoutPanelErgaenzung.SuspendLayout();
            tabPageStructure.SuspendLayout();
            tableLayoutPanelStructure.SuspendLayout();
            tabPageNotiz.SuspendLayout();
            SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(4, 6);
            label5.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(132, 21);
            label5.TabIndex = 49;
            label5.Text = "LB-Nummer (intern)";
            // 
            // checkBoxVersionDate
            // 
            checkBoxVersionDate.AutoSize = true;
            checkBoxVersionDate.Location = new System.Drawing.Point(3, 33);
            checkBoxVersionDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxVersionDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxVersionDate.Name = "checkBoxVersionDate";
            checkBoxVersionDate.Size = new System.Drawing.Size(104, 19);
            checkBoxVersionDate.TabIndex = 7;
            checkBoxVersionDate.Text = "Versionsdatum";
            checkBoxVersionDate.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerVersionsDatum
            // 
            dateTimePickerVersionsDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePickerVersionsDatum.Location = new System.Drawing.Point(123, 33);
            dateTimePickerVersionsDatum.Name = "dateTimePickerVersionsDatum";
            dateTimePickerVersionsDatum.Size = new System.Drawing.Size(148, 23);
            dateTimePickerVersionsDatum.TabIndex = 8;
            // 
            // textBoxLBNummer
            // 
            textBoxLBNummer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            textBoxLBNummer.DelayedTextChangedTimeout = 3000;
            textBoxLBNummer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxLBNummer.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxLBNummer.Location = new System.Drawing.Point(143, 3);
            textBoxLBNummer.MaxLength = 2;
            textBoxLBNummer.Name = "textBoxLBNummer";
            textBoxLBNummer.TabIndex = 2;
            textBoxLBNummer.UserInputChanged += textBoxLBNummer_UserInputChanged;
            // 
            // buttonPrecede
            // 
            tableLayoutPanelKenndaten.SetColumnSpan(buttonPrecede, 2);
            buttonPrecede.Location = new System.Drawing.Point(690, 153);
            buttonPrecede.Name = "buttonPrecede";
            buttonPrecede.Role = LanbeVio.UiControls.ButtonRole.Secondary;
            buttonPrecede.TabIndex = 15;
            buttonPrecede.Text = "Vorgängerversion >>";
            buttonPrecede.UseVisualStyleBackColor = true;
            buttonPrecede.Click += buttonPrecede_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(700, 441);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 17;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // textBoxVersionNumber
            // 
            textBoxVersionNumber.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxVersionNumber.DecimalDigits = 0;
            textBoxVersionNumber.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxVersionNumber.DelayedTextChangedTimeout = 3000;
            textBoxVersionNumber.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxVersionNumber.Location = new System.Drawing.Point(790, 33);
            textBoxVersionNumber.MaxLength = 3;
            textBoxVersionNumber.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxVersionNumber.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxVersionNumber.Name = "textBoxVersionNumber";
            textBoxVersionNumber.Size = new System.Drawing.Size(46, 24);
            textBoxVersionNumber.TabIndex = 12;
            // 
            // labelVersionsnummer
            // 
            labelVersionsnummer.AutoSize = true;
            labelVersionsnummer.Location = new System.Drawing.Point(691, 36);
            labelVersionsnummer.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            labelVersionsnummer.Name = "labelVersionsnummer";
            labelVersionsnummer.Size = new System.Drawing.Size(92, 21);
            labelVersionsnummer.TabIndex = 38;
            labelVersionsnummer.Text = "Versionsnummer";
            // 
            // textBoxKennung
            // 
            textBoxKennung.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            textBoxKennung.DelayedTextChangedTimeout = 3000;
            textBoxKennung.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxKennung.Location = new System.Drawing.Point(790, 3);
            textBoxKennung.MaxLength = 20;
            textBoxKennung.Name = "textBoxKennung";
            textBoxKennung.Size = new System.Drawing.Size(92, 24);
            textBoxKennung.TabIndex = 4;
            // 
            // labelLbKennung
            // 
            labelLbKennung.AutoSize = true;
            labelLbKennung.Location = new System.Drawing.Point(691, 6);
            labelLbKennung.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            labelLbKennung.Name = "labelLbKennung";
            labelLbKennung.Size = new System.Drawing.Size(55, 15);
            labelLbKennung.TabIndex = 36;
            labelLbKennung.Text = "Kennung";
            // 
            // textBoxBezeichnung
            // 
            textBoxBezeichnung.DelayedTextChangedTimeout = 3000;
            textBoxBezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBezeichnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxBezeichnung.Location = new System.Drawing.Point(123, 3);
            textBoxBezeichnung.Name = "textBoxBezeichnung";
            textBoxBezeichnung.TabIndex = 3;
            // 
            // labelBezeichnung
            // 
            labelBezeichnung.AutoSize = true;
            labelBezeichnung.Location = new System.Drawing.Point(4, 6);
            labelBezeichnung.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            labelBezeichnung.Name = "labelBezeichnung";
            labelBezeichnung.Size = new System.Drawing.Size(75, 15);
            labelBezeichnung.TabIndex = 29;
            labelBezeichnung.Text = "Bezeichnung";
            // 
            // buttonErgDelete
            // 
            buttonErgDelete.Location = new System.Drawing.Point(764, 123);
            buttonErgDelete.Name = "buttonErgDelete";
            buttonErgDelete.Role = LanbeVio.UiControls.ButtonRole.Tertiary;
            buttonErgDelete.TabIndex = 53;
            buttonErgDelete.Text = resources.GetString("buttonErgDelete.Text");
            buttonErgDelete.UseVisualStyleBackColor = true;
            buttonErgDelete.Click += buttonErgDelete_Click;
            // 
            // toolTipAdditionsA2063
            // 
            toolTipAdditionsA2063.IsBalloon = true;
            toolTipAdditionsA2063.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            toolTipAdditionsA2063.ToolTipTitle = "Ergänzungen A 2063 - Version 2015";
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(806, 441);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 18;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel.Controls.Add(label5, 0, 0);
            tableLayoutPanel.Controls.Add(textBoxLBNummer, 1, 0);
            tableLayoutPanel.Controls.Add(tabControl, 0, 1);
            tableLayoutPanel.Controls.Add(buttonCancel, 3, 2);
            tableLayoutPanel.Controls.Add(buttonOkay, 2, 2);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(909, 468);
            tableLayoutPanel.TabIndex = 69;

            // 
            // tabControl
            // 
            tableLayoutPanel.SetColumnSpan(tabControl, 4);
            tabControl.Controls.Add(tabPageKenndaten);
            tabControl.Controls.Add(tabPageLbBestimmugen);
            tabControl.Controls.Add(tabPageParameter);
            tabControl.Controls.Add(tabPageErgaenzung);
            tabControl.Controls.Add(tabPageStructure);
            tabControl.Controls.Add(tabPageNotiz);
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(3, 33);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(903, 402);
            tabControl.TabIndex = 79;
            tabControl.Selecting += tabControl_Selecting;
            // 
            // tabPageKenndaten
            // 
            tabPageKenndaten.Controls.Add(tableLayoutPanelKenndaten);
            tabPageKenndaten.Location = new System.Drawing.Point(4, 24);
            tabPageKenndaten.Name = "tabPageKenndaten";
            tabPageKenndaten.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageKenndaten.Size = new System.Drawing.Size(895, 374);
            tabPageKenndaten.TabIndex = 0;
            tabPageKenndaten.Text = "Kenndaten";
            tabPageKenndaten.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelKenndaten
            // 
            tableLayoutPanelKenndaten.ColumnCount = 4;
            tableLayoutPanelKenndaten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanelKenndaten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelKenndaten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanelKenndaten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanelKenndaten.Controls.Add(labelHerausgeber, 0, 2);
            tableLayoutPanelKenndaten.Controls.Add(textBoxTeilausgabe, 1, 4);
            tableLayoutPanelKenndaten.Controls.Add(labelUrl, 0, 3);
            tableLayoutPanelKenndaten.Controls.Add(textBoxKennung, 3, 0);
            tableLayoutPanelKenndaten.Controls.Add(labelLbKennung, 2, 0);
            tableLayoutPanelKenndaten.Controls.Add(textBoxBezeichnung, 1, 0);
            tableLayoutPanelKenndaten.Controls.Add(dateTimePickerVersionsDatum, 1, 1);
            tableLayoutPanelKenndaten.Controls.Add(checkBoxVersionDate, 0, 1);
            tableLayoutPanelKenndaten.Controls.Add(labelBezeichnung, 0, 0);
            tableLayoutPanelKenndaten.Controls.Add(textBoxUrl, 1, 3);
            tableLayoutPanelKenndaten.Controls.Add(textBoxVersionNumber, 3, 1);
            tableLayoutPanelKenndaten.Controls.Add(labelVersionsnummer, 2, 1);
            tableLayoutPanelKenndaten.Controls.Add(labelTeilausgabe, 0, 4);
            tableLayoutPanelKenndaten.Controls.Add(textBoxHerausgeber, 1, 2);
            tableLayoutPanelKenndaten.Controls.Add(buttonPrecede, 2, 5);
            tableLayoutPanelKenndaten.Controls.Add(contactEditControl, 2, 2);
            tableLayoutPanelKenndaten.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelKenndaten.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanelKenndaten.Name = "tableLayoutPanelKenndaten";
            tableLayoutPanelKenndaten.RowCount = 6;
            tableLayoutPanelKenndaten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelKenndaten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelKenndaten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelKenndaten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelKenndaten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelKenndaten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelKenndaten.Size = new System.Drawing.Size(887, 368);
            tableLayoutPanelKenndaten.TabIndex = 74;
            // 
            // labelHerausgeber
            // 
            labelHerausgeber.AutoSize = true;
            labelHerausgeber.Location = new System.Drawing.Point(4, 66);
            labelHerausgeber.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            labelHerausgeber.Name = "labelHerausgeber";
            labelHerausgeber.Size = new System.Drawing.Size(74, 15);
            labelHerausgeber.TabIndex = 71;
            labelHerausgeber.Text = "Herausgeber";
            // 
            // textBoxTeilausgabeErg
            // 
            textBoxTeilausgabeErg.DelayedTextChangedTimeout = 3000;
            textBoxTeilausgabeErg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTeilausgabeErg.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxTeilausgabeErg.Location = new System.Drawing.Point(123, 123);
            textBoxTeilausgabeErg.MaxLength = 60;
            textBoxTeilausgabeErg.Name = "textBoxTeilausgabeErg";
            textBoxTeilausgabeErg.TabIndex = 4;
            // 
            // labelUrl
            // 
            labelUrl.AutoSize = true;
            labelUrl.Location = new System.Drawing.Point(4, 96);
            labelUrl.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            labelUrl.Name = "labelUrl";
            labelUrl.Size = new System.Drawing.Size(85, 15);
            labelUrl.TabIndex = 60;
            labelUrl.Text = "Download URL";
            // 
            // textBoxUrl
            // 
            textBoxUrl.DelayedTextChangedTimeout = 3000;
            textBoxUrl.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxUrl.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxUrl.Location = new System.Drawing.Point(123, 93);
            textBoxUrl.MaxLength = 256;
            textBoxUrl.Name = "textBoxUrl";
            textBoxUrl.TabIndex = 3;
            // 
            // labelTeilausgabe
            // 
            labelTeilausgabe.AutoSize = true;
            labelTeilausgabe.Location = new System.Drawing.Point(4, 126);
            labelTeilausgabe.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            labelTeilausgabe.Name = "labelTeilausgabe";
            labelTeilausgabe.Size = new System.Drawing.Size(93, 15);
            labelTeilausgabe.TabIndex = 61;
            labelTeilausgabe.Text = "Bez. Teilausgabe";
            // 
            // textBoxHerausgeber
            // 
            textBoxHerausgeber.DelayedTextChangedTimeout = 3000;
            textBoxHerausgeber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxHerausgeber.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxHerausgeber.Location = new System.Drawing.Point(123, 63);
            textBoxHerausgeber.Name = "textBoxHerausgeber";
            textBoxHerausgeber.TabIndex = 1;
            // 
            // contactEditControl
            // 
            contactEditControl.AllowExport = false;
            contactEditControl.AllowImport = false;
            contactEditControl.Location = new System.Drawing.Point(687, 60);
            contactEditControl.Margin = new System.Windows.Forms.Padding(0);
            contactEditControl.Name = "contactEditControl";
            contactEditControl.ReadOnly = false;
            contactEditControl.ShowContactEdit = false;
            contactEditControl.Size = new System.Drawing.Size(100, 30);
            contactEditControl.TabIndex = 72;
            // 
            // tabPageLbBestimmugen
            // 
            tabPageLbBestimmugen.Controls.Add(devXEditorStaendigeVertragsbestimmungen);
            tabPageLbBestimmugen.Location = new System.Drawing.Point(4, 24);
            tabPageLbBestimmugen.Name = "tabPageLbBestimmugen";
            tabPageLbBestimmugen.Size = new System.Drawing.Size(895, 374);
            tabPageLbBestimmugen.TabIndex = 4;
            tabPageLbBestimmugen.Text = "Ständige Vertragsbestimmungen";
            tabPageLbBestimmugen.UseVisualStyleBackColor = true;
            // 
            // devXEditorStaendigeVertragsbestimmungen
            // 
            devXEditorStaendigeVertragsbestimmungen.AcceptsEscape = true;
            devXEditorStaendigeVertragsbestimmungen.Dock = System.Windows.Forms.DockStyle.Fill;
            devXEditorStaendigeVertragsbestimmungen.Location = new System.Drawing.Point(0, 0);
            devXEditorStaendigeVertragsbestimmungen.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            devXEditorStaendigeVertragsbestimmungen.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.Default;
            devXEditorStaendigeVertragsbestimmungen.Name = "devXEditorStaendigeVertragsbestimmungen";
            devXEditorStaendigeVertragsbestimmungen.Size = new System.Drawing.Size(895, 374);
            devXEditorStaendigeVertragsbestimmungen.TabIndex = 0;
            // 
            // tabPageParameter
            // 
            tabPageParameter.Controls.Add(parameterlistenSelectorControl1);
            tabPageParameter.Location = new System.Drawing.Point(4, 24);
            tabPageParameter.Name = "tabPageParameter";
            tabPageParameter.Size = new System.Drawing.Size(895, 374);
            tabPageParameter.TabIndex = 5;
            tabPageParameter.Text = "Parameter";
            tabPageParameter.UseVisualStyleBackColor = true;
            // 
            // parameterlistenSelectorControl1
            // 
            parameterlistenSelectorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            parameterlistenSelectorControl1.Editable = false;
            parameterlistenSelectorControl1.Location = new System.Drawing.Point(0, 0);
            parameterlistenSelectorControl1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            parameterlistenSelectorControl1.Name = "parameterlistenSelectorControl1";
            parameterlistenSelectorControl1.ShowDetailPanel = true;
            parameterlistenSelectorControl1.Size = new System.Drawing.Size(895, 374);
            parameterlistenSelectorControl1.TabIndex = 0;
            // 
            // tabPageErgaenzung
            // 
            tabPageErgaenzung.Controls.Add(tableLayoutPanelErgaenzung);
            tabPageErgaenzung.Location = new System.Drawing.Point(4, 24);
            tabPageErgaenzung.Name = "tabPageErgaenzung";
            tabPageErgaenzung.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageErgaenzung.Size = new System.Drawing.Size(895, 374);
            tabPageErgaenzung.TabIndex = 1;
            tabPageErgaenzung.Text = "Ergänzung";
            tabPageErgaenzung.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelErgaenzung
            // 
            tableLayoutPanelErgaenzung.ColumnCount = 4;
            tableLayoutPanelErgaenzung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanelErgaenzung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelErgaenzung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanelErgaenzung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 186F));
            tableLayoutPanelErgaenzung.Controls.Add(labelHerausgeberErg, 0, 2);
            tableLayoutPanelErgaenzung.Controls.Add(labelVersionsnummerErg, 2, 1);
            tableLayoutPanelErgaenzung.Controls.Add(textBoxTeilausgabeErg, 1, 4);
            tableLayoutPanelErgaenzung.Controls.Add(labelUrlErg, 0, 3);
            tableLayoutPanelErgaenzung.Controls.Add(textBoxUrlErg, 1, 3);
            tableLayoutPanelErgaenzung.Controls.Add(labelTeilausgabeErg, 0, 4);
            tableLayoutPanelErgaenzung.Controls.Add(textBoxHerausgeberErg, 1, 2);
            tableLayoutPanelErgaenzung.Controls.Add(labelBezeichnungErg, 0, 0);
            tableLayoutPanelErgaenzung.Controls.Add(textBoxBezeichnungErg, 1, 0);
            tableLayoutPanelErgaenzung.Controls.Add(checkBoxVersionDateErg, 0, 1);
            tableLayoutPanelErgaenzung.Controls.Add(dateTimePickerVersionsDatumErg, 1, 1);
            tableLayoutPanelErgaenzung.Controls.Add(textBoxVersionNumberErg, 3, 1);
            tableLayoutPanelErgaenzung.Controls.Add(textBoxKennungErg, 3, 0);
            tableLayoutPanelErgaenzung.Controls.Add(labelLbKennungErg, 2, 0);
            tableLayoutPanelErgaenzung.Controls.Add(buttonErgDelete, 3, 4);
            tableLayoutPanelErgaenzung.Controls.Add(buttonPrecedeErg, 3, 5);
            tableLayoutPanelErgaenzung.Controls.Add(contactEditControlErg, 2, 2);
            tableLayoutPanelErgaenzung.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelErgaenzung.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanelErgaenzung.Name = "tableLayoutPanelErgaenzung";
            tableLayoutPanelErgaenzung.RowCount = 7;
            tableLayoutPanelErgaenzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelErgaenzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelErgaenzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelErgaenzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelErgaenzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelErgaenzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelErgaenzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelErgaenzung.Size = new System.Drawing.Size(887, 368);
            tableLayoutPanelErgaenzung.TabIndex = 73;
            // 
            // labelHerausgeberErg
            // 
            labelHerausgeberErg.AutoSize = true;
            labelHerausgeberErg.Location = new System.Drawing.Point(4, 66);
            labelHerausgeberErg.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            labelHerausgeberErg.Name = "labelHerausgeberErg";
            labelHerausgeberErg.Size = new System.Drawing.Size(74, 15);
            labelHerausgeberErg.TabIndex = 71;
            labelHerausgeberErg.Text = "Herausgeber";
            // 
            // labelVersionsnummerErg
            // 
            labelVersionsnummerErg.AutoSize = true;
            labelVersionsnummerErg.Location = new System.Drawing.Point(645, 36);
            labelVersionsnummerErg.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            labelVersionsnummerErg.Name = "labelVersionsnummerErg";
            labelVersionsnummerErg.Size = new System.Drawing.Size(96, 15);
            labelVersionsnummerErg.TabIndex = 70;
            labelVersionsnummerErg.Text = "Versionsnummer";
            // 
            // textBoxTeilausgabe
            // 
            textBoxTeilausgabe.DelayedTextChangedTimeout = 3000;
            textBoxTeilausgabe.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTeilausgabe.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxTeilausgabe.Location = new System.Drawing.Point(123, 123);
            textBoxTeilausgabe.MaxLength = 60;
            textBoxTeilausgabe.Name = "textBoxTeilausgabe";
            textBoxTeilausgabe.TabIndex = 4;
            // 
            // labelUrlErg
            // 
            labelUrlErg.AutoSize = true;
            labelUrlErg.Location = new System.Drawing.Point(4, 96);
            labelUrlErg.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            labelUrlErg.Name = "labelUrlErg";
            labelUrlErg.Size = new System.Drawing.Size(85, 15);
            labelUrlErg.TabIndex = 60;
            labelUrlErg.Text = "Download URL";
            // 
            // textBoxUrlErg
            // 
            textBoxUrlErg.DelayedTextChangedTimeout = 3000;
            textBoxUrlErg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxUrlErg.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxUrlErg.Location = new System.Drawing.Point(123, 93);
            textBoxUrlErg.MaxLength = 256;
            textBoxUrlErg.Name = "textBoxUrlErg";
            textBoxUrlErg.TabIndex = 3;
            // 
            // labelTeilausgabeErg
            // 
            labelTeilausgabeErg.AutoSize = true;
            labelTeilausgabeErg.Location = new System.Drawing.Point(4, 126);
            labelTeilausgabeErg.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            labelTeilausgabeErg.Name = "labelTeilausgabeErg";
            labelTeilausgabeErg.Size = new System.Drawing.Size(93, 15);
            labelTeilausgabeErg.TabIndex = 61;
            labelTeilausgabeErg.Text = "Bez. Teilausgabe";
            // 
            // textBoxHerausgeberErg
            // 
            textBoxHerausgeberErg.DelayedTextChangedTimeout = 3000;
            textBoxHerausgeberErg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxHerausgeberErg.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxHerausgeberErg.Location = new System.Drawing.Point(123, 63);
            textBoxHerausgeberErg.Name = "textBoxHerausgeberErg";
            textBoxHerausgeberErg.TabIndex = 1;
            // 
            // labelBezeichnungErg
            // 
            labelBezeichnungErg.AutoSize = true;
            labelBezeichnungErg.Location = new System.Drawing.Point(4, 6);
            labelBezeichnungErg.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            labelBezeichnungErg.Name = "labelBezeichnungErg";
            labelBezeichnungErg.Size = new System.Drawing.Size(75, 15);
            labelBezeichnungErg.TabIndex = 73;
            labelBezeichnungErg.Text = "Bezeichnung";
            // 
            // textBoxBezeichnungErg
            // 
            textBoxBezeichnungErg.DelayedTextChangedTimeout = 3000;
            textBoxBezeichnungErg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBezeichnungErg.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxBezeichnungErg.Location = new System.Drawing.Point(123, 3);
            textBoxBezeichnungErg.Name = "textBoxBezeichnungErg";
            textBoxBezeichnungErg.TabIndex = 5;
            // 
            // checkBoxVersionDateErg
            // 
            checkBoxVersionDateErg.AutoSize = true;
            checkBoxVersionDateErg.Location = new System.Drawing.Point(3, 33);
            checkBoxVersionDateErg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxVersionDateErg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxVersionDateErg.Name = "checkBoxVersionDateErg";
            checkBoxVersionDateErg.Size = new System.Drawing.Size(104, 19);
            checkBoxVersionDateErg.TabIndex = 10;
            checkBoxVersionDateErg.Text = "Versionsdatum";
            checkBoxVersionDateErg.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerVersionsDatumErg
            // 
            dateTimePickerVersionsDatumErg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePickerVersionsDatumErg.Location = new System.Drawing.Point(123, 33);
            dateTimePickerVersionsDatumErg.Name = "dateTimePickerVersionsDatumErg";
            dateTimePickerVersionsDatumErg.Size = new System.Drawing.Size(148, 23);
            dateTimePickerVersionsDatumErg.TabIndex = 11;
            // 
            // textBoxVersionNumberErg
            // 
            textBoxVersionNumberErg.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxVersionNumberErg.DecimalDigits = 0;
            textBoxVersionNumberErg.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxVersionNumberErg.DelayedTextChangedTimeout = 3000;
            textBoxVersionNumberErg.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxVersionNumberErg.Location = new System.Drawing.Point(764, 33);
            textBoxVersionNumberErg.MaxLength = 3;
            textBoxVersionNumberErg.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxVersionNumberErg.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxVersionNumberErg.Name = "textBoxVersionNumberErg";
            textBoxVersionNumberErg.Size = new System.Drawing.Size(46, 24);
            textBoxVersionNumberErg.TabIndex = 77;
            // 
            // textBoxKennungErg
            // 
            textBoxKennungErg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            textBoxKennungErg.DelayedTextChangedTimeout = 3000;
            textBoxKennungErg.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxKennungErg.Location = new System.Drawing.Point(764, 3);
            textBoxKennungErg.MaxLength = 20;
            textBoxKennungErg.Name = "textBoxKennungErg";
            textBoxKennungErg.Size = new System.Drawing.Size(109, 24);
            textBoxKennungErg.TabIndex = 6;
            // 
            // labelLbKennungErg
            // 
            labelLbKennungErg.AutoSize = true;
            labelLbKennungErg.Location = new System.Drawing.Point(645, 6);
            labelLbKennungErg.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            labelLbKennungErg.Name = "labelLbKennungErg";
            labelLbKennungErg.Size = new System.Drawing.Size(55, 15);
            labelLbKennungErg.TabIndex = 71;
            labelLbKennungErg.Text = "Kennung";
            // 
            // buttonPrecedeErg
            // 
            buttonPrecedeErg.Location = new System.Drawing.Point(764, 153);
            buttonPrecedeErg.Name = "buttonPrecedeErg";
            buttonPrecedeErg.Role = LanbeVio.UiControls.ButtonRole.Secondary;
            buttonPrecedeErg.TabIndex = 78;
            buttonPrecedeErg.Text = "Vorgängerversion >>";
            buttonPrecedeErg.UseVisualStyleBackColor = true;
            buttonPrecedeErg.Click += buttonPrecedeErg_Click;
            // 
            // contactEditControlErg
            // 
            contactEditControlErg.AllowExport = false;
            contactEditControlErg.AllowImport = false;
            contactEditControlErg.Location = new System.Drawing.Point(641, 60);
            contactEditControlErg.Margin = new System.Windows.Forms.Padding(0);
            contactEditControlErg.Name = "contactEditControlErg";
            contactEditControlErg.ReadOnly = false;
            contactEditControlErg.ShowContactEdit = false;
            contactEditControlErg.Size = new System.Drawing.Size(115, 30);
            contactEditControlErg.TabIndex = 79;
            // 
            // tabPageStructure
            // 
            tabPageStructure.Controls.Add(tableLayoutPanelStructure);
            tableLayoutPanelStructure.ColumnCount = 2;
            tableLayoutPanelStructure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanelStructure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelStructure.Controls.Add(label1, 0, 0);
            tableLayoutPanelStructure.Controls.Add(comboBoxNorm, 1, 0);
            tableLayoutPanelStructure.Controls.Add(lbGliederungControl, 0, 1);
            tableLayoutPanelStructure.Controls.Add(checkBoxRepairStructure, 0, 2);
            tableLayoutPanelStructure.SetColumnSpan(lbGliederungControl, 2);
            tableLayoutPanelStructure.SetColumnSpan(checkBoxRepairStructure, 2);
            tableLayoutPanelStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelStructure.Name = "tableLayoutPanelStructure";
            tableLayoutPanelStructure.RowCount = 3;
            tableLayoutPanelStructure.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelStructure.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelStructure.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanelStructure.TabIndex = 0;
            // 
            // checkBoxRepairStructure
            // 
            checkBoxRepairStructure.AutoSize = true;
            checkBoxRepairStructure.Location = new System.Drawing.Point(8, 343);
            checkBoxRepairStructure.Name = "checkBoxRepairStructure";
            checkBoxRepairStructure.TabIndex = 80;
            checkBoxRepairStructure.Text = resources.GetString("checkBoxRepairStructure.Text");
            // 
            // tabPageStructure
            // 
            tabPageStructure.Location = new System.Drawing.Point(4, 24);
            tabPageStructure.Name = "tabPageStructure";
            tabPageStructure.Size = new System.Drawing.Size(895, 374);
            tabPageStructure.TabIndex = 2;
            tabPageStructure.Text = "Gliederung";
            tabPageStructure.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(21, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(38, 15);
            label1.TabIndex = 79;
            label1.Text = "Norm";
            // 
            // lbGliederungControl
            // 
            lbGliederungControl.Dock = System.Windows.Forms.DockStyle.Fill;
            lbGliederungControl.Location = new System.Drawing.Point(0, 46);
            lbGliederungControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            lbGliederungControl.Name = "lbGliederungControl";
            lbGliederungControl.Size = new System.Drawing.Size(892, 288);
            lbGliederungControl.TabIndex = 78;
            // 
            // comboBoxNorm
            // 
            comboBoxNorm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            comboBoxNorm.BackColor = System.Drawing.SystemColors.Control;
            comboBoxNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxNorm.HideArrowOnReadonly = true;
            comboBoxNorm.Location = new System.Drawing.Point(64, 16);
            comboBoxNorm.Margin = new System.Windows.Forms.Padding(2);
            comboBoxNorm.MaximumSize = new System.Drawing.Size(0, 0);
            comboBoxNorm.Name = "comboBoxNorm";
            comboBoxNorm.ReadOnly = false;
            comboBoxNorm.Size = new System.Drawing.Size(180, 23);
            comboBoxNorm.TabIndex = 1;
            comboBoxNorm.ValueChanged += comboBoxNorm_ValueChanged;
            // 
            // tabPageNotiz
            // 
            tabPageNotiz.Controls.Add(devXEditorNotes);
            tabPageNotiz.Location = new System.Drawing.Point(4, 24);
            tabPageNotiz.Name = "tabPageNotiz";
            tabPageNotiz.Size = new System.Drawing.Size(895, 374);
            tabPageNotiz.TabIndex = 3;
            tabPageNotiz.Text = "Notiz";
            tabPageNotiz.UseVisualStyleBackColor = true;
            // 
            // devXEditorNotes
            // 
            devXEditorNotes.AcceptsEscape = true;
            devXEditorNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            devXEditorNotes.Location = new System.Drawing.Point(0, 0);
            devXEditorNotes.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            devXEditorNotes.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.Default;
            devXEditorNotes.Name = "devXEditorNotes";
            devXEditorNotes.Size = new System.Drawing.Size(895, 374);
            devXEditorNotes.TabIndex = 0;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePicker1.Location = new System.Drawing.Point(123, 30);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new System.Drawing.Size(127, 23);
            dateTimePicker1.TabIndex = 11;
            // 
            // FormLeistungsbuch
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(909, 468);
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormLeistungsbuch";
            Text = "Leistungsbuch";
            FormClosing += FormLeistungsbuch_FormClosing;
            Load += FormLeistungsbuch_Load;
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tabControl.ResumeLayout(false);
            tabPageKenndaten.ResumeLayout(false);
            tableLayoutPanelKenndaten.ResumeLayout(false);
            tableLayoutPanelKenndaten.PerformLayout();
            tabPageLbBestimmugen.ResumeLayout(false);
            tabPageParameter.ResumeLayout(false);
            tabPageErgaenzung.ResumeLayout(false);
            tableLayoutPanelErgaenzung.ResumeLayout(false);
            tableLayoutPanelErgaenzung.PerformLayout();
            tableLayoutPanelStructure.ResumeLayout(false);
            tableLayoutPanelStructure.PerformLayout();
            tabPageStructure.ResumeLayout(false);
            tabPageStructure.PerformLayout();
            tabPageNotiz.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }



        /// <summary>
        /// Bundles the controls of one key data set, so the same load, save and validation code
        /// serves both the main tab and the supplement tab. InitForm fills the control fields,
        /// InitEvents wires the handlers, and SetControlsToNorm supplies the validator.
        /// </summary>
        internal class KenndatenUiControls
        {
            /// <summary>
            /// The error provider shown by every field handler in this group.
            /// </summary>
            internal AvaErrorProvider AvaErrorProvider;
            internal Validator Validator;
            /// <summary>
            /// Set by InitEvents and by the access callback. SetKenndaten, DateChanged and the
            /// contact dialog all respect it.
            /// </summary>
            internal bool ReadOnly;

            /// <summary>
            /// The publisher's contact data are held here between SetKenndaten and SaveKenndaten;
            /// the contact dialog and the contact control work on these objects.
            /// </summary>
            internal ContactInfoFirma HerausgeberFirma;
            internal ContactInfoPerson HerausgeberPerson;

            internal AbisTextBox TbBezeichnung;
            internal CheckBox CbVersionDate;
            internal DateTimePicker DtpVersionDate;
            internal AbisNumberTextBox TbVersionsnummer;
            internal AbisTextBox TbKennung;
            internal AbisTextBox TbHerausgeber;
            internal AVALibrary.ContactUi.ContactEditControl ECtrlHerausgeber;
            internal AbisTextBox TbDownloadUrl;
            internal AbisTextBox TbTeilAusgabe;
            internal Label LBez;
            internal Label LHer;
            internal Label LUrl;
            internal Label LTeil;
            internal Label LKenn;
            internal Label LVers;

            /// <summary>
            /// Meant to be called once per instance; a second call would subscribe every handler
            /// again.
            /// </summary>
            internal void InitEvents(AvaErrorProvider aep, Validator validator, bool readOnly)
            {
                AvaErrorProvider = aep;
                Validator = validator;
                ReadOnly = readOnly;

                TbBezeichnung.UserInputChanged += TextBoxBezeichnungUserInputChanged;
                CbVersionDate.CheckedChanged += DateChanged;
                DtpVersionDate.ValueChanged += DateChanged;

                TbKennung.UserInputChanged += TextBoxKennungUserInputChanged;
                TbVersionsnummer.UserInputChanged += TextBoxVersionNumberUserInputChanged;

                ECtrlHerausgeber.Click += ECtrlHerausgeberOnClick;
            }

            /// <summary>
            /// B2063 shows the version date as month/year and uses a different label for the
            /// identifier; any other norm resets both.
            /// </summary>
            internal void SetControlsToNorm(Norm norm, Validator validator)
            {
                Validator = validator;
                DtpVersionDate.Format = DateTimePickerFormat.Short;
                LKenn.Text = Properties.Resources.FormLeistungsbuch_LbKennung;
                if (norm == Norm.B2063)
                {
                    DtpVersionDate.Format = DateTimePickerFormat.Custom;
                    DtpVersionDate.CustomFormat = "MM/yyyy";
                    LKenn.Text = Properties.Resources.FormLeistungsbuch_LbKennungB2062;
                }
            }

            /// <summary>
            /// The date is validated only while its checkbox is checked; unchecking clears the
            /// error. The picker is enabled only when checked and not read-only.
            /// </summary>
            private void DateChanged(object sender, EventArgs e)
            {
                var datum = new AvaDateTime(DtpVersionDate.Value, false);
                if (CbVersionDate.Checked)
                {
                    AvaErrorProvider.SetError(DtpVersionDate, Validator.CheckLbDatum(ref datum, ""));
                }
                else
                {
                    AvaErrorProvider.SetError(DtpVersionDate, "");
                }

                DtpVersionDate.Enabled = CbVersionDate.Checked && !ReadOnly;
            }

            /// <summary>
            /// The short text is first written into the contact objects, so the dialog opens with
            /// the text as typed. The dialog's UpdateEntry writes the new short text back.
            /// </summary>
            private void ECtrlHerausgeberOnClick(object sender, EventArgs e)
            {
                FormUtils.SaveShortContact(TbHerausgeber.Text, HerausgeberFirma, HerausgeberPerson);
                using var form = new ContactUi.FormContactDetails(HerausgeberFirma, HerausgeberPerson, TbHerausgeber.Text,
                    "LB - Herausgeber", Validator is A2063Validator ? ValidatorType.A2063_2015 : ValidatorType.Default)
                {
                    ReadOnly = ReadOnly
                };
                form.UpdateEntry += HandleContactChange;
                form.ShowDialog();
            }

            private void HandleContactChange(object sender, EventArgsTyped<string> e)
            {
                TbHerausgeber.Text = e.Value;
            }

            /// <summary>
            /// The validator gets a copy of the text by ref; the control's text itself is not
            /// changed.
            /// </summary>
            private void TextBoxBezeichnungUserInputChanged(object sender, EventArgs e)
            {
                if (sender is not AbisTextBox control)
                {
                    return;
                }

                var wert = control.Text;
                AvaErrorProvider.SetError(control,
                    Validator.CheckLeistungsbuchBezeichnung(ref wert, ""));
            }

            /// <summary>
            /// Same pattern as the name check, with the identifier rule.
            /// </summary>
            private void TextBoxKennungUserInputChanged(object sender, EventArgs e)
            {
                if (sender is not AbisTextBox control)
                {
                    return;
                }

                var wert = control.Text;
                AvaErrorProvider.SetError(control,
                    Validator.CheckLeistungsbuchKennung(ref wert, ""));
            }
            
            /// <summary>
            /// The version number is checked on its raw text.
            /// </summary>
            private void TextBoxVersionNumberUserInputChanged(object sender, EventArgs e)
            {
                if (sender is not AbisNumberTextBox control)
                {
                    return;
                }

                AvaErrorProvider.SetError(control,
                    Validator.CheckLeistungsbuchKenndatenVersionsnummer(control.Text, ""));
            }

            /// <summary>
            /// The checkbox is checked only when the stored date is valid. The picker is still
            /// given the stored date converted to a DateTime.
            /// </summary>
            internal void SetKenndaten(LeistungsbuchKenndaten lbk)
            {
                HerausgeberFirma = lbk.HerausgeberFirma;
                HerausgeberPerson = lbk.HerausgeberPerson;

                TbBezeichnung.Text = lbk.Bezeichnung;
                CbVersionDate.Checked = lbk.VersionsDatum.IsValid();
                DtpVersionDate.Value = lbk.VersionsDatum.ToDateTime();
                TbVersionsnummer.Text = lbk.VersionsNummer.ToString();
                TbKennung.Text = lbk.LbKennung;
                TbHerausgeber.Text = FormUtils.GetShortContact(HerausgeberFirma, HerausgeberPerson);
                TbDownloadUrl.Text = lbk.DownloadUrl;
                TbTeilAusgabe.Text = lbk.BezTeilausgabe;

                // Applies the current ReadOnly flag after loading.
                SetEnabled(!ReadOnly);
            }

            /// <summary>
            /// Text boxes become read-only rather than disabled, while the date controls and labels
            /// are disabled. DateChanged later sets the picker again from the checkbox.
            /// </summary>
            internal void SetEnabled(bool set)
            {
                TbBezeichnung.ReadOnly = TbVersionsnummer.ReadOnly = TbKennung.ReadOnly = TbHerausgeber.ReadOnly
                    = TbDownloadUrl.ReadOnly = TbTeilAusgabe.ReadOnly = ECtrlHerausgeber.ReadOnly = !set;
                CbVersionDate.Enabled = DtpVersionDate.Enabled = set;

                LBez.Enabled = LHer.Enabled = LUrl.Enabled = LTeil.Enabled = LKenn.Enabled = LVers.Enabled = set;
            }

            /// <summary>
            /// An unchecked date is stored as an empty AvaDateTime. The version number is converted
            /// by ConvertUtils.StringToInt.
            /// </summary>
            internal void SaveKenndaten(LeistungsbuchKenndaten lbk)
            {
                lbk.HerausgeberFirma = HerausgeberFirma;
                lbk.HerausgeberPerson = HerausgeberPerson;
                lbk.Bezeichnung = TbBezeichnung.Text;
                lbk.VersionsDatum = CbVersionDate.Checked
                    ? new AvaDateTime(DtpVersionDate.Value, false)
                    : new AvaDateTime();
                lbk.LbKennung = TbKennung.Text;
                lbk.VersionsNummer = ConvertUtils.StringToInt(TbVersionsnummer.Text, null);
                lbk.DownloadUrl = TbDownloadUrl.Text;
                lbk.BezTeilausgabe = TbTeilAusgabe.Text;
            }

            /// <summary>
            /// Gives the contact control the current publisher objects and the short-text box.
            /// A2063 validators select the A2063_2015 contact rules.
            /// </summary>
            public void SetHerausgeberControl(DataControl dc)
            {
                ECtrlHerausgeber.InitControl(dc, HerausgeberFirma, HerausgeberPerson, "Herausgeber",
                    Validator is A2063Validator ? ValidatorType.A2063_2015 : ValidatorType.Default,
                    dc.Config.ContactDbFile, TbHerausgeber);
            }
        }
    }
}
