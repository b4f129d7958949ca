/*
 * A WinForms dialog that lets the user pick IFC content, with elements filtered by category, from
 * loaded IFC files and hands the pick back through ContentUpdated. On Load it wires the content
 * browser and the loaded-files control. It then takes one of three paths: reload the files
 * recorded in the content passed in, open a file dialog when nothing is loaded yet, or just show
 * the files already loaded. Element ids from the content passed in are re-checked in the browser
 * after loading. Okay reads the browser's selection, attaches the processed-file collection,
 * raises ContentUpdated and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Ifc;
using LanbeVio.UiControls;
using AVALibrary.ExchangeUi;

namespace AVALibrary.Ifc
{

	public class FormElementEditIfcReferenz : AvaForm
    {
		#region Fields

		private readonly LvProjectData _project;
		/// <summary>
		/// Element ids captured at construction; stays empty when no content is passed in, so
		/// CheckGuidList then gets an empty list.
		/// </summary>
		private readonly List<Guid> _initiallySelectedElementIds = new List<Guid>();
		/// <summary>
		/// May be null; replaced on every browser update and again by Okay.
		/// </summary>
		private UnitedIfcContent _currentContent;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private OpenFileDialog openFileDialogIfc;
		private IfcContentBrowser ifcContentBrowser;
		private SydanixTextBox textBoxCategory;
		private AvaButton buttonOkay;
		private AvaButton buttonCancel;
		private Label label2;
		private LoadedIfcFilesControl loadedIfcFilesControl;
		private AvaButton buttonExcelExport;

        /// <summary>
        /// Raised with the browser as sender on each browser update, and with this form as sender
        /// when Okay succeeds.
        /// </summary>
        public event EventHandler<EventArgsTyped<UnitedIfcContent>> ContentUpdated;
        /// <summary>
        /// Raised once the initial file dialog closes, whether it was cancelled or not.
        /// </summary>
        public event EventHandler NewFileLoaded;
        #endregion // Fields

        #region ConstructorsAndLoaders

        public FormElementEditIfcReferenz(DataControl dc, UnitedIfcContent currentContent) : base(dc)
		{
			_project = dc.Project;
			_currentContent = currentContent;
            if (_currentContent != null)
            {
                // ToList builds a new list, so the snapshot keeps the ids as they were when the
                // form opened.
                _initiallySelectedElementIds = _currentContent.ElementIds.ToList();
            }

            InitializeComponent();
		}


		private void FormElementEditIfcReferenz_Load(object sender, EventArgs e)
		{
			var ae = new AvaError("3D-Massenberechnung initialisieren");
			// Falls back to ElementCategory.All when there is no current content.
			ifcContentBrowser.InitElementFilterOnlyCategory(textBoxCategory,_currentContent?.Category ?? ElementCategory.All);
			ifcContentBrowser.InitControl(Dc);
            if (_currentContent != null)
            {
                loadedIfcFilesControl.SetDisplay(_currentContent.ProcessedFiles.GetKeys());
            }

            loadedIfcFilesControl.ManageIfcFilesPressed += LoadedIfcFilesControlOnManageIfcFilesPressed;
			ifcContentBrowser.UnitedIfcContentUpdated += IfcContentBrowserOnPropertyContentUpdated;
            ae.ShowReportWhenError(Dc, "Fehler beim Initialisieren der 3D-Massenberechnung");

            var ae2 = new AvaError("IFC-Datei laden");
			// Stored file references win over the file dialog; the dialog only opens when no IFC
			// file is loaded at all.
			if (_currentContent != null && _currentContent.ProcessedFiles.Count > 0)
			{
				LoadReferencedIfcFiles(ae2);
			}
			else if (Dc.Em.IfcFilesLoaded.Count == 0)
			{
				var fileDialog = new FormIfcFileDialog(Dc,_project,ifcContentBrowser,ae2);
				fileDialog.FileLoaded  += FileDialogOnFileLoaded;
				// Cancelling closes the form only when the handler was called with this form as
				// sender.
				if (fileDialog.ShowDialog() == DialogResult.Cancel && sender == this)
				{
					Close();
				}
				NewFileLoaded?.Invoke(this,EventArgs.Empty);
			}              
            else
            {
                loadedIfcFilesControl.SetDisplay(Dc.Em.IfcFilesLoaded.Select(x => x.Index).ToList(), ifcContentBrowser.ActiveIfcFile);
            }
            ae2.ShowReportWhenError(Dc, "Fehler beim Laden der IFC-Datei");
            SetForm();

			// For the reload path this runs before the async load finishes, and
			// LoadReferencedIfcFiles repeats it afterwards.
			ifcContentBrowser.CheckGuidList(_initiallySelectedElementIds);
		}
        private void LoadedIfcFilesControlOnManageIfcFilesPressed(object sender, EventArgs e)
        {

            // If at least one referenced file is loaded, the manage dialog opens; otherwise the
            // user is asked to open a file.
            if (_currentContent != null && _currentContent.ProcessedFiles.Any(x => x.IsLoaded))
            {
                ManageIfcFiles();
            }
            else
            {
                OpenIfcFile();
            }

        }

        private void OpenIfcFile()
        {
            var ae = new AvaError("IFC-Datei öffnen");
			var fileDialog = new FormIfcFileDialog(Dc,_project,ifcContentBrowser,ae);
			fileDialog.FileLoaded += FileDialogOnFileLoaded;
            fileDialog.ShowDialog();
            // The browser is refreshed whatever the dialog result was.
            ifcContentBrowser.SetForm(setFormFree:false);
            ae.ShowReportMessages(Dc, "Warnungen beim Öffnen der IFC-Datei", "Fehler beim Öffnen der IFC-Datei");
        }

        private void ManageIfcFiles()
        {
			var fileDialog = new FormManageIfcFiles(Dc,_project, ifcContentBrowser);
			fileDialog.ShowDialog();
			ifcContentBrowser.SetForm(setFormFree:false);
        }

		private void IfcContentBrowserOnPropertyContentUpdated(object sender, EventArgsTyped<UnitedIfcContent> e)
		{
			_currentContent = e.Value;
			ContentUpdated?.Invoke(sender, e);
		}
		
		private void SetForm()
		{
			ifcContentBrowser.SetForm(setFormFree: false);
		}
		
		/// <summary>
		/// Load does not await this method, so the code after the call (SetForm, CheckGuidList)
		/// runs as soon as the first load yields; both run again here once the files are loaded.
		/// Exceptions go to ae instead of escaping the async void.
		/// </summary>
		private async void LoadReferencedIfcFiles(AvaError ae)
		{
			try
			{
				var loadedFiles = new List<string>();
				
				// Iterates over a new list built by ToList, not over the collection itself.
				foreach (var fh in _currentContent.ProcessedFiles.ToList())
				{
					// Entries without a path are skipped and do not appear in the display.
					if (!string.IsNullOrEmpty(fh.FileInfo.FilePath))
					{
						// Files already loaded are only listed, not loaded again.
						if (Dc.Em.IfcFilesLoaded.GetKeys().Contains(fh.Index))
						{
							// Check if already loaded in AVA2
							loadedFiles.Add(fh.Index);
						}
						else					
						{
							var importParams = new IfcFileImportParams(fh.FileInfo.FilePath,Dc.Em.GetAvaRuleFile(fh.FileInfo.AvaRul,ae))
							{
								AllowLoadSameFile = false,
								ForceReload = true,
							};
							
							// Files load one after another; a null result leaves that file out of
							// the display.
							var (ifcFile, _) = await ifcContentBrowser.LoadFileAsync(Dc, _project, importParams, ae);
							if (ifcFile != null)
							{
								loadedFiles.Add(fh.Index);
							}
						}
					}
				}
                loadedIfcFilesControl.SetDisplay(loadedFiles, ifcContentBrowser.ActiveIfcFile);
                SetForm();
                ifcContentBrowser.CheckGuidList(_initiallySelectedElementIds);

            }
			catch(Exception ex)
			{
				ae.OnError(ex);
			}
		}
		
		#endregion // ConstructorsAndLoaders


		#region Methods

		private void buttonOkay_Click(object sender, EventArgs e)
		{
			var ae = new AvaError("Ifc-Properties auswählen");
			// The field is overwritten even when nothing is selected.
			_currentContent = ifcContentBrowser.ReadSelectedTreeContent(ae);
            if (_currentContent==null)
            {
                ae.OnError("Keine Auswahl", ErrorType.Warning, "Bitte ein Element in der Liste auswählen.");
                ae.ShowReportWhenError(Dc, "Fehler beim Auswählen der IFC-Properties");
                return;
            }
			// Attaches the whole processed-file collection of Dc.Em, not only the files the
			// content referenced before.
			_currentContent.ProcessedFiles = Dc.Em.IfcFileProcessedCol;
			ContentUpdated?.Invoke(this, new EventArgsTyped<UnitedIfcContent>(_currentContent));
            ae.ShowReportWhenError(Dc, "Fehler beim Auswählen der IFC-Properties");
			// Reached only with a selection; the early return keeps the dialog open for another
			// choice.
			Close();
		}

		#endregion // Methods

		private void FileDialogOnFileLoaded(object sender, EventArgs e)
		{
			// Shows every loaded file index, marking the browser's active file.
			loadedIfcFilesControl.SetDisplay(Dc.Em.IfcFilesLoaded.Select(x=>x.Index).ToList(),ifcContentBrowser.ActiveIfcFile);
			SetForm();
        }

		private void buttonExcelExport_Click(object sender, EventArgs e)
		{
			ifcContentBrowser.ExportExcel(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Six rows and three columns: the percent row and column give all extra space to the
		/// content browser. Okay is the AcceptButton, and Cancel is the CancelButton with
		/// DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel = new TableLayoutPanel();
			textBoxCategory = new SydanixTextBox();
			buttonOkay = new AvaButton();
			buttonCancel = new AvaButton();
			label2 = new Label();
			ifcContentBrowser = new IfcContentBrowser();
			loadedIfcFilesControl = new LoadedIfcFilesControl();
			buttonExcelExport = new AvaButton();
			openFileDialogIfc = new OpenFileDialog();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.ColumnCount = 3;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			tableLayoutPanel.Controls.Add(textBoxCategory, 1, 3);
			tableLayoutPanel.Controls.Add(buttonOkay, 1, 5);
			tableLayoutPanel.Controls.Add(buttonCancel, 2, 5);
			tableLayoutPanel.Controls.Add(label2, 0, 3);
			tableLayoutPanel.Controls.Add(ifcContentBrowser, 0, 4);
			tableLayoutPanel.Controls.Add(loadedIfcFilesControl, 0, 1);
			tableLayoutPanel.Controls.Add(buttonExcelExport, 0, 5);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(0, 0);
			tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 6;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 13F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel.Size = new Size(656, 389);
			tableLayoutPanel.TabIndex = 10;
			// 
			// textBoxCategory
			// 
			textBoxCategory.Location = new Point(110, 91);
			textBoxCategory.Margin = new Padding(3, 3, 3, 3);
			textBoxCategory.Name = "textBoxCategory";
			textBoxCategory.Size = new Size(408, 24);
			textBoxCategory.TabIndex = 23;
			// 
			// buttonOkay
			// 
			buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttonOkay.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
			buttonOkay.Location = new Point(447, 363);
			buttonOkay.Name = "buttonOkay";
			buttonOkay.TabIndex = 24;
			buttonOkay.Text = "Okay";
			buttonOkay.UseVisualStyleBackColor = true;
			buttonOkay.Click += buttonOkay_Click;
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
			buttonCancel.Location = new Point(553, 363);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.TabIndex = 25;
			buttonCancel.Text = "Abbrechen";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Dock = DockStyle.Fill;
			label2.Location = new Point(4, 88);
			label2.Margin = new Padding(3, 0, 3, 0);
			label2.Name = "label2";
			label2.Size = new Size(98, 31);
			label2.TabIndex = 27;
			label2.Text = "Kategorie";
			label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ifcContentBrowser
			// 
			tableLayoutPanel.SetColumnSpan(ifcContentBrowser, 3);
			ifcContentBrowser.Dock = DockStyle.Fill;
			ifcContentBrowser.Location = new Point(5, 122);
			ifcContentBrowser.Margin = new Padding(5, 3, 5, 3);
			ifcContentBrowser.Name = "ifcContentBrowser";
			ifcContentBrowser.Size = new Size(646, 235);
			ifcContentBrowser.TabIndex = 18;
			// 
			// loadedIfcFilesControl
			// 
			tableLayoutPanel.SetColumnSpan(loadedIfcFilesControl, 2);
			loadedIfcFilesControl.Location = new Point(5, 16);
			loadedIfcFilesControl.Margin = new Padding(5, 3, 5, 3);
			loadedIfcFilesControl.Name = "loadedIfcFilesControl";
			tableLayoutPanel.SetRowSpan(loadedIfcFilesControl, 2);
			loadedIfcFilesControl.Size = new Size(523, 68);
			loadedIfcFilesControl.TabIndex = 28;
			// 
			// buttonExcelExport
			// 
			buttonExcelExport.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
			buttonExcelExport.Location = new Point(3, 363);
			buttonExcelExport.Name = "buttonExcelExport";
			buttonExcelExport.TabIndex = 29;
			buttonExcelExport.Text = "Excel-Export";
			buttonExcelExport.UseVisualStyleBackColor = true;
			buttonExcelExport.Click += buttonExcelExport_Click;
			// 
			// openFileDialogIfc
			// 
			openFileDialogIfc.Filter = "Ifc-Dateien (*.ifc)|*.ifc|Alle Dateien (*.*)|*.*\"";
			// 
			// FormElementEditIfcReferenz
			// 
			AcceptButton = buttonOkay;
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new Size(656, 389);
			Controls.Add(tableLayoutPanel);
			Margin = new Padding(3, 3, 3, 3);
			MinimumSize = new Size(672, 428);
			Name = "FormElementEditIfcReferenz";
			Text = "3D - Massenberechnung";
			Load += FormElementEditIfcReferenz_Load;
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
