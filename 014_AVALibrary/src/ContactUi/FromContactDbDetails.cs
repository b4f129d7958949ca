/*
 * Edits a working copy of one contact database entry and writes it back onto the caller's object
 * only when the dialog closes with a confirmed, valid result. The constructor clones the contact
 * and the trade list, and the Load handler shows the first person. The contact control is the
 * single source of edits: SaveForm and SaveFormPerson read its fields back into the copy, and
 * SelectPerson feeds it the person at the current index. When the form closes, it compares the
 * copy with the original, asks about unsaved changes, checks the index for duplicates and calls
 * CommitData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi
{
    public partial class FromContactDbDetails : AvaForm
    {
        private readonly ContactInfoDbCollection _originalContactCollection;
        private readonly ContactInfoDb _originalContact;
        private readonly ContactInfoDb _currentContact;
        private readonly GewerkeCollection _gewerke;
        private int _currentPersonIndex;
        private ContactInfoPersonDb _currentPerson;
        private readonly bool _personControlsInvisible;

        public bool ReadOnly
        {
            get => contactControl.ReadOnly;
            set => contactControl.ReadOnly = value;
        }

        /// <summary>
        /// Only reflects the screen after SaveForm has pulled the control values into the working
        /// copy, which FormClosing does first.
        /// </summary>
        public bool IsDirty => 
            !_originalContact.IsEqual(_currentContact);

        public FromContactDbDetails(LanbeVio.DataControl dc, 
                                    ContactInfoDbCollection contactCol, 
                                    ContactInfoDb contact, 
                                    GewerkeCollection gewerke, 
                                    bool personControlsInvisible = false)
            : base(dc, null, false)
        {
            _originalContactCollection = contactCol;
            _originalContact = contact;
            _currentContact = new ContactInfoDb(contact);

            //  Kopie der Gewerkeliste
            var colGewerke = new GewerkeCollection(true);
            foreach (var g in gewerke)
                colGewerke.Add(g);
            _gewerke = colGewerke;

            _personControlsInvisible = personControlsInvisible;

            // Must run before the tooltip and accessibility setup below, because it creates the
            // buttons those lines touch.
            InitializeComponent();

            // Tool-Tips für Buttons setzen
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FromContactDbDetails));
            // The designer leaves components null when nothing registered with it, and Dispose
            // only disposes a non-null container, so creating it here makes the tooltip go away
            // with the form.
            if (components == null)
                components = new System.ComponentModel.Container();
            var toolTip = new System.Windows.Forms.ToolTip(components);

            buttonPrevPerson.AccessibleName = resources.GetString("PreviousPerson");
            buttonNextPerson.AccessibleName = resources.GetString("NextPerson");
            toolTip.SetToolTip(buttonPrevPerson, buttonPrevPerson.AccessibleName);
            toolTip.SetToolTip(buttonNextPerson, buttonNextPerson.AccessibleName);

            // Button-Bilder skalieren
            DpiLayout.RegisterDpiAwareButtonImage(buttonPrevPerson);
            DpiLayout.RegisterDpiAwareButtonImage(buttonNextPerson);

            contactControl.InitValidator(ValidatorType.FullnameRequired);

            InitListBoxGewerke();
        }

        /// <summary>
        /// Uses the same design-time sizes as the designer layout (758x490 client, 608x449 contact
        /// control), scaled to the current DPI.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            // Sizes
            ClientSize = new Size(
                DpiLayout.ScaleWidth(758),
                DpiLayout.ScaleHeight(490));

            // Contact control
            contactControl.Size = new Size(
                DpiLayout.ScaleWidth(608),
                DpiLayout.ScaleHeight(449));
        }

        /// <summary>
        /// Entries with a null or empty Index are left out of the list. A shown entry is selected
        /// at Count - 1, the row just added, when the contact already has it. For example, trades
        /// with indexes "01", "", "03" and a contact holding "03" give two rows, with row 1
        /// selected.
        /// </summary>
        public void InitListBoxGewerke()
        {
            listBoxGewerke.Items.Clear();
            foreach (var gewerkItem in _gewerke)
            {
                if (string.IsNullOrEmpty(gewerkItem.Index))
                    continue;

                listBoxGewerke.Items.Add(gewerkItem);
                if (_currentContact.Gewerke.Contains(gewerkItem))
                    listBoxGewerke.SetSelected(listBoxGewerke.Items.Count - 1, true);
            }
        }

        private void FormContactFirmenDb_Load(object sender, EventArgs e)
        {
            _currentPersonIndex = 0;
            SelectPerson();
            SetForm(true);
        }

        /// <summary>
        /// Only the initial call subscribes to ContactTypeChanged, so later refreshes do not attach
        /// the handler again.
        /// </summary>
        private void SetForm(bool initial)
        {
            contactControl.SetForm(_currentContact, _currentPerson, initial);
            contactControl.HideRadiobuttonNoEntry(true);

            if (initial)
                contactControl.ContactTypeChanged += ContactControlOnContactTypeChanged;
        }

        /// <summary>
        /// Saves first so the type switch does not lose typed values. If multi-person editing is
        /// now off, it falls back to the first person.
        /// </summary>
        private void ContactControlOnContactTypeChanged(object sender, EventArgs e)
        {
            SaveForm();
            SetMultipersonControlsEnabled();

            if (!contactControl.MultiPersonEnabled)
            {
                _currentPersonIndex = 0;
                SelectPerson();
            }
        }

        private void SetFormPerson()
        {
            contactControl.SetFormPerson(_currentPerson);
        }

        /// <summary>
        /// Writes the person fields straight into _currentPerson without asking. The trade list is
        /// cleared and rebuilt from the selection, so any deselected trade is removed.
        /// </summary>
        private void SaveForm()
        {
            _currentContact.UpdateData(contactControl.SaveFirma());
            contactControl.SavePerson(_currentPerson);

            _currentContact.Gewerke.Clear();
            foreach (Gewerk g in listBoxGewerke.SelectedItems)
                _currentContact.Gewerke.Add(g);
        }

        /// <summary>
        /// Reads the person into a fresh object, so the stored person changes only after the user
        /// answers Yes. No keeps the stored data but still allows navigation, and only Cancel
        /// returns false. Blank input or unchanged data asks nothing and returns true.
        /// </summary>
        bool SaveFormPerson()
        {
            _currentContact.UpdateData(contactControl.SaveFirma());

            var newCip = new ContactInfoPerson();
            contactControl.SavePerson(newCip);
            bool cancel = false;

            if (!newCip.IsEmpty())
            {
                // A blank stored person, such as the placeholder SelectPerson appends, leads to
                // the insert question rather than the change question.
                bool origPersonEmpty = _currentContact.Personen[_currentPersonIndex].IsEmpty();
                bool personChanged = !origPersonEmpty && !newCip.IsEqual(_currentContact.Personen[_currentPersonIndex]);

                string question = "";
                if (origPersonEmpty)
                    question = "Wollen Sie die neuen Personendaten einfügen?";
                else if (personChanged)
                    question = "Wollen Sie die Änderungen an den Personendaten speichern?";

                if (!string.IsNullOrEmpty(question))
                {
                    var res = AvaMessageBox.Show(question, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                        _currentContact.Personen[_currentPersonIndex].Update(newCip);
                    else if (res == DialogResult.Cancel)
                        cancel = true;
                }
            }

            return !cancel;
        }

        /// <summary>
        /// Returning without setting e.Cancel lets the form close without committing. This covers
        /// an empty contact, an unchanged one, and a No answer.
        /// </summary>
        private void FormContactFirmenDb_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveForm();

            if (_currentContact.IsEmpty())
                return;

            if (!IsDirty)
                return;

            // The OK button skips the question. Cancel or the window close button asks first, and
            // Yes falls through to validation.
            if (DialogResult != DialogResult.OK)
            {
                var res = AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (res == DialogResult.No)
                    return;
            }

            if (ValidateInput())
            {
                // Set explicitly so that a Yes after closing without the OK button still reports
                // OK to the caller.
                DialogResult = DialogResult.OK;
                CommitData();
            }
            else
            {
                var resources = new System.ComponentModel.ComponentResourceManager(typeof(FromContactDbDetails));
                FormUtils.ShowMessageBoxError(string.Format(resources.GetString("DuplicateContact"), _currentContact.Index));
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Updates the caller's own object in place. It gives it fresh ContactInfoPersonDb copies
        /// and a copied trade list, so the original shares no person or trade collection with the
        /// working copy.
        /// </summary>
        public void CommitData()
        {
            _originalContact.UpdateData(_currentContact);
            _originalContact.Personen = new List<ContactInfoPersonDb>();

            foreach (var cip in _currentContact.Personen)
                _originalContact.Personen.Add(new ContactInfoPersonDb(cip));

            _originalContact.Gewerke = (GewerkeCollection)_currentContact.Gewerke.ItemCopy();
        }

        /// <summary>
        /// When the index is past the end, a blank person is appended unless the person being left
        /// is already blank. In that case the index steps back instead. For example, with two
        /// people, pressing next from index 1 appends a blank third. Pressing next again while it
        /// stays blank moves the index to 3, which is then reset to 2.
        /// </summary>
        private void SelectPerson()
        {
            SetMultipersonControlsEnabled();

            if (_currentPersonIndex < _currentContact.Personen.Count)
            {
                _currentPerson = _currentContact.Personen[_currentPersonIndex];
            }
            else
            {
                var newPerson = new ContactInfoPersonDb();
                if (_currentPerson == null || !_currentPerson.IsEmpty())
                {
                    _currentPerson = newPerson;
                    _currentContact.Personen.Add(_currentPerson);
                }
                else
                {
                    _currentPersonIndex--;
                }
            }

            SetFormPerson();
        }

        /// <summary>
        /// Next, previous and the label share one visibility value, which delete and next are then
        /// set to as well. Previous is enabled only when the index is above zero at the moment of
        /// this check.
        /// </summary>
        private void SetMultipersonControlsEnabled()
        {
            bool showControls = (buttonNextPerson.Visible = buttonPrevPerson.Visible = 
                                 labelPersonSelection.Visible = contactControl.MultiPersonEnabled && !_personControlsInvisible);
            buttonDelPerson.Visible = buttonNextPerson.Visible = showControls;
            buttonPrevPerson.Enabled = _currentPersonIndex > 0;
        }

        private void buttonNextPerson_Click(object sender, EventArgs e)
        {
            if(!SaveFormPerson())
                return;
            _currentPersonIndex++;
            SelectPerson();
        }

        private void buttonPrevPerson_Click(object sender, EventArgs e)
        {
            if (!SaveFormPerson())
                return;
            _currentPersonIndex--;
            SelectPerson();
        }

        private void buttonDelPerson_Click(object sender, EventArgs e)
        {
            // When the last person is removed, the index equals Count, so SelectPerson takes its
            // past-end branch, judged on the preceding person (or none).
            _currentContact.Personen.Remove(_currentContact.Personen[_currentPersonIndex]);
            // For example, with [P0, P1] at index 1, removing P1 makes P0 the current person.
            // Index 1 now equals Count, and P0 is not blank, so a blank person is appended and
            // shown. At index 0 the current person becomes null, and the next person in the list
            // moves into place.
            _currentPerson = _currentPersonIndex > 0 ? _currentContact.Personen[_currentPersonIndex - 1] : null;
            SelectPerson();
        }

        private bool ValidateInput()
        {
            // && binds tighter than ||. An unchanged index always passes. A changed index passes
            // only if the collection does not already contain it and the contact is not empty. For
            // example, renaming to an index held by another entry fails and shows the duplicate
            // error.
            return _currentContact.Index == _originalContact.Index || !_originalContactCollection.Contains(_currentContact.Index) && !_currentContact.IsEmpty();
        }
    }
}
