/*
 * Edits the remote-sync and related options on private config instances, writing them to the
 * shared data control only when the user confirms. On Load the controls are filled from those
 * instances. SaveAllOptions writes the control values back into them, and CommitChanges then hands
 * both instances to Dc. Closing without OK compares the instances with Dc's current config and
 * asks whether to save; answering Yes runs the OK path. Every change to a path box goes through
 * SetRemotePath, which keeps the matching remove button in step with the text.
 */
using System;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.Config;
using LanbeVio.UiControls;
using AVALibrary.RichTextEdit;

using AVAUI.Properties;

namespace AVAUI.Misc;

public partial class FormEnterprise : AvaForm
{
	/// <summary>
	/// Built from Dc.ConfigSys and Dc.ConfigPrg in the constructor; all edits land here until
	/// CommitChanges runs.
	/// </summary>
	private readonly SystemConfig  _sysConfig;
	private readonly ProgramConfig _prgConfig;

	/// <summary>
	/// Reading this property has a side effect: it first copies the current control state into
	/// _sysConfig and _prgConfig. Any exception from IsEqual counts as "not dirty", so the form
	/// then closes without asking.
	/// </summary>
	private bool IsDirty
	{
		get
		{
			SaveAllOptions( );
			try
			{
				return !Dc.ConfigSys.IsEqual( _sysConfig ) || !Dc.ConfigPrg.IsEqual( _prgConfig );
			}
			catch
			{
				return false;
			}
		}
	}

	#region Init

	public FormEnterprise(LanbeVio.DataControl dc) : base( dc, null, false )
	{
		_sysConfig = new SystemConfig( Dc.ConfigSys );
		_prgConfig = new ProgramConfig( Dc.ConfigPrg );
		InitializeComponent( );

		// Each folder-picker button gets both image sizes at a logical size of 16x16; the four
		// remove buttons get no image here.
		var   size       = new System.Drawing.Size( 16, 16 );
		DpiLayout.RegisterDpiAwareButtonImage( buttonRemotePathProg, Resources.OpenFile_16x16, Resources.OpenFile_32x32, size );
		DpiLayout.RegisterDpiAwareButtonImage( buttonRemotePathProject, Resources.OpenFile_16x16, Resources.OpenFile_32x32, size );
		DpiLayout.RegisterDpiAwareButtonImage( buttonRemotePathText, Resources.OpenFile_16x16, Resources.OpenFile_32x32, size );
		DpiLayout.RegisterDpiAwareButtonImage( buttonRemotePathBkIndex, Resources.OpenFile_16x16, Resources.OpenFile_32x32, size );
	}

	/// <summary>
	/// The designer sets absolute sizes in unscaled pixels, so they are rescaled here by index: the
	/// two button columns, a 30 px first row and 26 px for any further rows. For example,
	/// tableLayoutProgram has three rows, so row 0 gets ScaleHeight(30) and rows 1 and 2 get
	/// ScaleHeight(26). Project and Texte have one row, so the inner loop does not run for them.
	/// </summary>
	protected override void ApplyCustomDpiLayout( )
	{
		foreach ( var table in new[]
		         {
			         tableLayoutProgram, tableLayoutProject, tableLayoutTexte, tableLayoutBkIndex
		         } )
		{
			table.ColumnStyles[ 1 ].Width = table.ColumnStyles[ 2 ].Width = DpiLayout.ScaleWidth( AvaLayout.GetButtonCellWidth( ButtonRole.Secondary ) );
			table.RowStyles[ 0 ].Height   = DpiLayout.ScaleHeight( 30 );
			for ( var i = 1; i < table.RowStyles.Count; i++ )
				table.RowStyles[ i ].Height = DpiLayout.ScaleHeight( 26 );
		}

		foreach ( RowStyle rowStyle in tableLayoutMore.RowStyles )
			rowStyle.Height = DpiLayout.ScaleHeight( 26 );

		tableLayoutPanel2.RowStyles[ 0 ].Height = DpiLayout.ScaleHeight( 26 );

		// Column 1 of tableLayoutPanel3 holds buttonCancel and is sized for a primary button.
		tableLayoutPanel3.ColumnStyles[ 1 ].Width = DpiLayout.ScaleWidth( AvaLayout.GetButtonCellWidth( ButtonRole.Primary ) );
	}

