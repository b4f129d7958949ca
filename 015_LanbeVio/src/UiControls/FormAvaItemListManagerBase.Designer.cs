using LanbeVio.UiControls.DataGrid;
namespace LanbeVio.UiControls;

public class FormAvaItemListManagerBase : AvaForm
{
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;
    private AvaButton buttonRemove;
    private AvaErrorProvider avaErrorProvider;
    private TableLayoutPanel tableLayoutPanelActionBar;
    private AvaButton buttonCancel;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    public FormAvaItemListManagerBase()
    {
        InitializeComponent();
    }

    public FormAvaItemListManagerBase(DataControl dc, string helpId)
        :base(dc, helpId)
    {
        InitializeComponent();
    }

    protected Button ButtonRemove
    {
        get
        {
            return buttonRemove;
        }
    }

    protected Label LabelKey
    {
        get;
        private set;
    }

    protected Label LabelCaption
    {
        get;
        private set;
    }

    protected Button ButtonOk
    {
        get;
        private set;
    }

    protected Button ButtonEdit
    {
        get;
        private set;
    }

    protected Button ButtonCopy
    {
        get;
        private set;
    }

    protected Button ButtonInsert
    {
        get;
        private set;
    }

    protected TableLayoutPanel TableLayoutPanel
    {
        get;
        private set;
    }

    protected AbisTextBox TextBoxIdentifier
    {
        get;
        private set;
    }

    protected AbisTextBox TextBoxData
    {
        get;
        private set;
    }

    protected AvaDataGridView DataGridView
    {
        get;
        private set;
    }

