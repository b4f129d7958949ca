/*
 * Provides a record navigator with previous and next buttons around a "[ n / m ]" label, plus a
 * remove button. Position is zero-based and Count is never below 1; the host sets both through
 * SetState and follows moves through the events. Moving past the last record asks the host for a
 * new record only when IsRecordEmpty reports the current one as filled. After that, Count grows
 * locally. Every change ends in UpdateState, which redraws the label and button states. ReadOnly
 * stops Next at the last record and disables removal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

public class PelvivioRecordNavigator : AvaUserControl
{
    #region Properties
    /// <summary>
    /// Hidden from designer serialization because it is runtime state, changed only through
    /// SetState and navigation.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int Position { get; private set; }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int Count { get; private set; } = 1;
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Func<int, bool>? IsRecordEmpty { get; set; }
    
    bool _readOnly;
    
    [DefaultValue(false)]
    public bool ReadOnly
    {
        get => _readOnly;
        set
        {
            _readOnly = value;
            // Refreshes the buttons at once, so toggling ReadOnly takes effect without a
            // navigation.
            UpdateState();
        }
    } 
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string RemoveText
    {
        get => buttonRemove.Text;
        set => buttonRemove.Text = value;
    }
    #endregion

    #region Events

    /// <summary>
    /// Raised before the view changes records. Cancelation prevents the navigator
    /// from moving or creating a new record for user-initiated navigation.
    /// </summary>
    public event EventHandler<CancelEventArgs>? PositionChanging;
    
    public event EventHandler? PositionChanged;
    public event EventHandler? NewRecordRequested;

    /// <summary>
    /// Raised before the current record is removed. Cancelation prevents the removal.
    /// </summary>
    public event EventHandler<CancelEventArgs>? RemoveRequested;
    #endregion
    #region Constructor

    public PelvivioRecordNavigator()
    {
        InitializeComponent();
        DpiLayout.RegisterDpiAwareButtonImage(buttonPrevious, new Size(16, 16));
        DpiLayout.RegisterDpiAwareButtonImage(buttonNext, new Size(16, 16));
        // Runs after the layout and button images are set up, so the captured baseline reflects
        // the finished layout.
        CaptureDesignerLayoutBaseline();
        UpdateState();
    }

    #endregion
    #region Public methods
    public void SetState(int count, int position)
    {
        // Example: SetState(0, 5) gives Count 1 and Position 0.
        Count = Math.Max(1, count);
        // Example: SetState(3, 7) clamps Position to 2, the last record.
        Position = Math.Clamp(position, 0, Count - 1);
        UpdateState();
    }

    public void MoveNext()
    {
        // In read-only mode Next stops at the last record before any event is raised.
        if(ReadOnly && Position == Count-1) return;
        var args = new CancelEventArgs();
        PositionChanging?.Invoke(this, args);
        if(args.Cancel) return;
        if (Position == Count - 1)
        {
            // With no delegate the call yields null, which is not false, so no record is appended.
            if(IsRecordEmpty?.Invoke(Position) != false) return;
            if(NewRecordRequested == null) return;
            
            NewRecordRequested(this, EventArgs.Empty);
            // Grows the count here so the increment below lands on the new record: Count 3 at
            // Position 2 becomes "[ 4 / 4 ]".
            Count+=1;
            
        }
            
            
        Position += 1;
        UpdateState();

        PositionChanged?.Invoke(this, EventArgs.Empty);
    }

    public void MovePrevious()
    {
        if(Position == 0) return;
        var args = new CancelEventArgs();
        PositionChanging?.Invoke(this, args);
        if(args.Cancel) return;

        Position -= 1;
        UpdateState();
        
        PositionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raises the remove request. Unless it is canceled, the count shrinks by one
    /// and the position is kept within range.
    /// </summary>
    public void RemoveCurrent()
    {
        // Without a RemoveRequested subscriber, nothing is removed.
        if (ReadOnly || RemoveRequested == null) return;

        var args = new CancelEventArgs();
        RemoveRequested(this, args);
        if(args.Cancel) return;

        // SetState re-clamps the position: removing at Position 2 of 3 leaves Position 1 of 2, and
        // removing the only record keeps "[ 1 / 1 ]".
        SetState(Math.Max(1, Count - 1), Position);
        PositionChanged?.Invoke(this, EventArgs.Empty);
    }
    #endregion
    
    #region Helper methods
    private void UpdateState()
    {
        labelPosition.Text = $"[ {Position+1} / {Count} ]";
        buttonPrevious.Enabled = Position > 0;
        // Next stays enabled on the last record when editable, because pressing it may append a
        // record.
        buttonNext.Enabled = !ReadOnly || Position < Count-1;
        buttonRemove.Enabled = !ReadOnly;
    }

    #endregion

    private void buttonPrevious_Click(object sender, EventArgs e) => MovePrevious();

    private void buttonNext_Click(object sender, EventArgs e) => MoveNext();

    private void buttonRemove_Click(object sender, EventArgs e) => RemoveCurrent();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer
    private IContainer? components;
    private TableLayoutPanel tableLayoutPanelMain = null!;
    private AvaButton buttonPrevious = null!;
    private AvaButton buttonNext = null!;
    private AvaButton buttonRemove = null!;
    private Label labelPosition = null!;
    private ToolTip toolTip = null!;

    /// <summary>
    /// The fourth column takes all spare width at 100 percent, which pushes the remove button to
    /// the right edge. The label's autosized column keeps at least 84 pixels.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(PelvivioRecordNavigator));
        tableLayoutPanelMain = new TableLayoutPanel();
        buttonPrevious = new AvaButton();
        buttonNext = new AvaButton();
        buttonRemove = new AvaButton();
        labelPosition = new Label();
        toolTip = new ToolTip(components);
        SuspendLayout();
        tableLayoutPanelMain.SuspendLayout();
        //
        // tableLayoutPanelMain
        //
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.ColumnCount = 5;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38f));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38f));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelMain.RowCount = 1;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Controls.Add(buttonPrevious, 0, 0);
        tableLayoutPanelMain.Controls.Add(labelPosition, 1, 0);
        tableLayoutPanelMain.Controls.Add(buttonNext, 2, 0);
        tableLayoutPanelMain.Controls.Add(buttonRemove, 4, 0);
        //
        // buttonPrevious
        //
        buttonPrevious.Name = "buttonPrevious";
        buttonPrevious.Role = ButtonRole.Icon;
        buttonPrevious.Image = (Image)resources.GetObject("buttonPrevious.Image");
        buttonPrevious.Click += buttonPrevious_Click;
        toolTip.SetToolTip(buttonPrevious, resources.GetString("PreviousTooltip"));
        //
        // buttonNext
        //
        buttonNext.Name = "buttonNext";
        buttonNext.Role = ButtonRole.Icon;
        buttonNext.Image = (Image)resources.GetObject("buttonNext.Image");
        buttonNext.Click += buttonNext_Click;
        toolTip.SetToolTip(buttonNext, resources.GetString("NextTooltip"));
        //
        // buttonRemove
        //
        buttonRemove.Name = "buttonRemove";
        buttonRemove.Role = ButtonRole.CommandWide;
        buttonRemove.Text = resources.GetString("RemoveText");
        buttonRemove.Click += buttonRemove_Click;
        //
        // labelPosition
        //
        labelPosition.Name = "labelPosition";
        labelPosition.AutoSize = true;
        labelPosition.MinimumSize = new Size(84, 0);
        labelPosition.Dock = DockStyle.Fill;
        labelPosition.TextAlign = ContentAlignment.MiddleCenter;
        //
        // PelvivioRecordNavigator
        //
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        Name = "PelvivioRecordNavigator";
        Margin = Padding.Empty;
        Size = new Size(440, 30);
        Controls.Add(tableLayoutPanelMain);
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelMain.PerformLayout();
        ResumeLayout(false);
    }
    #endregion
}