	/// <summary>
	/// Reads from the private instances, not from Dc, so a reopened form shows whatever was last
	/// committed.
	/// </summary>
	private void SetForm( )
	{
		checkBoxUseRemoteSync.Checked = _sysConfig.UseRemoteSync;
		SetRemotePath( textBoxRemoteProgPath, buttonRemoveRemotePathPrg, _sysConfig.RemoteProgramPath );
		checkBoxStartPrgCopyAsAdmin.Checked      = _sysConfig.StartProgramCopyAsAdmin;
		checkBoxShowPrgCopyRestartWarning.Checked = _prgConfig.ShowProgramCopyRestartWarning;
		SetRemotePath( textBoxRemoteProjPath, buttonRemoveRemotePathPrj, _sysConfig.RemoteProjectPath );
		SetRemotePath( textBoxRemoteTextPath, buttonRemoveRemotePathTxt, _sysConfig.RemoteTextePath );
		SetRemotePath( textBoxRemoteBkIndex, buttonRemoveRemotePathBki, _sysConfig.RemoteBkIndexPath );

		checkBoxDisableBkIndexEdit.Checked = _prgConfig.DisableChangeBkIndex;
		checkBoxHideLbSimilarWarnings.Checked = _prgConfig.HideSimilarLbWarning;
		checkBoxIgnoreOldIni.Checked             = _sysConfig.IgnoreOldIni;
	}

	#endregion

	#region gemeinsame Methoden

	/// <summary>
	/// Speichert die Eingaben in _sysConfig und _prgConfig.
	/// </summary>
	/// <returns>True, wenn alle Eingaben korrekt.</returns>
	private bool SaveAllOptions( )
	{
		// Path boxes are stored exactly as shown; a removed path is stored as an empty string.
		_sysConfig.UseRemoteSync             = checkBoxUseRemoteSync.Checked;
		_sysConfig.RemoteProgramPath         = textBoxRemoteProgPath.Text;
		_sysConfig.StartProgramCopyAsAdmin   = checkBoxStartPrgCopyAsAdmin.Checked;
		_prgConfig.ShowProgramCopyRestartWarning  = checkBoxShowPrgCopyRestartWarning.Checked;
		_sysConfig.RemoteProjectPath = textBoxRemoteProjPath.Text;
		_sysConfig.RemoteTextePath   = textBoxRemoteTextPath.Text;
		_sysConfig.RemoteBkIndexPath = textBoxRemoteBkIndex.Text;

		_prgConfig.DisableChangeBkIndex = checkBoxDisableBkIndexEdit.Checked;
		_prgConfig.HideSimilarLbWarning   = checkBoxHideLbSimilarWarnings.Checked;
		_sysConfig.IgnoreOldIni       = checkBoxIgnoreOldIni.Checked;
		return true;
	}

	/// <summary>
	/// Übergibt die vorher gespeicherten Eingaben aus _sysConfig und _prgConfig an Dc.Config.
	/// </summary>
	/// <returns>True, wenn die Werte übertragen werden konnten.</returns>
	private bool CommitChanges( )
	{
		// After this, Dc holds the same instances that this form edited.
		Dc.ConfigSys = _sysConfig;
		Dc.ConfigPrg = _prgConfig;
		return true;
	}

	#endregion

	#region Events

	private void FormAdvancedOptions_Load( object sender, EventArgs e )
	{
		SetForm( );
	}

	private void FormAdvancedOptions_FormClosing( object sender, FormClosingEventArgs e )
	{
		// An OK close has already committed its changes. Otherwise the user is only asked when
		// IsDirty finds a difference.
		if ( this.DialogResult == DialogResult.OK || !IsDirty ) return;
		var res = AvaMessageBox.Show( Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel );
		if ( res == DialogResult.Cancel )
		{
			e.Cancel = true;
		}
		else if ( res == DialogResult.Yes )
		{
			// buttonOK_Click sets DialogResult to OK before calling Close, so a nested FormClosing
			// returns at the first check instead of asking again. Answering No closes the form and
			// drops the private instances.
			buttonOK.PerformClick( );
		}
	}