    protected AvaErrorProvider ErrorProvider
    {
        get { return this.avaErrorProvider; }
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.ButtonOk = new AvaButton();
        this.buttonRemove = new AvaButton();
        this.ButtonInsert = new AvaButton();
        this.TextBoxData = new AbisTextBox();
        this.TextBoxIdentifier = new AbisTextBox();
        this.LabelCaption = new Label();
        this.LabelKey = new Label();
        this.ButtonEdit = new AvaButton();
        this.DataGridView = new AvaDataGridView();
        this.avaErrorProvider = new AvaErrorProvider();
        this.TableLayoutPanel = new TableLayoutPanel();
        this.tableLayoutPanelActionBar = new TableLayoutPanel();
        this.buttonCancel = new AvaButton();
        this.ButtonCopy = new AvaButton();
        ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
        this.TableLayoutPanel.SuspendLayout();
        this.tableLayoutPanelActionBar.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonOk
        // 
        this.ButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.ButtonOk.DialogResult = DialogResult.OK;
        this.ButtonOk.Location = new System.Drawing.Point(459, 3);
        this.ButtonOk.Name = "ButtonOk";
        this.ButtonOk.TabIndex = 7;
        this.ButtonOk.Text = "Auswählen";
        this.ButtonOk.UseVisualStyleBackColor = true;
        this.ButtonOk.Click += new System.EventHandler(this.buttonOk_Click);
        // 
        // buttonRemove
        // 
        this.buttonRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.buttonRemove.Location = new System.Drawing.Point(365, 123);
        this.buttonRemove.Name = "buttonRemove";
        this.buttonRemove.TabIndex = 6;
        this.buttonRemove.Text = "Löschen";
        this.buttonRemove.UseVisualStyleBackColor = true;
        this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
        // 
        // buttonInsert
        // 
        this.ButtonInsert.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.ButtonInsert.Location = new System.Drawing.Point(365, 33);
        this.ButtonInsert.Name = "ButtonInsert";
        this.ButtonInsert.TabIndex = 3;
        this.ButtonInsert.Text = "Erstellen";
        this.ButtonInsert.UseVisualStyleBackColor = true;
        this.ButtonInsert.Click += new System.EventHandler(this.buttonAdd_Click);
        // 
        // textBoxBezeichnung
        // 
        this.TextBoxData.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.TextBoxData.Location = new System.Drawing.Point(59, 33);
        this.TextBoxData.Margin = new Padding(3);
        this.TextBoxData.Name = "TextBoxData";
        this.TextBoxData.TabIndex = 2;
        this.TextBoxData.UserInputChanged += new System.EventHandler(this.textBoxBezeichnung_UserInputChanged);
        this.TextBoxData.Enter += new System.EventHandler(this.textBox_Enter);
        this.TextBoxData.Leave += new System.EventHandler(this.textBox_Leave);
        // 
        // textBoxZeichen
        // 
        this.TextBoxIdentifier.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.TextBoxIdentifier.Location = new System.Drawing.Point(4, 33);
        this.TextBoxIdentifier.Margin = new Padding(3);
        this.TextBoxIdentifier.MaxLength = 2;
        this.TextBoxIdentifier.Name = "TextBoxIdentifier";
        this.TextBoxIdentifier.TabIndex = 1;
        this.TextBoxIdentifier.UserInputChanged += new System.EventHandler(this.textBoxZeichen_UserInputChanged);
        this.TextBoxIdentifier.Enter += new System.EventHandler(this.textBox_Enter);
        this.TextBoxIdentifier.Leave += new System.EventHandler(this.textBox_Leave);
        // 
        // labelBezeichnung
        // 
        this.LabelCaption.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.LabelCaption.AutoSize = true;
        this.LabelCaption.Location = new System.Drawing.Point(59, 7);
        this.LabelCaption.Margin = new Padding(3);
        this.LabelCaption.Name = "LabelCaption";
        this.LabelCaption.Size = new System.Drawing.Size(49, 15);
        this.LabelCaption.TabIndex = 12;
        this.LabelCaption.Text = "Caption";
        // 
        // labelZeichen
        // 
        this.LabelKey.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.LabelKey.AutoSize = true;
        this.LabelKey.Location = new System.Drawing.Point(4, 7);
        this.LabelKey.Margin = new Padding(3);
        this.LabelKey.Name = "LabelKey";
        this.LabelKey.Size = new System.Drawing.Size(26, 15);
        this.LabelKey.TabIndex = 10;
        this.LabelKey.Text = "Key";
        // 
        // buttonEdit
        // 
        this.ButtonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.ButtonEdit.Location = new System.Drawing.Point(365, 63);
        this.ButtonEdit.Name = "ButtonEdit";
        this.ButtonEdit.TabIndex = 4;
        this.ButtonEdit.Text = "Korrektur";
        this.ButtonEdit.UseVisualStyleBackColor = true;
        this.ButtonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
        // 
        // dataGridView
        // 
        this.DataGridView.AllowUserToAddRows = false;
        this.DataGridView.AllowUserToDeleteRows = false;
        this.DataGridView.AllowUserToResizeRows = false;
        this.DataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.DataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.TableLayoutPanel.SetColumnSpan(this.DataGridView, 2);
        this.DataGridView.Dock = DockStyle.Fill;
        this.DataGridView.EnableCompactMode = false;
        this.DataGridView.Location = new System.Drawing.Point(2, 62);
        this.DataGridView.Margin = new Padding(2);
        this.DataGridView.MultiSelect = false;
        this.DataGridView.Name = "DataGridView";
        this.DataGridView.RowHeadersVisible = false;
        this.TableLayoutPanel.SetRowSpan(this.DataGridView, 4);
        this.DataGridView.RowTemplate.Height = 24;
        this.DataGridView.SelectedIndex = "";
        this.DataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        this.DataGridView.ShowCellToolTips = false;
        this.DataGridView.Size = new System.Drawing.Size(358, 219);
        this.DataGridView.TabIndex = 9;
        this.DataGridView.VirtualMode = true;
        this.DataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
        this.DataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
        this.DataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
        this.DataGridView.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
        this.DataGridView.RowEnter += new DataGridViewCellEventHandler(this.dataGridView_RowEnter);
        this.DataGridView.RowLeave += new DataGridViewCellEventHandler(this.dataGridView_RowLeave);
        // 
        // avaErrorProvider
        // 
        this.avaErrorProvider.ContainerControl = this;
        // 
        // tableLayoutPanel
        // 
        this.TableLayoutPanel.ColumnCount = 4;
        this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 55F));
        this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
        this.TableLayoutPanel.Controls.Add(this.tableLayoutPanelActionBar, 0, 6);
        this.TableLayoutPanel.Controls.Add(this.LabelKey, 0, 0);
        this.TableLayoutPanel.Controls.Add(this.DataGridView, 0, 2);
        this.TableLayoutPanel.Controls.Add(this.LabelCaption, 1, 0);
        this.TableLayoutPanel.Controls.Add(this.ButtonEdit, 2, 2);
        this.TableLayoutPanel.Controls.Add(this.TextBoxIdentifier, 0, 1);
        this.TableLayoutPanel.Controls.Add(this.TextBoxData, 1, 1);
        this.TableLayoutPanel.Controls.Add(this.ButtonInsert, 2, 1);
        this.TableLayoutPanel.Controls.Add(this.buttonRemove, 2, 4);
        this.TableLayoutPanel.Controls.Add(this.ButtonCopy, 2, 3);
        this.TableLayoutPanel.Dock = DockStyle.Fill;
        this.TableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.TableLayoutPanel.Name = "TableLayoutPanel";
        this.TableLayoutPanel.RowCount = 7;
        this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.TableLayoutPanel.Size = new System.Drawing.Size(668, 313);
        this.TableLayoutPanel.TabIndex = 13;
        // 
        // tableLayoutPanelActionBar
        // 
        this.tableLayoutPanelActionBar.ColumnCount = 3;
        this.TableLayoutPanel.SetColumnSpan(this.tableLayoutPanelActionBar, 4);
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonCancel, 2, 0);
        this.tableLayoutPanelActionBar.Controls.Add(this.ButtonOk, 1, 0);
        this.tableLayoutPanelActionBar.Dock = DockStyle.Fill;
        this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 283);
        this.tableLayoutPanelActionBar.Margin = new Padding(0);
        this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
        this.tableLayoutPanelActionBar.RowCount = 1;
        this.tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(668, 30);
        this.tableLayoutPanelActionBar.TabIndex = 14;
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonCancel.DialogResult = DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(565, 3);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.TabIndex = 8;
        this.buttonCancel.Text = "Abbrechen";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // buttonCopy
        // 
        this.ButtonCopy.Location = new System.Drawing.Point(365, 93);
        this.ButtonCopy.Name = "ButtonCopy";
        this.ButtonCopy.TabIndex = 5;
        this.ButtonCopy.Text = "Kopieren";
        this.ButtonCopy.UseVisualStyleBackColor = true;
        this.ButtonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
        // 
        // FormAvaItemListManagerBase
        // 
        this.AcceptButton = this.ButtonOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(668, 313);
        this.Controls.Add(this.TableLayoutPanel);
        this.KeyPreview = true;
        this.Margin = new Padding(3);
        this.MinimumSize = new System.Drawing.Size(527, 236);
        this.Name = "FormAvaItemListManagerBase";
        this.Text = "de";
        this.FormClosing += new FormClosingEventHandler(this.FormAvaItemListManagerBase_FormClosing);
        this.Load += new System.EventHandler(this.FormAvaItemListManagerBase_Load);
        this.Shown += new System.EventHandler(this.FormAvaItemListManagerBase_Shown);
        this.KeyDown += new KeyEventHandler(this.FormAvaItemListManagerBase_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
        this.TableLayoutPanel.ResumeLayout(false);
        this.TableLayoutPanel.PerformLayout();
        this.tableLayoutPanelActionBar.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #region event forwards
    protected virtual void OnFormClosingForward(object sender, FormClosingEventArgs e)
    {
    }

    protected virtual void OnLoadForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnShownForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnButtonOkForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnButtonRemoveForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnButtonAddForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnButtonEditForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnButtonCancelForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnButtonCopyForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnTextBoxBezeichnungUserInputChangedForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnTextBoxEnterForward(object sender,EventArgs e)
    {
    }

    protected virtual void OnTextBoxLeaveForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnTextBoxZeichenUserInputChangedForward(object sender, EventArgs e)
    {
    }

    protected virtual void OnDataGridViewCellEndEditForward(object sender, DataGridViewCellEventArgs e)
    {
    }

    protected virtual void OnDataGridViewCellFormattingForward(object sender, DataGridViewCellFormattingEventArgs e)
    {
    }

    protected virtual void OnDataGridViewDataErrorForward(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    protected virtual void OnDataGridViewRowEnterForward(object sender, DataGridViewCellEventArgs e)
    {
    }

    protected virtual void OnDataGridViewRowLeaveForward(object sender, DataGridViewCellEventArgs e)
    {
    }

    protected virtual void OnDataGridViewCellDoubleClickForward(object sender, DataGridViewCellEventArgs e)
    {
    }

    #endregion

    #region event handlers
    private void FormAvaItemListManagerBase_Load(object sender, EventArgs e)
    {
        this.OnLoadForward(sender, e);
    }

    private void FormAvaItemListManagerBase_Shown(object sender, EventArgs e)
    {
        this.OnShownForward(sender, e);
    }

    private void FormAvaItemListManagerBase_FormClosing(object sender, FormClosingEventArgs e)
    {
        this.OnFormClosingForward(sender, e);
    }

    private void FormAvaItemListManagerBase_KeyDown(object sender, KeyEventArgs e)
    {
        HandleHotKeys(e);
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        this.OnButtonOkForward(sender, e);
    }

    private void buttonRemove_Click(object sender, EventArgs e)
    {
        this.OnButtonRemoveForward(sender, e);
    }

    private void buttonAdd_Click(object sender, EventArgs e)
    {
        this.OnButtonAddForward(sender, e);
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
        this.OnButtonEditForward(sender, e);
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        this.OnButtonCancelForward(sender, e);
    }

    private void buttonCopy_Click(object sender, EventArgs e)
    {
        this.OnButtonCopyForward(sender, e);
    }

    private void textBoxBezeichnung_UserInputChanged(object sender, EventArgs e)
    {
        this.OnTextBoxBezeichnungUserInputChangedForward(sender, e);
    }

    private void textBox_Enter(object sender, EventArgs e)
    {
        this.OnTextBoxEnterForward(sender, e);
    }

    private void textBox_Leave(object sender, EventArgs e)
    {
        this.OnTextBoxLeaveForward(sender, e);
    }

    private void textBoxZeichen_UserInputChanged(object sender, EventArgs e)
    {
        this.OnTextBoxZeichenUserInputChangedForward(sender, e);
    }

    private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        this.OnDataGridViewCellEndEditForward(sender, e);
    }

    private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        this.OnDataGridViewCellFormattingForward(sender, e);
    }

    private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        this.OnDataGridViewDataErrorForward(sender, e);
    }

    private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
        this.OnDataGridViewRowEnterForward(sender, e);
    }

    private void dataGridView_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
        this.OnDataGridViewRowLeaveForward(sender, e);
    }

    private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        this.OnDataGridViewCellDoubleClickForward(sender, e);
    }

    private void HandleHotKeys(KeyEventArgs e)
    {
        if(this.AcceptButton==this.ButtonOk && e.KeyCode == Keys.Return)
        {
            this.ButtonOk?.PerformClick();
        }
        if(e.KeyCode == Keys.F2)
        {
            this.ButtonEdit.PerformClick();
        }
        if(e.KeyCode == Keys.F3)
        {
            this.buttonRemove.PerformClick();
        }
    }
    #endregion
    #endregion
}
