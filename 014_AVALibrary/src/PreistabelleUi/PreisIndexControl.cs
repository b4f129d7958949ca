/*
 * Shows and edits a price index of up to three values in a four-column table: a label column and
 * one column per price share. InitPreisIndexEingabe must run before editing. It copies the index,
 * fills the boxes, attaches the input handlers and hides columns according to the mode. Each user
 * change writes the box value back into the held index and raises PreisIndexChanged and
 * TextFieldLeft. Pressing Enter in a box moves focus like Tab.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.PreistabelleUi;

public class PreisIndexControl : AvaUserControl
{
  /// <summary>
  /// Starts as an empty index so Value has something to return before initialization.
  /// </summary>
  private PreisIndex _pis = new();

  private IContainer components;
  private Label labelPa2;
  private Label labelPa1;
  private TableLayoutPanel tableLayoutPanel;
  private Label labelPa3;
  private AbisMengenTextBox textBoxPa1;
  private AbisMengenTextBox textBoxPa2;
  private AbisMengenTextBox textBoxPa3;
  private Label labelPreisindex;

  public event EventHandler PreisIndexChanged;

  public event EventHandler TextFieldEntered;

  public event EventHandler TextFieldLeft;

  public PreisIndexControl()
  {
    InitializeComponent();
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public PreisIndex Value
  {
    get => _pis;
    set
    {
      // The given instance is stored as is, unlike InitPreisIndexEingabe, which copies; null is
      // tolerated by SetTextBox.
      _pis = value;
      SetTextBox();
    }
  }

  public void InitPreisIndexEingabe(PreisanteilNames paNames, PreisIndex indexes, PreisanteileMode mode)
  {
    // Edits then change this copy rather than the caller's index, which is read back through
    // Value.
    _pis = new PreisIndex(indexes);
    // Missing names fall back to the standard names for the mode.
    if (paNames == null)
    {
      paNames = new PreisanteilNames();
      paNames.InitStandardNames(mode);
    }

    SetTextBox();

    // The handlers are attached here, so user edits are tracked only after this call.
    textBoxPa1.UserInputChanged += AvaTextBoxOnUserInputChanged;
    textBoxPa2.UserInputChanged += AvaTextBoxOnUserInputChanged;
    textBoxPa3.UserInputChanged += AvaTextBoxOnUserInputChanged;

    if (mode == PreisanteileMode.ZweiPreisanteile)
    {
      // Two price shares: only the first box stays visible, under a fixed unit price label, at
      // full width.
      labelPa1.Text = Resources.Price_Einheitspreis;
      SetPreisanteil(1, labelPa2, false);
      SetPreisanteil(2, labelPa3, false);
      tableLayoutPanel.ColumnStyles[1].Width = 100;
      tableLayoutPanel.ColumnStyles[2].Width = 0;
      tableLayoutPanel.ColumnStyles[3].Width = 0;
    }
    else if (mode == PreisanteileMode.KeinePreisanteile)
    {
      // No price shares: two columns are shown, each taking half the width.
      labelPa1.Text = paNames[0];
      labelPa2.Text = paNames[1];
      SetPreisanteil(1, labelPa2, true);
      SetPreisanteil(2, labelPa3, false);
      tableLayoutPanel.ColumnStyles[1].Width = 50;
      tableLayoutPanel.ColumnStyles[2].Width = 50;
      tableLayoutPanel.ColumnStyles[3].Width = 0;
    }
    else
    {
      // Otherwise three columns are shown, each about a third wide.
      labelPa1.Text = paNames[0];
      labelPa2.Text = paNames[1];
      labelPa3.Text = paNames[2];
      SetPreisanteil(1, labelPa2, true);
      SetPreisanteil(2, labelPa3, true);
      tableLayoutPanel.ColumnStyles[1].Width = 33;
      tableLayoutPanel.ColumnStyles[2].Width = 33;
      tableLayoutPanel.ColumnStyles[3].Width = 33;
    }
  }

  private void SetTextBox()
  {
    if (_pis == null)
    {
      return;
    }

    textBoxPa1.DecimalValue = _pis[0];
    textBoxPa2.DecimalValue = _pis[1];
    textBoxPa3.DecimalValue = _pis[2];
  }

  private void SetPreisanteil(int index, Label label, bool set)
  {
    // Column index+1 skips the label column 0, so index 1 sets column 2.
    tableLayoutPanel.ColumnStyles[index + 1].Width = set ? 50 : 0;
    if (set)
    {
      // Only the label is added or removed; the text box stays in the panel and is hidden by its
      // zero-width column.
      tableLayoutPanel.Controls.Add(label);
    }
    else
    {
      tableLayoutPanel.Controls.Remove(label);
    }
  }

  private void AvaTextBoxOnUserInputChanged(object sender, EventArgs e)
  {
    if (sender is not AbisMengenTextBox tb) return;
    if (e is not UserInputChangedEventArgs uice) return;
    decimal number = tb.DecimalValue;
    var i = 0;

    // i starts at 0, so the first box is the fallback.
    if (sender == textBoxPa1)
      i = 0;
    if (sender == textBoxPa2)
      i = 1;
    if (sender == textBoxPa3)
      i = 2;

    _pis[i] = number;

    // On Leave the value is assigned back to the box so it redisplays the value.
    if (uice.Trigger == UserInputChangedTrigger.Leave)
    {
      tb.DecimalValue = number;
    }

    PreisIndexChanged?.Invoke(this, e);
    // Unlike PreisIndexChanged, this event passes the text box, not this control, as sender.
    TextFieldLeft?.Invoke(sender, e);
  }

  private void TextBox_KeyDown(object sender, KeyEventArgs e)
  {
    if (e.KeyCode == Keys.Enter)
    {
      ProcessTabKey(true);
    }
  }

  private void textBox_Enter(object sender, EventArgs e)
  {
    TextFieldEntered?.Invoke(this, EventArgs.Empty);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    labelPa2 = new Label();
    labelPa1 = new Label();
    tableLayoutPanel = new TableLayoutPanel();
    labelPa3 = new Label();
    textBoxPa1 = new AbisMengenTextBox();
    textBoxPa2 = new AbisMengenTextBox();
    textBoxPa3 = new AbisMengenTextBox();
    labelPreisindex = new Label();
    tableLayoutPanel.SuspendLayout();
    SuspendLayout();
    //
    // labelPa2
    //
    labelPa2.AutoSize = true;
    labelPa2.Dock = DockStyle.Fill;
    labelPa2.Location = new System.Drawing.Point(185, 0);
    labelPa2.Margin = new Padding(0);
    labelPa2.Name = "labelPa2";
    labelPa2.Size = new System.Drawing.Size(141, 19);
    labelPa2.TabIndex = 48;
    labelPa2.Text = "Preisanteil2";
    labelPa2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    //
    // labelPa1
    //
    labelPa1.AutoSize = true;
    labelPa1.Dock = DockStyle.Fill;
    labelPa1.Location = new System.Drawing.Point(44, 0);
    labelPa1.Margin = new Padding(0);
    labelPa1.Name = "labelPa1";
    labelPa1.Size = new System.Drawing.Size(141, 19);
    labelPa1.TabIndex = 47;
    labelPa1.Text = "Preisanteil1";
    labelPa1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    //
    // tableLayoutPanel
    //
    tableLayoutPanel.ColumnCount = 4;
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
    tableLayoutPanel.Controls.Add(labelPa3, 3, 0);
    tableLayoutPanel.Controls.Add(labelPa1, 1, 0);
    tableLayoutPanel.Controls.Add(labelPa2, 2, 0);
    tableLayoutPanel.Controls.Add(textBoxPa1, 1, 1);
    tableLayoutPanel.Controls.Add(textBoxPa2, 2, 1);
    tableLayoutPanel.Controls.Add(textBoxPa3, 3, 1);
    tableLayoutPanel.Controls.Add(labelPreisindex, 0, 1);
    tableLayoutPanel.Dock = DockStyle.Fill;
    tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
    tableLayoutPanel.Name = "tableLayoutPanel";
    tableLayoutPanel.RowCount = 2;
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
    tableLayoutPanel.Size = new System.Drawing.Size(467, 48);
    tableLayoutPanel.TabIndex = 49;
    //
    // labelPa3
    //
    labelPa3.AutoSize = true;
    labelPa3.Dock = DockStyle.Fill;
    labelPa3.Location = new System.Drawing.Point(326, 0);
    labelPa3.Margin = new Padding(0);
    labelPa3.Name = "labelPa3";
    labelPa3.Size = new System.Drawing.Size(141, 19);
    labelPa3.TabIndex = 50;
    labelPa3.Text = "Preisanteil3";
    labelPa3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    //
    // textBoxPa1
    //
    textBoxPa1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
    textBoxPa1.DecimalDigits = 2;
    textBoxPa1.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
    textBoxPa1.DelayedTextChangedTimeout = 3000;
    textBoxPa1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    textBoxPa1.InputMask = TextBoxInputMask.None;
    textBoxPa1.Location = new System.Drawing.Point(47, 21);
    textBoxPa1.Margin = new Padding(3, 2, 3, 2);
    textBoxPa1.MaxLength = 10;
    textBoxPa1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
    textBoxPa1.MinimumSize = new System.Drawing.Size(0, 0);
    textBoxPa1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
    textBoxPa1.Name = "textBoxPa1";
    textBoxPa1.TabIndex = 51;
    textBoxPa1.Enter += textBox_Enter;
    textBoxPa1.KeyDown += TextBox_KeyDown;
    //
    // textBoxPa2
    //
    textBoxPa2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
    textBoxPa2.DecimalDigits = 2;
    textBoxPa2.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
    textBoxPa2.DelayedTextChangedTimeout = 3000;
    textBoxPa2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    textBoxPa2.InputMask = TextBoxInputMask.None;
    textBoxPa2.Location = new System.Drawing.Point(188, 21);
    textBoxPa2.Margin = new Padding(3, 2, 3, 2);
    textBoxPa2.MaxLength = 10;
    textBoxPa2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
    textBoxPa2.MinimumSize = new System.Drawing.Size(0, 0);
    textBoxPa2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
    textBoxPa2.Name = "textBoxPa2";
    textBoxPa2.TabIndex = 52;
    textBoxPa2.Enter += textBox_Enter;
    textBoxPa2.KeyDown += TextBox_KeyDown;
    //
    // textBoxPa3
    //
    textBoxPa3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
    textBoxPa3.DecimalDigits = 2;
    textBoxPa3.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
    textBoxPa3.DelayedTextChangedTimeout = 3000;
    textBoxPa3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    textBoxPa3.InputMask = TextBoxInputMask.None;
    textBoxPa3.Location = new System.Drawing.Point(329, 21);
    textBoxPa3.Margin = new Padding(3, 2, 3, 2);
    textBoxPa3.MaxLength = 10;
    textBoxPa3.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
    textBoxPa3.MinimumSize = new System.Drawing.Size(0, 0);
    textBoxPa3.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
    textBoxPa3.Name = "textBoxPa3";
    textBoxPa3.TabIndex = 53;
    textBoxPa3.Enter += textBox_Enter;
    textBoxPa3.KeyDown += TextBox_KeyDown;
    //
    // labelPreisindex
    //
    labelPreisindex.AutoSize = true;
    labelPreisindex.Dock = DockStyle.Fill;
    labelPreisindex.Location = new System.Drawing.Point(0, 19);
    labelPreisindex.Margin = new Padding(0);
    labelPreisindex.Name = "labelPreisindex";
    labelPreisindex.Size = new System.Drawing.Size(44, 29);
    labelPreisindex.TabIndex = 54;
    labelPreisindex.Text = "Preisindex";
    labelPreisindex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // PreisIndexControl
    //
    AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
    AutoScaleMode = AutoScaleMode.Font;
    Controls.Add(tableLayoutPanel);
    Name = "PreisIndexControl";
    Size = new System.Drawing.Size(467, 48);
    tableLayoutPanel.ResumeLayout(false);
    tableLayoutPanel.PerformLayout();
    ResumeLayout(false);
  }
}