	private void buttonOK_Click( object sender, EventArgs e )
	{
		if ( !SaveAllOptions( ) )
		{
			FormUtils.ShowMessageBoxWarning( Resources.FixErrorsInOrderToContinue );
			return; //Fehler beim Einlesen der Benutzereingaben
		}

		if ( !CommitChanges( ) ) return;
		base.DialogResult = DialogResult.OK;
		Close( );
	}

	#region RemotePathSelect

	private void buttonRemotePathProgram_Click( object sender, EventArgs e )
	{
		ReinitFolderBrowserDialog( textBoxRemoteProgPath.Text );
		if ( DialogResult.OK != folderBrowserDialogOutputPathSelect.ShowDialog( )  ) return;
		SetRemotePath( textBoxRemoteProgPath, buttonRemoveRemotePathPrg, folderBrowserDialogOutputPathSelect.DirectoryName );
	}

	/// <summary>
	/// A new dialog is created for each pick so that it opens at the path now shown. Cancelling the
	/// dialog leaves the text unchanged.
	/// </summary>
	private void ReinitFolderBrowserDialog( string path )
	{
		folderBrowserDialogOutputPathSelect = new FolderBrowserDialogEx
		{
			InitialDirectory = path
		};
	}

	private void buttonRemotePathProject_Click( object sender, EventArgs e )
	{
		ReinitFolderBrowserDialog( textBoxRemoteProjPath.Text );
		if ( DialogResult.OK != folderBrowserDialogOutputPathSelect.ShowDialog( ) ) return;
		SetRemotePath( textBoxRemoteProjPath, buttonRemoveRemotePathPrj, folderBrowserDialogOutputPathSelect.DirectoryName );
	}

	private void buttonRemotePathText_Click( object sender, EventArgs e )
	{
		ReinitFolderBrowserDialog( textBoxRemoteTextPath.Text );
		if ( DialogResult.OK != folderBrowserDialogOutputPathSelect.ShowDialog( ) ) return;
		SetRemotePath( textBoxRemoteTextPath, buttonRemoveRemotePathTxt, folderBrowserDialogOutputPathSelect.DirectoryName );
	}


	private void buttonRemotePathBkIndex_Click( object sender, EventArgs e )
	{
		ReinitFolderBrowserDialog( textBoxRemoteBkIndex.Text );
		if ( DialogResult.OK != folderBrowserDialogOutputPathSelect.ShowDialog( ) ) return;
		SetRemotePath( textBoxRemoteBkIndex, buttonRemoveRemotePathBki, folderBrowserDialogOutputPathSelect.DirectoryName );
	}
	#endregion

	private void checkBoxUseRemoteSync_CheckedChanged( object sender, EventArgs e )
	{
		// All four path groups follow the checkbox; groupBoxMore is not affected.
		groupBoxRemotePathProgram.Enabled = groupBoxRemotePathProject.Enabled = groupBoxRemotePathTexte.Enabled = groupBoxRemoteBkIndex.Enabled = checkBoxUseRemoteSync.Checked;
	}

	/// <summary>
	/// A null path becomes an empty string. The remove button is enabled only for non-blank text,
	/// so a path of spaces is kept but cannot be removed.
	/// </summary>
	private static void SetRemotePath( SydanixTextBox textBox, AvaButton removeButton, string path )
	{
		textBox.Text        = path ?? "";
		removeButton.Enabled = !string.IsNullOrWhiteSpace( textBox.Text );
	}
	/// <summary>
	/// Passing an empty string clears the box and disables this button.
	/// </summary>
	private void buttonRemoveRemotePathPrg_Click( object sender, EventArgs e )
	{
		SetRemotePath( textBoxRemoteProgPath, buttonRemoveRemotePathPrg, "" );
	}
	private void buttonRemoveRemotePathPrj_Click( object sender, EventArgs e )
	{
		SetRemotePath( textBoxRemoteProjPath, buttonRemoveRemotePathPrj, "" );
	}
	private void buttonRemoveRemotePathTxt_Click( object sender, EventArgs e )
	{
		SetRemotePath( textBoxRemoteTextPath, buttonRemoveRemotePathTxt, "" );
	}

	private void buttonRemoveRemotePathBki_Click( object sender, EventArgs e )
	{
		SetRemotePath( textBoxRemoteBkIndex, buttonRemoveRemotePathBki, "" );
	}
	#endregion
}
