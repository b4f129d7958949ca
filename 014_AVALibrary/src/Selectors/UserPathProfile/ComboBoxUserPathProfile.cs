/*
 * Shows user path profiles in a drop-down, next to a pen button that opens the profile manager
 * dialog. InitializeComboBoxUserProfile must run before the list or the button is used, because it
 * stores the DataControl and SystemConfig that SetComboBox and the dialog depend on. SetComboBox
 * refills the items from the configured profile collection and reselects a given profile, or the
 * configuration's current one. The dialog's update events call it again so the list follows edits.
 * Each selection change is passed on as ValueChanged with the selected profile.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes.UserPathProfile;
using LanbeVio.UiControls;
using System.ComponentModel;

namespace AVALibrary.Selectors.UserPathProfile;

using UserPathProfile = LanbeVio.Config.Datatypes.UserPathProfile.UserPathProfile;

public class ComboBoxUserPathProfile : AvaUserControl
{
    private IContainer components;
    private AvaComboBox comboBoxUserProfile;
    private AvaPenButton button;
    private LanbeVio.DataControl _dc;
    private SystemConfig _sysConfig;

    public UserPathProfile Value
    {
        get
        {
            return comboBoxUserProfile.SelectedItem as UserPathProfile;
        }
        set
        {
            // A null value leaves the selection untouched. Otherwise the entry is found by key
            // text through FindString, which matches by prefix without regard to case and yields
            // -1 when nothing matches, clearing the selection.
            if (value != null)
                comboBoxUserProfile.SelectedIndex = comboBoxUserProfile.FindString(value.ManagerUiKeyCol);
        }
    }

    public event EventHandler<EventArgsTyped<UserPathProfile>>? ValueChanged;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    #region Init

    public ComboBoxUserPathProfile()
    {
        InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Called both on load and from the DPI layout hook, so the scaled button margin is
        // recomputed whenever the DPI changes.
        ApplyButtonStyle();
    }

    /// <summary>
    /// Applies button style.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        ApplyButtonStyle();
    }

    public void InitializeComboBoxUserProfile(LanbeVio.DataControl dc, SystemConfig sysConfig, UserPathProfile? upp)
    {
        _dc = dc;
        _sysConfig = sysConfig;
        SetComboBox(upp);
    }

    /// <summary>
    /// Selecting by SelectedItem only works when the passed profile is one of the objects just
    /// added from the collection.
    /// </summary>
    private void SetComboBox(UserPathProfile? selectedItem)
    {
        comboBoxUserProfile.Items.Clear();
        foreach (var upp in _sysConfig.UppCollection)
        {
            comboBoxUserProfile.Items.Add(upp);
        }

        comboBoxUserProfile.Enabled = true;
        // The designer creates the box as editable (DropDown). Switching to DropDownList here
        // limits input to the listed profiles.
        comboBoxUserProfile.DropDownStyle = ComboBoxStyle.DropDownList;
        if (selectedItem != null)
        {
            comboBoxUserProfile.SelectedItem = selectedItem;
        }
        else
        {
            // Without an explicit profile, the configuration decides the initial selection.
            comboBoxUserProfile.SelectedItem = _sysConfig.GetCurrentUserPathProfile();
        }

    }

    #endregion Init

    #region Control Events

    /// <summary>
    /// Forwards every selection change, including those caused by refilling the list.
    /// </summary>
    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
        ValueChanged?.Invoke(this, new EventArgsTyped<UserPathProfile>(Value));
    }

    private void button_Click(object sender, EventArgs e)
    {
        // The dialog opens on the selected profile's key, or on an empty key when none is selected.
        using (var frm = new FormUserPathProfile(_dc, _sysConfig, Value?.ManagerUiKeyCol ?? string.Empty))
        {
            // While the dialog is open, its item updates and list changes refill this combo box.
            frm.UpdateItem += PathProfileChanged;
            frm.ListUpdated += PathProfileCollectionChanged;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();

            // After the dialog closes, the selection is set through the Value setter, which finds
            // the entry by key rather than by reference. A null CurrentItem leaves the selection
            // as it was.
            Value = frm.CurrentItem;
        }
    }

    public void PathProfileChanged(object? sender, EventArgsTypedUpdate<UserPathProfile?> e)
    {
        SetComboBox(e.NewValue);
    }

    public void PathProfileCollectionChanged(object? sender, EventArgs? e)
    {
        // Refills the list while trying to keep the profile that is selected now.
        SetComboBox(comboBoxUserProfile.SelectedItem as UserPathProfile);
    }
    #endregion Control Events

    /// <summary>
    /// Applies the design settings to the button.
    /// </summary>
    private void ApplyButtonStyle()
    {
        button.Text = string.Empty;
        button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // Replaces the designer's 4-pixel left margin with 3 pixels scaled to this control's DPI.
        button.Margin = AvaLayout.Scale(new System.Windows.Forms.Padding(3, 0, 0, 0), this);

        button.UseVisualStyleBackColor = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// The combo box fills the percentage column, and the button sits in a fixed 35-pixel column on
    /// the right.
    /// </summary>
    private void InitializeComponent()
    {
            this.comboBoxUserProfile = new LanbeVio.UiControls.AvaComboBox();
            this.button = new LanbeVio.UiControls.AvaPenButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxUserProfile
            // 
            this.comboBoxUserProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxUserProfile.FormattingEnabled = true;
            this.comboBoxUserProfile.Location = new System.Drawing.Point(0, 0);
            this.comboBoxUserProfile.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxUserProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxUserProfile.Name = "comboBoxUserProfile";
            this.comboBoxUserProfile.TabIndex = 0;
            this.comboBoxUserProfile.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button
            // 
            this.button.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button.Image = global::AVALibrary.Properties.Resources.PenColor_16x16;
            this.button.Location = new System.Drawing.Point(165, 0);
            this.button.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.button.Name = "button";
            this.button.Role = LanbeVio.UiControls.ButtonRole.Pen;
            this.button.TabIndex = 1;
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Controls.Add(this.comboBoxUserProfile, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(196, 24);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ComboBoxUserPathProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ComboBoxUserPathProfile";
            this.Size = new System.Drawing.Size(196, 24);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion Windows Form Designer generated code
}
