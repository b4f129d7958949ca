using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.KgUi
{
    // UserControl zur Auswahl einer Kostengruppendatei
    public class ComboBoxKostengruppenFiles : AvaUserControl
    {
        // Event, das ausgelöst wird, wenn der Wert geändert wird
        public event EventHandler<EventArgsTyped<KostengruppenFile>> ValueChanged;

        // Referenz auf den Datencontroller, wird an das Verwaltungsformular übergeben
        private DataControl _dc;

        private IContainer components;
        private AvaComboBox comboBoxKgFiles;
        private AvaPenButton button;
        private TableLayoutPanel tableLayoutPanel1;

        // Eigenschaft zur Rückgabe der ausgewählten Kostengruppendatei bzw. Setzen des Wertes im ComboBox-Feld
        public KostengruppenFile Value
        {
            get => comboBoxKgFiles.SelectedItem as KostengruppenFile;
            set
            {
                // With an empty list nothing is selected. FindStringExact takes the first entry whose
                // display text is the name, ignoring case. If no entry matches it returns -1, which
                // clears the selection.
                if (comboBoxKgFiles.Items.Count > 0) // Wenn mindestens ein Element in der ComboBox vorhanden ist
                {
                    // Setzt den selektierten Eintrag auf den übergebenen Wert.
                    // Wenn kein Wert übergeben wurde (null), wird der erste Eintrag ausgewählt.
                    comboBoxKgFiles.SelectedIndex = value != null ? comboBoxKgFiles.FindStringExact(value.Bezeichnung) : 0;
                }
            }
        }

        // Konstruktor des UserControl
        public ComboBoxKostengruppenFiles()
        {
            InitializeComponent();      // Initialisiert das UserControl
            MinimumSize = new System.Drawing.Size(0, 24);

            // InitializeComponent never creates the container. The tooltip needs one so that
            // Dispose also releases it.
            if (components == null)
            {
                components = new Container();
            }

            ComponentResourceManager resources = new ComponentResourceManager(typeof(ComboBoxKostengruppenFiles));

            string tooltip = resources.GetString("ManageFilesToolTip");

            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(button, tooltip);

            // Screen readers get the same text as the tooltip.
            button.AccessibleName = tooltip;
        }

        // Methode zur Initialisierung der ComboBox mit Daten
        // Parameter: DataControl und die Kostengruppendatei, die vorausgewählt werden soll
        public void InitializeComboBoxKgFiles(DataControl dc, KostengruppenFile kgf)
        {
            _dc = dc;

            SetComboBox(kgf);
        }

        // Baut die Combobox mit den KG-Dateien aus dem KostengruppenManager auf
        private void SetComboBox(KostengruppenFile selectedItem)
        {
            comboBoxKgFiles.Items.Clear();
            foreach (KostengruppenFile kgf in KostengruppenManager.KgFiles)
            {
                comboBoxKgFiles.Items.Add(kgf);
            }

            // DropDownList replaces the DropDown style set in InitializeComponent, so users can
            // only pick a listed file, not type a name.
            comboBoxKgFiles.Enabled = true;
            comboBoxKgFiles.DropDownStyle = ComboBoxStyle.DropDownList;

            // Clear has already emptied the selection, so a null argument leaves nothing selected.
            if (selectedItem == null)
            {
                return;
            }

            comboBoxKgFiles.SelectedItem = selectedItem;
        }

        // Event-Handler für Änderung der Auswahl in der ComboBox
        private void comboBoxKKgFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value is null while nothing is selected, so subscribers must accept null.
            ValueChanged?.Invoke(this, new EventArgsTyped<KostengruppenFile>(Value));
        }

        private void button_Click(object sender, EventArgs e)
        {
            // An empty name is passed when nothing is selected.
            FormKostengruppeFile f = new FormKostengruppeFile(_dc, Value != null ? Value.Bezeichnung : "");
            f.ValueChanged += FormKgOnValueChanged;
            f.ListUpdated += FormKgOnListUpdated;
            f.ShowDialog();
            // ShowDialog blocks until the dialog closes, so these handlers only react while it is
            // open.
            f.ListUpdated -= FormKgOnListUpdated;
            f.ValueChanged -= FormKgOnValueChanged;
        }

        private void FormKgOnListUpdated(object sender, EventArgs e)
        {
            // Value is read before the list is cleared. The current file is selected again only if
            // the rebuilt list still contains it.
            SetComboBox(Value);
        }

        private void FormKgOnValueChanged(object sender, EventArgsTyped<KostengruppenFile> e)
        {
            // The new file is matched by its Bezeichnung, not by reference.
            Value = e.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            comboBoxKgFiles = new AvaComboBox();
            button = new AvaPenButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // comboBoxKgFiles
            // 
            comboBoxKgFiles.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBoxKgFiles.FormattingEnabled = true;
            comboBoxKgFiles.Location = new System.Drawing.Point(30, 0);
            comboBoxKgFiles.Margin = new Padding(0);
            comboBoxKgFiles.DropDownStyle = ComboBoxStyle.DropDown;
            comboBoxKgFiles.Name = "comboBoxKgFiles";
            comboBoxKgFiles.TabIndex = 0;
            comboBoxKgFiles.SelectedIndexChanged += comboBoxKKgFiles_SelectedIndexChanged;
            // 
            // button
            // 
            button.Location = new System.Drawing.Point(0, 0);
            button.Margin = new Padding(0, 0, 3, 0);
            button.Name = "button";
            button.TabIndex = 1;
            button.UseVisualStyleBackColor = true;
            button.Click += button_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(comboBoxKgFiles, 1, 0);
            tableLayoutPanel1.Controls.Add(button, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(168, 21);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // ComboBoxKostengruppenFiles
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "ComboBoxKostengruppenFiles";
            Size = new System.Drawing.Size(168, 21);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
