/*
 * Shows an editable list of keyed items in a dialog. All edits go to a working copy, and the
 * originals change only when the user confirms. InitData must run before the form loads: it stores
 * the settings object and copies OriginalItems into CurrentItems. OnLoadForward then lays out the
 * inputs, fills the grid and wires the optional property panel. Add, copy, edit and remove change
 * only the copy and record key renames in OldToNewMap. SaveForm compares the copy with the
 * originals through that map, commits, and only then raises the add, update and remove events.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls.DataGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using LanbeVio.Config;
using LanbeVio.Properties;

namespace LanbeVio.UiControls
{
  /// <summary>
  /// Works with any item type that exposes a key column and a data column. Subclasses hook in
  /// through the virtual members to add grid columns, create, copy and validate items, and react to
  /// row changes.
  /// </summary>
  public class FormAvaItemListManager< T > : FormAvaItemListManagerBase where T : IManageableAvaCollectionItem
  {
    /// <summary>
    /// Working copy that the dialog edits. ResetData and CommitData replace it with a new instance,
    /// so code should read this field each time rather than keep the instance.
    /// </summary>
    public AvaCollection< T > CurrentItems;
    /// <summary>
    /// Item of the selected row, whose values the property panel shows. It is set by row entry,
    /// add, copy, remove and grid refresh, and stays null until an item is chosen or matched.
    /// </summary>
    public T CurrentItem;
    /// <summary>
    /// Collects validation and commit errors. It is created in InitData from the title, so every
    /// handler that validates or reports needs InitData to have run.
    /// </summary>
    protected AvaError Ae;
    /// <summary>
    /// Set when an add fails validation. buttonOk_Click checks it to stop after a failed add, and
    /// the next FormClosing is cancelled once and the flag cleared.
    /// </summary>
    protected bool CancelNextClose;
    /// <summary>
    /// Caller-supplied settings, together with OriginalItems and the OldToNewMap rename history
    /// that SaveForm and GetOriginalItem read.
    /// </summary>
    private FormGenericListManagerData< T > _data;
    /// <summary>
    /// True only while OnLoadForward runs. It keeps text-change validation quiet, and stops row
    /// entry from saving the property panel into an item.
    /// </summary>
    private bool _formIsLoading;
    /// <summary>
    /// Set when the removed item was the initially selected one. It forces ValueChanged on save
    /// even if the selected key looks unchanged.
    /// </summary>
    private bool _valueChangedForSure;
    /// <summary>
    /// Blocks dataGridView_RowEnter while add or copy rebuilds the grid, so the rebuild's row
    /// changes neither save the panel into another item nor switch it back to read-only.
    /// </summary>
    private bool _suspendRowEnter;
    /// <summary>
    /// True from the moment OnEditClick starts an edit until CellEndEdit. While it is set, RowLeave
    /// keeps the columns editable.
    /// </summary>
    private bool _isEditingRow;
    /// <summary>
    /// Raised after ResetData rebuilds the copy, and after SaveForm commits changes.
    /// </summary>
    public event EventHandler ListUpdated;
    /// <summary>
    /// Raised by SaveForm for each item whose key is not in OriginalItems, only after CommitData
    /// succeeds.
    /// </summary>
    public event EventHandler< EventArgsTyped< T > > AddItem;
    /// <summary>
    /// Raised by SaveForm, after commit, for each matched item that differs from its original and
    /// that OnUpdateItem accepts.
    /// </summary>
    public event EventHandler< EventArgsTypedUpdate< T > > UpdateItem;
    /// <summary>
    /// Raised by SaveForm, after commit, for each original whose current key, followed through
    /// OldToNewMap, is gone from the list.
    /// </summary>
    public event EventHandler< EventArgsTyped< T > > RemoveItem;
    /// <summary>
    /// Raised at the end of SaveForm when the selection differs from the initial item, or when the
    /// initial item was removed.
    /// </summary>
    public event EventHandler< EventArgsTyped< T > > ValueChanged;

    /// <summary>
    /// Subclasses return false for a read-only view. ApplyMutationAccess disables the controls, and
    /// each mutating handler checks again and returns early.
    /// </summary>
    protected virtual bool MutationsAllowed => true;

    /// <summary>
    /// Runs last in OnLoadForward, combining MutationsAllowed with the per-list insert, edit and
    /// copy settings.
    /// </summary>
    protected void ApplyMutationAccess()
    {
      ButtonInsert.Enabled = MutationsAllowed && _data.EnableInsert;
      ButtonRemove.Enabled = MutationsAllowed;
      ButtonEdit.Enabled = MutationsAllowed && !_data.HideEdit;
      ButtonCopy.Enabled = MutationsAllowed && _data.EnableCopy;
      TextBoxIdentifier.Enabled = TextBoxData.Enabled = MutationsAllowed;
      DataGridView.ReadOnly = !MutationsAllowed;
      // This only ever disables the panel. When mutations are allowed, edit mode keeps managing
      // the panel's state.
      if (!MutationsAllowed && _data.PropertyControl != null)
      {
        _data.PropertyControl.EnableForEditing = false;;
      }
    }

    /// <summary>
    /// Dirty when the working list differs from OriginalItems by IsEqual, or when the panel reports
    /// unsaved values. With no panel, the null-conditional comparison counts as not dirty.
    /// </summary>
    private bool IsDirty => !_data.OriginalItems.IsEqual( CurrentItems ) ||
                             _data.PropertyControl?.IsDirty == true;

    /// <summary>
    /// Key to select when the grid is first filled. ResetData and SaveForm both compare against it.
    /// </summary>
    public string InitialItem
    {
      get => _data.InitialSelectedItem;
      set => _data.InitialSelectedItem = value;
    }

    /// <summary>
    /// Only subclasses can construct this. The flags start cleared, and the settings stay null
    /// until InitData.
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:SpezielleVorgänge löschen", Justification = "<Ausstehend>")]
    protected FormAvaItemListManager( DataControl dc, string helpId ) : base( dc, helpId )
    {
      CancelNextClose = false;
      _valueChangedForSure = false;
    }

    public void InitData( FormGenericListManagerData<T> data )
    {
      _data = data;
      // On the first call CurrentItems is still null, so ResetData always builds the copy.
      ResetData();
      Ae = new AvaError( data.Title );
    }

    public void ResetData()
    {
      // With an existing copy and nothing changed, the instance and selection are kept. Otherwise
      // every unsaved edit is discarded.
      if( CurrentItems != null && !IsDirty )
      {
        return;
      }
      // A copy, so that edits leave OriginalItems untouched until CommitData.
      CurrentItems = _data.OriginalItems.ItemCopy();
      if(  _data.InitialSelectedItem != null && CurrentItems.Contains( _data.InitialSelectedItem ) )
      {
        // Selects only if the initial key exists. If it doesn't, CurrentItem keeps its previous
        // value.
        CurrentItem = CurrentItems[ _data.InitialSelectedItem ];
      }
      // The rename history is cleared because the fresh copy has the same keys as the originals.
      _data.OldToNewMap = new Dictionary< string, string >();
      ListUpdated?.Invoke( this, EventArgs.Empty );
    }

    protected override void OnLoadForward( object sender, EventArgs e )
    {
      _formIsLoading = true;
      MinimumSize = _data.MinimumFormSize;
      // Restores the stored position and size, and writes the stored value back into
      // _data.WindowSize through the ref.
      MachineConfig.LoadFormLocationAndSize( this, ref _data.WindowSize, true );
      ApplyInputLayout();
      // Fills the grid and selects the initial item before the property panel is wired below.
      SetForm();
      // Column 3 is hidden by default and reopened only when the panel is placed beside the grid.
      TableLayoutPanel.ColumnStyles[ 3 ].Width = 0f;

      ButtonInsert.Visible = _data.EnableInsert;
      if( _data.HideEdit )
      {
        ButtonEdit.Visible = false;;
      }
      if( !_data.EnableCopy )
      {
        // Without copy support, the copy button's row collapses and the button is taken out of the
        // table.
        TableLayoutPanel.RowStyles[ 3 ].Height = 0f;
        TableLayoutPanel.Controls.Remove( ButtonCopy );
      }
      if( _data.PropertyControl != null )
      {
        Controls.Add( _data.PropertyControl );
        //button layout
        if( _data.ShowPropertyInButtonCol )
        {
          // Places the panel in the button column, at row 5 below the buttons.
          TableLayoutPanel.Controls.Add( _data.PropertyControl, 2, 5 );
        }
        else
        {
          // Otherwise column 3 is widened to the panel and the panel spans rows 1 to 5 beside the
          // grid.
          TableLayoutPanel.ColumnStyles[ 3 ].Width = _data.PropertyControl.Width;
          TableLayoutPanel.Controls.Add( _data.PropertyControl, 3, 1 );
          TableLayoutPanel.SetRowSpan( _data.PropertyControl, 5 );
        }
        _data.PropertyControl.ValueUpdated += PropertyControlOnValueUpdated;
        _data.PropertyControl.Dock = DockStyle.Fill;
        // The panel stays read-only until the edit button enables it.
        _data.PropertyControl.EnableForEditing = false;
        _data.PropertyControl.OnLoad();
      }
      TextBoxIdentifier.InputMask = _data.IdInputMask;
      TextBoxData.InputMask = _data.DataInputMask;
      // Subclass hook. It runs after layout and grid fill but before auto-fill and
      // ApplyMutationAccess.
      OnLoad();
      if( _data.AutoFillId )
      {
        // Pre-fills the id box with the next free number, so a quick add needs only a caption.
        SetKey( CurrentItems.GetNextFreeNumber( 1 ).ToString() ); //Desired behaviour is that the free input is non empty
        if( !_data.IdColOnlyMode )
        {
          TextBoxData.Focus();
        }
      }
      _formIsLoading = false;
      // Called last, so its enabled states override the visibility settings made above.
      ApplyMutationAccess();
    }

    protected override void ApplyCustomDpiLayout()
    {
      base.ApplyCustomDpiLayout();
      // A DPI change can arrive before InitData, when there are no settings to lay out with.
      if( _data != null )
      {
        ApplyInputLayout();
      }
    }

    /// <summary>
    /// In id-only mode the caption box and label are hidden, the id box and label span two columns,
    /// and column 0 shrinks to zero. Otherwise column 0 gets IdColWidth plus IdInputExtraWidth, for
    /// example 60 + 20 = 80 before DpiLayout.ScaleWidth is applied.
    /// </summary>
    private void ApplyInputLayout()
    {
      // Suspending layout lets the span and column changes take effect in one pass at
      // ResumeLayout.
      TableLayoutPanel.SuspendLayout();
      TextBoxData.Visible = LabelCaption.Visible = !_data.IdColOnlyMode;
      TableLayoutPanel.SetColumnSpan( TextBoxIdentifier, _data.IdColOnlyMode ? 2 : 1 );
      TableLayoutPanel.SetColumnSpan( LabelKey, _data.IdColOnlyMode ? 2 : 1 );
      TableLayoutPanel.ColumnStyles[ 0 ].SizeType = SizeType.Absolute;
      int idColWidth = _data.IdColWidth + _data.IdInputExtraWidth;
      TableLayoutPanel.ColumnStyles[ 0 ].Width = _data.IdColOnlyMode ? 0 : DpiLayout.ScaleWidth( idColWidth );
      TableLayoutPanel.ColumnStyles[ 1 ].SizeType = SizeType.Percent;
      TableLayoutPanel.ColumnStyles[ 1 ].Width = 100f;
      TableLayoutPanel.ResumeLayout( true );
    }

    protected override void OnShownForward( object sender, EventArgs e )
    {
      // If the restored position is not on screen, the form moves to the top-left corner so it
      // stays reachable.
      if( !MachineConfig.IsOnScreen( this ) )
        Location = new Point( 0, 0 );
    }

    protected override void OnFormClosingForward( object sender, FormClosingEventArgs e)
    {
      // Consumes the one-shot flag set by a failed add, so only the next close attempt is blocked.
      if (CancelNextClose)
      {
        CancelNextClose = false;;
        e.Cancel = true;
        return;
      }
      // Stores the window size before any prompt. It is stored again at the end, once the close
      // goes ahead.
      MachineConfig.SaveFormLocationAndSize( this, out var windowSize );
      _data.WindowSize = windowSize;
      SaveWindowSizeOnClose( windowSize );
      // An OK result means buttonOk_Click has already saved, so only other closes check for
      // unsaved changes.
      if( DialogResult != DialogResult.OK )
      {
        if( IsDirty )
        {
          DialogResult decision = AvaMessageBox.Show( Resources.QSaveChanges, ProductConfig.Instance.ProgramName,
            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
          if( decision == DialogResult.Cancel )
          {
            // Cancel keeps the dialog open with every edit intact.
            e.Cancel = true;
            return;
          }
          if( decision == DialogResult.No )
          {
            // No discards the edits by rebuilding the copy from OriginalItems.
            ResetData();
          }
          else if( !SaveForm() )
          {
            // Yes tries to save. If that fails, the form stays open and the errors have already
            // been shown.
            e.Cancel = true;
            DialogResult = DialogResult.None; //Muss schon sein,  dass beim X keine OK möglich ist.
            return;
          }
        }
      }
      MachineConfig.SaveFormLocationAndSize(this, out windowSize );
      SaveWindowSizeOnClose(windowSize);
      // The panel is told about the close only when the close actually goes ahead.
      _data.PropertyControl?.OnClose();
    }

    /// <summary>
    /// Each Forward override passes the base form's event to a private handler, which mostly uses
    /// only the event args.
    /// </summary>
    protected override void OnButtonOkForward( object sender, EventArgs e )
    {
      buttonOk_Click();
    }

    protected override void OnButtonRemoveForward( object sender, EventArgs e )
    {
      buttonRemove_Click();
    }

    protected override void OnButtonAddForward( object sender, EventArgs e )
    {
      buttonAdd_Click();
    }

    protected override void OnButtonEditForward( object sender, EventArgs e )
    {
      buttonEdit_Click();
    }

    protected override void OnButtonCancelForward( object sender, EventArgs e )
    {
      buttonCancel_Click();
    }

    protected override void OnButtonCopyForward( object sender, EventArgs e )
    {
      buttonCopy_Click();
    }

    protected override void OnTextBoxBezeichnungUserInputChangedForward( object sender, EventArgs e )
    {
      textBoxBezeichnung_UserInputChanged( sender );
    }

    protected override void OnTextBoxEnterForward( object sender, EventArgs e )
    {
      textBox_Enter();
    }

    protected override void OnTextBoxLeaveForward( object sender, EventArgs e )
    {
      textBox_Leave();
    }

    protected override void OnTextBoxZeichenUserInputChangedForward( object sender, EventArgs e )
    {
      textBoxZeichen_UserInputChanged( sender );
    }

    protected override void OnDataGridViewCellEndEditForward( object sender, DataGridViewCellEventArgs e )
    {
      dataGridView_CellEndEdit( e );
    }

    protected override void OnDataGridViewCellFormattingForward( object sender, DataGridViewCellFormattingEventArgs e )
    {
      dataGridView_CellFormatting( e );
    }

    protected override void OnDataGridViewRowEnterForward( object sender, DataGridViewCellEventArgs e )
    {
      dataGridView_RowEnter( e );
    }

    protected override void OnDataGridViewRowLeaveForward( object sender, DataGridViewCellEventArgs e )
    {
      dataGridView_RowLeave( sender, e );
    }

    protected override void OnDataGridViewCellDoubleClickForward( object sender, DataGridViewCellEventArgs e )
    {
      dataGridView_CellDoubleClick();
    }

    /// <summary>
    /// Rebuilds the grid so it shows the panel's new values, then reloads the panel in the edit
    /// state it had before. SetDataGrid may change CurrentItem to match the restored selection.
    /// </summary>
    private void PropertyControlOnValueUpdated( object sender, EventArgs e )
    {
      var forEditing = _data.PropertyControl.EnableForEditing;
      SetDataGrid();
      _data.PropertyControl.SetForm( CurrentItem, forEditing );
    }

    /// <summary>
    /// Subclass hook that runs in the middle of OnLoadForward.
    /// </summary>
    protected virtual void OnLoad(){}

    private void SetForm()
    {
      Text = _data.Title;
      // Select mode labels OK as a select button. Double-click and typed keys then choose an item.
      ButtonOk.Text = _data.SelectMode ? Resources.DefaultButtonSelect : Resources.DefaultButtonOkay;
      LabelKey.Text = _data.IdColName;
      LabelCaption.Text = _data.DataColName;
      TextBoxIdentifier.MaxLength = _data.IdColInputLength;
      TextBoxIdentifier.CharacterCasing = _data.IdColForceUpperCase ? CharacterCasing.Upper : CharacterCasing.Normal;
      // The grid's columns must exist before SetDataGrid adds rows and selects the initial key.
      InitDataGridView();
      SetDataGrid( _data.InitialSelectedItem );
      // The panel starts read-only, showing whichever item the grid fill made current.
      _data.PropertyControl?.SetForm( CurrentItem, false );
    }

    /// <summary>
    /// Subclass hook that receives the size string produced by
    /// MachineConfig.SaveFormLocationAndSize, and may be called twice during one close.
    /// </summary>
    protected virtual void SaveWindowSizeOnClose( string windowSize)
    {}

    protected void SelectLastRow()
    {
      DataGridView.SelectLastRow();
    }

    /// <summary>
    /// After UpdateIndex, the working list becomes the new originals and a fresh copy replaces it.
    /// IsDirty then reads false, and later edits leave the committed list untouched.
    /// </summary>
    protected virtual void CommitData()
    {
      CurrentItems.UpdateIndex();
      _data.OriginalItems = CurrentItems;
      CurrentItems = CurrentItems.ItemCopy();
    }

    /// <summary>
    /// Subclass hook that runs after Key and Caption are created and before they are configured.
    /// </summary>
    [SuppressMessage( "Microsoft.Reliability", "CA2000:SpezielleVorgänge löschen", Justification = "<Ausstehend>" )]
    protected virtual void InitAdditionalDtColumns( DataTable dt )
    { }

    private void InitDataGridView()
    {
      DataGridView.InitDataTable((ParamsUi) Dc.ConfigPrg.UiP);
      // Later code reads these names. CellEndEdit also assumes Key is column 0 and Caption is
      // column 1.
      DataGridView.InitDataColumns("Key", "Caption" );
      InitAdditionalDtColumns( DataGridView.DataTable );
      DataGridView.SetColumn( "Key", _data.IdColName, AvaDataType.Text, _data.IdColWidth, _data.IdColOnlyMode );
      DataGridView.SetColumnMaxInputLength( "Key", _data.IdColInputLength );
      DataGridView.SetColumn( "Caption", _data.DataColName, AvaDataType.Text, 80, true, true );
      // In id-only mode Caption is hidden and stays read-only in RowLeave and OnEditClick.
      if( _data.IdColOnlyMode )
      {
        DataGridView.SetColumnVisibility( "Caption", false );
      }
      if( !_data.IdColOnlyMode )
      {
        // Jump info pairs Key and Caption, and it is set only when both columns are visible.
        DataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>()
        {
          {"Key", new EditCellJumpInfo("Key", "Caption", fromTopOrientation: false, "Key")},
          {"Caption", new EditCellJumpInfo("Caption", "Key", fromTopOrientation: true, "Key")}
        };
      }
      // Rows are selected one at a time and identified by their Key value, which SelectedItemKey
      // reads.
      DataGridView.SetSingleSelect( "Key" );
      DataGridView.ContextMenuItems = new ContextMenuMapContainer();
      InitAdditionalDvgItems( DataGridView );
      DataGridView.InitExportOutput( Dc, _data.Title );
    }

    [SuppressMessage( "Microsoft.Reliability", "CA2000:SpezielleVorgänge löschen", Justification = "<Ausstehend>" )]
    protected virtual void InitAdditionalDvgItems( AvaDataGridView dgv )
    { }

    public int GetSelectedRowIndex()
    {
      return DataGridView.SelectedRowIndex;
    }

    /// <summary>
    /// Saves the user's selection and scroll state by row index, reloads every row from
    /// CurrentItems, and restores the state. A non-empty newIndex replaces the stored selection, so
    /// after adding key B7, SetDataGrid("B7") selects the new row.
    /// </summary>
    protected virtual void SetDataGrid( string newIndex = null )
    {
      var state = DataGridView.StoreUserState( AvaDataGridUserState.RMode.Index );

      DataGridView.DataTable.Rows.Clear();
      DataGridView.DataTable.BeginLoadData();
      // UseListSortId chooses the list's sort-id order instead of its plain enumeration order.
      var items = _data.UseListSortId ? CurrentItems.GetListBySortId().ToList() : CurrentItems.ToList();
      foreach( var item in items )
      {
        // Unless ShowEmptyKey is set, the item whose Index equals the placeholder name gets no
        // row.
        if (!_data.ShowEmptyKey && item.Index == _data.EmptyKeyName)
        {
          continue;
        }
        AddItemRows( item );
      }
      DataGridView.DataTable.EndLoadData();

      if(  !string.IsNullOrEmpty( newIndex ) )
      {
        state.StoredIndex = GetRowKey( newIndex );
      }
      DataGridView.RestoreUserState( state );

      // CurrentItem follows the restored selection. If the selected key isn't in the list,
      // CurrentItem keeps its old value.
      if( CurrentItems.Contains( SelectedItemKey ) )
      {
        CurrentItem = CurrentItems[ SelectedItemKey ];
      }
    }

    /// <summary>
    /// Converts between grid row keys and item keys through the overridable GetItemKey and
    /// GetRowKey pair.
    /// </summary>
    protected string SelectedItemKey
    {
      get => GetItemKey(DataGridView.SelectedIndex);
      set => DataGridView.SelectedIndex = GetRowKey(value);
    }

    /// <summary>
    /// The default maps a row key to the same item key. Overrides must stay the inverse of
    /// GetRowKey, or selection and lookups drift apart.
    /// </summary>
    protected virtual string GetItemKey( string rowKey )
    {
      return rowKey;
    }
    protected virtual string GetRowKey(string itemKey)
    {
      return itemKey;
    }

    /// <summary>
    /// Adds one row per item by default. Overrides may add more rows for an item.
    /// </summary>
    protected virtual void AddItemRows( T item )
    {
      DataRow dr = DataGridView.DataTable.NewRow();
      SetRow( dr, item );
      DataGridView.DataTable.Rows.Add( dr );
    }

    protected void SetRow( DataRow dr, T t )
    {
      // An item with an empty key is shown under the placeholder name. Remove and RowEnter map the
      // placeholder back to "".
      if( string.IsNullOrEmpty( t.ManagerUiKeyCol ) )
      {
        dr["Key"] = _data.EmptyKeyName;
      }
      else
      {
        dr["Key"] = t.ManagerUiKeyCol;
      }
      dr["Caption"] = t.ManagerUiDataCol;
      // Subclass hook that fills the extra columns added in InitAdditionalDtColumns.
      SetAdditionalDtRow( DataGridView, dr, t );
    }

    protected void SetKey( string id )
    {
      TextBoxIdentifier.Text = id;
    }

    protected void SetCaption( string caption )
    {
      TextBoxData.Text = caption;
    }

    protected virtual void SetAdditionalDtRow( AvaDataGridView dgv, DataRow dr, T item )
    { }

    /// <summary>
    /// Validates the id text box on each user change and shows the validator's message in the error
    /// provider.
    /// </summary>
    private void textBoxZeichen_UserInputChanged( object sender )
    {
      if( !( sender is SydanixTextBox textBox ) )
      {
        return;
      }
      // Clears the old message first, so a stale error goes away even when no validator runs.
      ErrorProvider.SetError( textBox, "" );
      if( _formIsLoading || _data.ValidateIdCol == null )
      {
        return;
      }
      // Skips validation when the text equals the current item's own key, so its own key is not
      // reported as a clash.
      if( CurrentItem == null || CurrentItem.ManagerUiKeyCol != textBox.Text )
      {
        ErrorProvider.SetError( textBox, _data.ValidateIdCol( textBox.Text, "" ) );
      }
    }
    /// <summary>
    /// Validates the caption text box on each change, with no check against the current item.
    /// </summary>
    private void textBoxBezeichnung_UserInputChanged( object sender )
    {
      if( !( sender is SydanixTextBox textBox ) )
      {
        return;
      }
      ErrorProvider.SetError( textBox, "" );
      if( _formIsLoading || _data.ValidateDataCol == null )
      {
        return;
      }
      ErrorProvider.SetError( textBox, _data.ValidateDataCol( textBox.Text, "" ) );
    }

    /// <summary>
    /// Subclass hook that runs after a cell edit is accepted, or after an edit in any column other
    /// than 0 and 1.
    /// </summary>
    protected virtual void OnDataGridViewCellEdit( object sender, DataGridViewCellEventArgs e )
    {
    }

    private void dataGridView_CellDoubleClick()
    {
      // In select mode a double-click acts like pressing OK, selecting and saving in one step.
      if( _data.SelectMode )
      {
        ButtonOk.PerformClick();
      }
    }
    private void dataGridView_CellEndEdit( DataGridViewCellEventArgs e )
    {
      // In a read-only view the edit is cancelled and the editing state cleared.
      if (!MutationsAllowed)
      {
        DataGridView.CancelEdit();
        _isEditingRow = false;
        return;
      }
      //"Wegen Datenbindung Zelle noch mal selektieren":
      DataGridView.Rows[ e.RowIndex ].Selected = true;
      // Reads the key from the reselected row before the edited value is compared with it.
      string oldKey = SelectedItemKey;
      if (CurrentItems.Contains(oldKey))
      {
        CurrentItem = CurrentItems[SelectedItemKey];
      }
      _isEditingRow = false;
      switch (e.ColumnIndex) //Editierte Spalte, 0 (links oben) bzw. eine andere, am üblichsten 1
      {
        case 0: //id,  Spalte "Key"
          // Reads the new key from the selected row's Key cell.
          var textId = DataGridView.SelectedRowsMulti[ 0 ].Cells[ "Key" ].Value.ToString();
          if( _data.IdColForceUpperCase )
          {
            textId = textId?.ToUpper();
          }
          // Validation runs only when the key actually changed. Errors pile up in Ae alongside
          // earlier ones.
          if( CurrentItem.ManagerUiKeyCol != textId && _data.ValidateIdCol != null )
          {
            Ae.OnError( _data.ValidateIdCol( textId, "" ) );
          }
          // On failure the old key is written back into the data table and the errors are shown.
          if( !Ae.IsSuccessful(false) )
          {
            DataGridView.DataTable.Rows[ e.RowIndex ][ "Key" ] = oldKey;
            Ae.ShowReportWhenError( Dc, "Fehler beim Editieren in der Tabelle", false );
            return;
          }
          // With forced upper case, the comparison is exact. Otherwise case is ignored, so
          // changing abc to ABC is not treated as a rename and is not recorded.
          if( !string.Equals( textId, oldKey, _data.IdColForceUpperCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase ) )
          {
            string textIdUpper = textId;
            if( _data.IdColForceUpperCase )
            {
              textIdUpper = textIdUpper?.ToUpper();
            }
            // A duplicate key is refused, leaving the item's key unchanged.
            if( CurrentItems.Contains( textIdUpper ) )
            {
              Ae.OnError( "Feld editieren", ErrorType.Error, "{0} existiert bereits!", _data.IdColName );
              Ae.ShowReportWhenError( Dc, "Fehler beim Editieren in der Tabelle", false );
              return;
            }
            // Chains renames back to the original key. If A was renamed to B and B is now renamed
            // to C, the entry A→B is found by value and becomes A→C.
            if( _data.OldToNewMap.ContainsValue( oldKey ) )
            {
              oldKey = _data.OldToNewMap.First( k => k.Value == oldKey ).Key;
            }
            _data.OldToNewMap[ oldKey ] = textId;
          }
          // Applies the key, keeps the same row selected under its new key, and rebuilds the
          // collection index so lookups by the new key work.
          CurrentItem.ManagerUiKeyCol = textId;
          SelectedItemKey = textId;
          CurrentItems.UpdateIndex();
          break;
        case 1: //caption  Spalte "Caption"
          string text = DataGridView.SelectedRowsMulti[ 0 ].Cells[ "Caption" ].Value.ToString();
          if( _data.ValidateDataCol != null )
          {
            Ae.OnError( _data.ValidateDataCol( text, "" ) );
          }
          if( !Ae.IsSuccessful(false) )
          {
            // A rejected caption is put back from the item's stored value.
            DataGridView.DataTable.Rows[ e.RowIndex ][ "Caption" ] = CurrentItem.ManagerUiDataCol;
            Ae.ShowReportWhenError( Dc, "Fehler beim Editieren in der Tabelle", false );
            return;
          }
          CurrentItem.ManagerUiDataCol = text;
          break;
      }
      OnDataGridViewCellEdit( DataGridView, e );
    }

    /// <summary>
    /// Locks Key and Caption again after an edit, unless an edit is still in progress, and clears
    /// the id error.
    /// </summary>
    protected virtual void dataGridView_RowLeave( object sender, DataGridViewCellEventArgs e )
    {
      if( _isEditingRow )
      {
        return;
      }
      DataGridView.SetColumnReadOnly( "Key" );
      if( !_data.IdColOnlyMode )
      {
        DataGridView.SetColumnReadOnly( "Caption" );
      }
      ErrorProvider.SetError( TextBoxIdentifier, "" );
    }

    private void buttonAdd_Click()
    {
      // Guarded again because Enter can trigger the insert button as AcceptButton.
      if (!MutationsAllowed || !_data.EnableInsert)
      {
        return;
      }
      // An empty id adds nothing and sends focus back to the id box.
      if( string.IsNullOrEmpty( TextBoxIdentifier.Text ))
      {
        TextBoxIdentifier.Focus();
        return;
      }

      CancelNextClose = false;
      ValidateAddItem( TextBoxIdentifier.Text, TextBoxData.Text );
      // A false result means errors were shown. The flag lets buttonOk_Click and FormClosing stop.
      if( !Ae.ShowReportWhenError( Dc, "Fehler beim Hinzufügen eines neuen Eintrags!", false ) )
      {
        CancelNextClose = true;
        return;
      }
      // Stores the panel's values into the previously selected item before CurrentItem switches to
      // the new one.
      if( _data.PropertyControl != null && CurrentItem != null )
      {
        _data.PropertyControl.SaveForm( CurrentItem );
      }
      AddNewItem( TextBoxIdentifier.Text, TextBoxData.Text );
      // Row entry stays blocked while the grid is rebuilt with the new key selected, and the panel
      // is opened for editing the new item.
      _suspendRowEnter = true;
      SetDataGrid( TextBoxIdentifier.Text );
      _data.PropertyControl?.SetForm( CurrentItem, true );
      _suspendRowEnter = false;
      AfterAddClick();
    }

    private void buttonCopy_Click()
    {
      if(  !MutationsAllowed || !_data.EnableCopy || CurrentItem == null )
      {
        return;
      }
      // The copy dialog receives the maximum key length and the source key. A null NewKeyText
      // means it was cancelled.
      FormCopy form = new FormCopy( Dc, _data.IdColInputLength, CurrentItem.Index );
      form.ShowDialog();
      string newKey = form.NewKeyText;
      if (newKey != null)
      {
        if( _data.IdColForceUpperCase )
        {
          newKey = newKey.ToUpper();
        }
        CancelNextClose = false;
        // The copy is validated with the source item's caption, the same checks an add uses.
        ValidateAddItem( newKey, CurrentItem.ManagerUiDataCol );
        if( !Ae.ShowReportWhenError( Dc, "Fehler beim Hinzufügen eines neuen Eintrags!", false ) )
        {
          CancelNextClose = true;
          return;
        }
        if( _data.PropertyControl != null && CurrentItem != null )
        {
          _data.PropertyControl.SaveForm( CurrentItem );
        }
        AddCopyItem( CurrentItem, newKey );
        _suspendRowEnter = true;
        SetDataGrid( newKey );
        _data.PropertyControl?.SetForm( CurrentItem, true );
        _suspendRowEnter = false;
        AfterAddClick();
      }
    }

    /// <summary>
    /// An override of CreateItem may return null, and then nothing is added. In id-only mode the
    /// caption is ignored.
    /// </summary>
    protected virtual void AddNewItem( string id, string bezeichnung )
    {
      CurrentItem = CreateItem();
      if( CurrentItem == null)
      {
        return;
      }
      CurrentItem.ManagerUiKeyCol = id;
      if( !_data.IdColOnlyMode )
      {
        CurrentItem.ManagerUiDataCol = bezeichnung;
      }
      CurrentItems.Add( CurrentItem );
    }

    /// <summary>
    /// Makes the copy current under the new key and appends it to the working list.
    /// </summary>
    protected virtual void AddCopyItem( T item, string newId )
    {
      CurrentItem = CopyItem( item );
      CurrentItem.ManagerUiKeyCol = newId;
      if( CurrentItem == null)
      {
        return;
      }
      CurrentItems.Add( CurrentItem );
    }

    protected virtual T CreateItem()
    {
      // Needs a public parameterless constructor on T, or Activator throws MissingMethodException.
      return Activator.CreateInstance< T >();
    }
    protected virtual T CopyItem( T t )
    {
      // The default ignores the source and returns a new default instance.
      return Activator.CreateInstance< T >();
    }
    protected virtual void AfterRemoveItem()
    { }

    protected virtual void AfterAddClick()
    {
      // Refills the id box with the next free number after a successful add or copy.
      if( _data.AutoFillId )
      {
        SetKey( CurrentItems.GetNextFreeNumber( 1 ).ToString() ); //Desired behaviour is that the free input is non empty
      }

      // With an auto-filled id, focus goes to the caption for fast entry. Otherwise the id box is
      // focused and its text selected for the next key.
      if( _data.AutoFillId && !_data.IdColOnlyMode )
      {
        TextBoxData.Focus();
        TextBoxData.SelectAll();
      }
      else
      {
        TextBoxIdentifier.Focus();
        TextBoxIdentifier.SelectAll();
      }
    }

    private void buttonEdit_Click()
    {
      if (!MutationsAllowed)
      {
        return;
      }
      // Does nothing without a selected row, when a subclass vetoes, or when Ae already holds
      // errors.
      if (DataGridView.SelectedRowsMulti.Count == 0)
      {
        return;
      }
      if (!ValidateEditItem())
      {
        return;
      }
      if (!Ae.ShowReportWhenError(Dc, "Fehler beim Editieren eines bestehenden Eintrags!", false))
      {
        return;
      }
      OnEditClick(DataGridView);
    }

    protected virtual void OnEditClick( AvaDataGridView dgv )
    {
      // The placeholder row for the empty key cannot be edited.
      if( dgv.SelectedRowsMulti[ 0 ].Cells[ "Key" ].Value.ToString() == _data.EmptyKeyName )
      {
        FormUtils.ShowMessageBoxWarning( _data.EmptyKeyName + " kann nicht editiert werden!" );
        return;
      }
      if( _data.PropertyControl != null )
      {
        _data.PropertyControl.EnableForEditing = true;
      }
      // Opens only the allowed columns. Key stays read-only when DisableIdColEdit is set.
      if( !_data.DisableIdColEdit )
      {
        dgv.SetColumnReadOnly( "Key", false );
      }
      if ( !_data.IdColOnlyMode )
      {
        dgv.SetColumnReadOnly( "Caption", false );
      }
      // Starts in Caption when the key is locked, otherwise in Key.
      dgv.CurrentCell = dgv.SelectedRowsMulti[ 0 ].Cells[ _data.DisableIdColEdit ? "Caption" : "Key" ];
      dgv.BeginEdit( true );
      // Marks the edit as running, so RowLeave keeps the columns open until CellEndEdit.
      _isEditingRow = true;
      DataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
    }

    private void buttonRemove_Click()
    {
      if (!MutationsAllowed)
      {
        return;
      }
      if (DataGridView.SelectedRowsMulti.Count == 0)
      {
        return;
      }
      string id = SelectedItemKey;
      // The placeholder row stands for the item with the empty key.
      if( id == _data.EmptyKeyName )
      {
        id = "";
      }
      CurrentItem = CurrentItems[ id ];
      Remove( true );
    }

    /// <summary>
    /// Public, so callers can remove CurrentItem directly. Passing false skips the subclass check
    /// and the error report.
    /// </summary>
    public void Remove( bool validate = true )
    {
      if (!MutationsAllowed)
      {
        return;
      }
      if( validate )
      {
        if( !ValidateRemoveItem() )
        {
          return;
        }
        if( !Ae.ShowReportWhenError( Dc, "Fehler beim Entfernen eines bestehenden Eintrags!", false ) )
        {
          return;
        }
      }
      CurrentItems.Remove( CurrentItem );
      // Removing the initially selected item forces ValueChanged on the next save.
      if(  _data.InitialSelectedItem == CurrentItem.Index )
      {
        _valueChangedForSure = true;
      }
      // The subclass hook runs before the grid is rebuilt, and AfterRemoveItem after it.
      OnRemoveItem( CurrentItem );
      SetDataGrid();
      AfterRemoveItem();
    }

    /// <summary>
    /// Follows the rename map back to the original key. If the item is new and has no original, a
    /// new default instance is returned.
    /// </summary>
    protected T GetOriginalItem()
    {
      string key = SelectedItemKey;
      if( _data.OldToNewMap.ContainsValue( key ) )
      {
        key = _data.OldToNewMap.First( k => k.Value == key ).Key;
      }
      return !_data.OriginalItems.Contains(key) ? Activator.CreateInstance< T >() : _data.OriginalItems[key];
    }

    protected virtual void ValidateAddItem( string textId, string dataCol )
    {
      if( _data.ValidateIdCol != null )
      {
        // Validator results are added directly to Ae's error list, unlike CellEndEdit, which
        // passes them through OnError.
        Ae.ErrorList.Add( _data.ValidateIdCol( textId, "" ) );
      }
      if( !_data.IdColOnlyMode && _data.ValidateDataCol != null )
      {
        Ae.ErrorList.Add( _data.ValidateDataCol( dataCol, "" ) );
      }
      if( string.IsNullOrEmpty( textId ) )
      {
        Ae.OnError( "Überprüfung", ErrorType.Error, "{0} kann nicht leer sein!", _data.IdColName );
      }
      // Blocks keys already in the working list, under whatever comparison the collection's
      // Contains uses.
      if( CurrentItems.Contains( textId ) )
      {
        Ae.OnError( "Überprüfung", ErrorType.Error, "{0} existiert bereits!", _data.IdColName );
      }
      // Only lists whose keys become file names check that the key forms a valid path.
      if( _data.CreatesFileWithSameName && !IsNamePossibleFileName( textId ) )
      {
        Ae.OnError( "Überprüfung", ErrorType.Error, "{0} enthält ungültige Zeichen!", _data.IdColName );
      }
    }

    /// <summary>
    /// Subclass veto for removal. The default allows it.
    /// </summary>
    protected virtual bool ValidateRemoveItem()
    {
      return true;
    }

    /// <summary>
    /// Subclass veto for editing. The default allows it.
    /// </summary>
    protected virtual bool ValidateEditItem()
    {
      return true;
    }
    
    /// <summary>
    /// Returns a new list of the grid's current rows.
    /// </summary>
    protected List< DataGridViewRow > GetRows()
    {
      var list = new List< DataGridViewRow >();
      foreach( DataGridViewRow row in DataGridView.Rows )
      {
        list.Add( row );
      }
      return list;
    }

    private bool SaveForm()
    {
      // Events are queued rather than raised, so listeners hear of changes only after CommitData
      // succeeds.
      List<Action> managerActions = new List<Action>();
      foreach (var ci in CurrentItems.ToList())
      {
        string key = ci.ManagerUiKeyCol;
        if (!_data.ShowEmptyKey && key == _data.EmptyKeyName)
        {
          continue;
        }
        // Saves the panel into the selected item first. A placeholder selection matches the item
        // with the empty key.
        if( ci.ManagerUiKeyCol == SelectedItemKey || SelectedItemKey == _data.EmptyKeyName && ci.ManagerUiKeyCol == "")
        {
          CurrentItem = CurrentItems[ key ];
          _data.PropertyControl?.SaveForm( CurrentItem );
        }
        // Maps a renamed key back to its original before comparing with OriginalItems.
        if( _data.OldToNewMap.ContainsValue( key ) )
        {
          key = _data.OldToNewMap.First( v => v.Value == key ).Key;
        }
        if (!_data.OriginalItems.Contains(key))
        {
          OnNewItem(ci);
          managerActions.Add(() =>
          {
            AddItem?.Invoke(this, new EventArgsTyped<T>(ci));
          });
        }
        else if (!_data.OriginalItems[key].IsEqual(ci) && OnUpdateItem(new EventArgsTypedUpdate<T>(_data.OriginalItems[key], ci)))
        {
          var original = _data.OriginalItems[key];
          managerActions.Add(() =>
          {
            UpdateItem?.Invoke(this, new EventArgsTypedUpdate<T>(original, ci));
          });
        }
      }

      // If A was renamed to C, the map gives A→C. The first loop reports C as an update of A, and
      // here A is not reported removed because C exists.
      foreach( var oi in _data.OriginalItems )
      {
        string key = oi.ManagerUiKeyCol;
        if( _data.OldToNewMap.TryGetValue( oi.ManagerUiKeyCol, out string value ) )
        {
          key = value;
        }
        if( !CurrentItems.Contains( key ) )
        {
          managerActions.Add(() =>
          {
            RemoveItem?.Invoke(this, new EventArgsTyped<T>(oi));
          });
        }
      }

      // Commits only when something changed. A commit exception is turned into an error in Ae.
      if( IsDirty )
      {
        try
        {
          CommitData();
        }
        catch( Exception e )
        {
          Ae.OnError( e );
        }
        if( !Ae.IsSuccessful(false) )
        {
          Ae.ShowReportWhenError( Dc, "Die Änderungen wurden nicht gespeichert. Ihre Eingaben bleiben erhalten.", false );
          // Returns false so the dialog stays open and the user's inputs remain.
          return false;
        }
        foreach(var action in managerActions)
        {
          action();
        }
        ListUpdated?.Invoke(this, EventArgs.Empty);
        if (_data.PropertyControl != null)
        {
          _data.PropertyControl.IsDirty = false;
        }
      }
      if( ValueChanged != null )
      {
        // ValueChanged fires when the selection differs from the initial item, when nothing is
        // selected, when the initial item was removed, or when it is not in the committed list.
        if( CurrentItem == null || _valueChangedForSure || _data.InitialSelectedItem != CurrentItem.ManagerUiKeyCol || !_data.OriginalItems.Contains( _data.InitialSelectedItem ) )
        {
          ValueChanged( this, new EventArgsTyped<T>( CurrentItem ) );
        }
      }
      return true;
    }

    /// <summary>
    /// Subclass filter for update events. Returning false suppresses only the UpdateItem event.
    /// </summary>
    protected virtual bool OnUpdateItem( EventArgsTypedUpdate<T> e )
    {
      return true;
    }

    protected virtual void OnNewItem( T ci )
    {}

    protected virtual void OnRemoveItem( T ci )
    {}

    private void buttonOk_Click()
    {
      DialogResult = DialogResult.None;
      //Falls Finger wegrutscht  von BE-Text auf Button OK:
      if(DataGridView.CurrentCell != null && DataGridView.IsCurrentCellInEditMode)
      {
        dataGridView_RowLeave(DataGridView, new DataGridViewCellEventArgs(DataGridView.CurrentCell?.ColumnIndex ?? 0, DataGridView.CurrentCell?.RowIndex ?? 0));
      }
      if( !string.IsNullOrEmpty( TextBoxIdentifier.Text ) )
      {
        // In select mode, typing the placeholder name selects the item with the empty key.
        if (string.Equals(TextBoxIdentifier.Text, _data.EmptyKeyName, StringComparison.CurrentCultureIgnoreCase) &&
            _data.SelectMode)
        {
          SelectedItemKey = "";
        }
        else if (!CurrentItems.Contains(TextBoxIdentifier.Text) && _data.AskCreateNewWhenFilled)
        {
          // An unknown typed id can be created on request. No saves without adding it, and Cancel
          // stays in the dialog.
          var dr = AvaMessageBox.Show(
            string.Format(_data.SelectMode ? Resources.FormAvaItemListManager_QConfirmCreateAndSelect : Resources.FormAvaItemListManager_QConfirmCreate,
              _data.SingularTitle ?? _data.Title, TextBoxIdentifier.Text), ProductConfig.Instance.ProgramName,
            MessageBoxButtons.YesNoCancel);
          if (dr == DialogResult.Cancel)
          {
            return;
          }
          if (dr == DialogResult.Yes)
          {
            buttonAdd_Click();
            // A failed add stops here, keeping the dialog open with the errors shown.
            if (CancelNextClose)
            {
              return;
            }
          }
        }
        else if (CurrentItems.Contains(TextBoxIdentifier.Text) && _data.SelectMode)
        {
          SelectedItemKey = TextBoxIdentifier.Text;
        }
      }
      DialogResult = DialogResult.None;
      if( !SaveForm() )
      {
        return;
      }
      // OK is set only after a successful save, so FormClosing then skips the unsaved-changes
      // prompt.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void buttonCancel_Click()
    {
      // For a modal dialog this closes it, and FormClosing then asks about unsaved changes.
      DialogResult = DialogResult.Cancel;
    }

    private void textBox_Enter()
    {
      // While a text box has focus, Enter triggers insert instead of OK.
      if( !_data.SelectMode )
      {
        AcceptButton = ButtonInsert;
      }
    }

    private void textBox_Leave()
    {
      if( !_data.SelectMode )
      {
        // On leaving a text box, Enter goes back to OK.
        AcceptButton = ButtonOk;
        ButtonOk.DialogResult = DialogResult.OK;
      }
    }

    private void dataGridView_RowEnter( DataGridViewCellEventArgs e )
    {
      // Skipped during add and copy, which handle the panel themselves.
      if( _suspendRowEnter )
      {
        return;
      }
      // Reads the row's key and maps the placeholder back to the empty key.
      string key = DataGridView.Rows[ e.RowIndex ].Cells[ "Key" ].Value.ToString();
      if( key == _data.EmptyKeyName )
      {
        key = "";
      }
      if( CurrentItem != null )
      {
        // Re-entering the current item's row only notifies the subclass hook.
        if( CurrentItem.ManagerUiKeyCol == key )
        {
          OnSelectedItemRowChanged( e.RowIndex );
          return;
        }
        // Saves the panel into the item being left before switching, except during load.
        if( _data.PropertyControl != null && !_formIsLoading )
        {
          _data.PropertyControl.SaveForm( CurrentItem );
        }
      }
      // A key missing from the working list leaves CurrentItem and the panel unchanged.
      if( !CurrentItems.Contains( key ) )
      {
        return;
      }
      CurrentItem = CurrentItems[ key ];
      _data.PropertyControl?.SetForm( CurrentItem, false );
      OnSelectedItemRowChanged( e.RowIndex );
    }

    protected virtual void OnSelectedItemRowChanged( int rowIndex )
    {}

    private void dataGridView_CellFormatting( DataGridViewCellFormattingEventArgs e )
    {
      // Only the displayed key is upper-cased. The stored cell value stays as entered.
      if( _data.IdColForceUpperCase && e.ColumnIndex == 0 && e.Value != null )
      {
        e.Value = e.Value.ToString()?.ToUpper();
        e.FormattingApplied = true;
      }
    }

    /// <summary>
    /// Saves without closing the dialog. The save result is not checked.
    /// </summary>
    public virtual void QuickAdd()
    {
      SaveForm();
    }

    /// <summary>
    /// A name counts as usable only if constructing a FileInfo does not throw. A null name throws
    /// ArgumentNullException, which is caught as an ArgumentException and gives false.
    /// </summary>
    private static bool IsNamePossibleFileName( string name )
    {
      FileInfo file = null;
      try
      {
        file = new FileInfo( name );
      }
      catch( ArgumentException )
      { }
      catch( PathTooLongException )
      { }
      catch( NotSupportedException )
      { }
      return file != null;
    }
  }
}
