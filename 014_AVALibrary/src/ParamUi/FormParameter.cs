/*
 * Lets the user choose a parameter list in a combo box, browse or edit its parameters in a
 * selector control, and save changes back through Dc.Pvm. On load it picks the starting list: the
 * list of the preselected parameter, or else the first known list. InitForm then gives the
 * selector a copy of that list, so edits go into _plWork while _plOriginal stays unchanged for
 * comparison. Switching lists asks before saving a changed copy, while Okay saves without asking.
 * Each save runs on a background task while the UI thread pumps messages until the task finishes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.ParamUi
{
   public partial class FormParameter : AvaForm
   {
      /// <summary>
      /// Mode only decides whether the selector allows new, edit and delete: off for SelectMulti,
      /// on for the other two.
      /// </summary>
      public enum Mode { SelectMulti, SelectSingle, Edit }

      private readonly ParameterDef _preSelectedPar = null;
      private readonly Mode _mode;
      private ParameterList _plOriginal;
      private ParameterList _plWork;

      public ParameterDef SelectedParameter => parameterSelectorControl.SelectedParameter;

      #region Init / Load

      public FormParameter(DataControl dc, Mode mode, ParameterDef preSelectedPar = null)
         : base(dc, "WsFormParameterlisten", "", false)
      {
         _mode = mode;
         _preSelectedPar = preSelectedPar;
         // Cancel is the default, so closing the form any way other than Okay returns Cancel.
         DialogResult = DialogResult.Cancel;

         InitializeComponent();
      }

      private void FormParameter_Load(object sender, EventArgs e)
      {
         parameterSelectorControl.AllowNewEditDelete = _mode switch
         {
            Mode.SelectMulti => false,
            Mode.SelectSingle => true,
            Mode.Edit => true,
            _ => parameterSelectorControl.AllowNewEditDelete
         };

         if (_preSelectedPar != null)
         {
            _plOriginal = Dc.Pvm.GetParameterList(_preSelectedPar.ListId);
            if (_plOriginal != null)
            {
               // The list is loaded and then looked up again, in case the lookup now returns a
               // different instance. If that second lookup gives null, the earlier object is kept.
               Dc.Pvm.LoadParameterliste(_plOriginal, new AvaError("Parameterliste laden"));
               _plOriginal = Dc.Pvm.GetParameterList(_preSelectedPar.ListId) ?? _plOriginal;
            }
         }
         else
         {
            // This is null when Pvm has no lists or ParameterLists is null.
            _plOriginal = Dc.Pvm.ParameterLists?.FirstOrDefault();
         }

         InitForm();
      }

      private void FormParameter_FormClosing(object sender, FormClosingEventArgs e)
      {
      }

      #endregion

      #region Ui

      private void InitForm()
      {
         comboBoxParameterlist1.InitControl(Dc, Dc.Pvm);
         comboBoxParameterlist1.BeforeValueChanged += ComboBoxParameterList1OnBeforeValueChanged;
         comboBoxParameterlist1.ValueChanged += ComboBoxParameterList1OnValueChanged;

         parameterSelectorControl.InitControl(Dc, ParameterSelectorControl.Mode.ParameterManagement);

         if (_plOriginal != null)
         {
            // Edits go into this copy so that _plOriginal can still be compared with it when the
            // user switches lists.
            _plWork = new ParameterList(_plOriginal);
            _plWork.Parameters.SetOriginal();
         }

         // With no list, _plWork stays null and the selector gets null.
         parameterSelectorControl.SetForm(_plWork, _preSelectedPar?.Set.Bezeichnung, _preSelectedPar?.Kennung);
      }


      private void ComboBoxParameterList1OnBeforeValueChanged(object sender, EventArgs e)
      {
         // Pending edits are written into _plWork first, so the equality check sees them.
         parameterSelectorControl.SaveForm();

         if (_plWork != null && !_plOriginal.IsEqual(_plWork))
         {
            var ae = new AvaError("Parameterliste aktualisieren");
            if (AvaMessageBox.Show(Resources.FormParameter_QSaveChangesAtParameterlist,
                  ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question) ==
               DialogResult.No)
            {
               // If the user answers No, nothing is saved, and a later ValueChanged replaces
               // _plWork with a copy of the new list.
               return;
            }

            var t = Task.Run(() =>
            {
               Dc.Pvm.UpdateParameterList(_plWork, ae);
            });
            // Pumping messages keeps the dialog responsive until the update task completes.
            while (!t.IsCompleted)
            {
               Application.DoEvents();
            }

            ae.ShowReportWhenError(Dc, "Fehler beim Aktualisieren der Parameterliste", true);
         }
      }

      private void ComboBoxParameterList1OnValueChanged(object sender, EventArgsTyped<ParameterList> e)
      {
         // The newly selected list becomes the baseline. A null selection leaves _plWork null and
         // clears the selector.
         _plOriginal = e.Value;
         _plWork = null;
         if (_plOriginal != null)
         {
            _plWork = new ParameterList(_plOriginal);
            _plWork.Parameters.SetOriginal();
         }

         parameterSelectorControl.SetForm(_plWork, null, null);
      }

      private void buttonOk_Click(object sender, EventArgs e)
      {
         // OK is set before saving, so the dialog returns OK even if the update records an error
         // in ae.
         DialogResult = DialogResult.OK;

         parameterSelectorControl.SaveForm();

         var ae = new AvaError("Parameterliste aktualisieren");
         var t = Task.Run(() =>
         {
            Dc.Pvm.UpdateParameterList(_plWork, ae);
         });

         while (!t.IsCompleted)
         {
            Application.DoEvents();
         }

         ae.ShowReportWhenError(Dc, "Fehler beim Aktualisieren der Parameterliste", true);

         Close();
      }
      #endregion

      private void parameterSelectorControl_Load(object sender, EventArgs e)
      {
      }
   }
}
