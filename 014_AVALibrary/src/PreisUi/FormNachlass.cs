/*
 * Edits the discounts (Nachlass) of an LV, one for the whole LV (key "") and one per group
 * position, plus an optional Skonto, on a working copy of the caller's NachlassCollection. The
 * grid always shows the entries of _currentNachlass: SetForm writes them into the grid, and
 * SaveForm reads the grid rows back into the entries. A tree view shows the group structure, and
 * the discount lines sit beside the group nodes as Aqua nodes. Choosing a group node in the tree
 * or in the group selector switches _currentNachlass through RefreshForm. The two suspend flags
 * keep the grid and tree events from reacting to changes the code makes itself. The copy is
 * written back to the caller only by CommitData, on OK or on a Yes answer when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using AVALibrary.Selectors;

namespace AVALibrary.PreisUi;

public partial class FormNachlass : AvaForm
{
    #region DPI-aware sizing constants (logical pixel values)

    /// <summary>
    /// Logical pixel values; ApplyCustomDpiLayout scales them to the current DPI, and the designer
    /// uses the unscaled values as its starting size.
    /// </summary>
    private const int TabItemLogicalWidth = 170;
    private const int TabItemLogicalHeight = 42;
    /// <summary>
    /// Height of row 1 of the left layout panel, the row under the tab headers that holds the tab
    /// content.
    /// </summary>
    private const int TabContentLogicalHeight = 86;

    #endregion

    #region MemberVariables

    /// <summary>
    /// Supplies the positions, Obergruppen and Hauptgruppen that both the tree and the united-Og
    /// handling use.
    /// </summary>
    private readonly ILvManagement _lvm;
    /// <summary>
    /// Working copy made with ItemCopy in the constructor; every edit lands here until CommitData.
    /// </summary>
    private readonly NachlassCollection _discounts;
    /// <summary>
    /// The caller's collection. Only CommitData changes it (Clear and re-add), and IsDirty compares
    /// against it.
    /// </summary>
    private readonly NachlassCollection _discountsOriginal;
    /// <summary>
    /// May be null; then the Skonto controls are hidden and CommitData never writes a Skonto.
    /// </summary>
    private readonly Skonto _skonto;
    private readonly string _currency;
    /// <summary>
    /// Project-wide united-Og flag. GetUnitedOg falls back to it when a position has no
    /// Hauptgruppe.
    /// </summary>
    private readonly bool _ogUnited;

    /// <summary>
    /// The Nachlass shown in the grid. SetCurrentNachlass always leaves it stored in _discounts.
    /// </summary>
    private Nachlass _currentNachlass;

    private FormMode _mode;
    /// <summary>
    /// True while SetForm rebuilds the grid, so CellEndEdit doesn't save a half-filled table.
    /// </summary>
    private bool _suspendEndEdit;
    /// <summary>
    /// True while code selects tree nodes itself, so BeforeSelect doesn't save and AfterSelect
    /// doesn't push the node to the group selector.
    /// </summary>
    private bool _suspendTreeViewSelectionChanged;

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the Skonto part counts only when a Skonto exists. The
    /// box shows percent and the Skonto stores a fraction: 2.5 in the box compares as 0.025, and a
    /// negative input compares by its absolute value.
    /// </summary>
    private bool IsDirty => !_discountsOriginal.IsEqual(_discounts)
                            || _skonto is not null
                            && _skonto.Value != Math.Abs(this.textBoxSkontoValue.DecimalValue / 100);

    #endregion

    #region Constructor

    public FormNachlass(
        DataControl dc,
        ILvManagement lvm,
        NachlassCollection discounts,
        Skonto skonto,
        string currency
    ) : base( dc, "WsFormNachlassVerwaltung", "106", false )
    {
        // Must run before InitializeVariables, which wires up groupSelector.
        this.InitializeComponent();

        this._lvm = lvm;
        // Edits go to a copy, so cancelling leaves the caller's discounts untouched.
        this._discounts = (NachlassCollection)discounts.ItemCopy();
        this._discountsOriginal = discounts;
        this._skonto = skonto;
        this._ogUnited =
            lvm.IsOgUnitedProject;

        this.InitializeVariables();
        this._currency = currency;
    }

    /// <summary>
    /// Takes the discounts, Skonto data and currency from the bidder and hands them to the main
    /// constructor.
    /// </summary>
    public FormNachlass(
        DataControl dc,
        ILvManagement lvm,
        BieterClass bieter
    ) : this( dc, lvm, bieter.Discounts, bieter.SkontoData, bieter.Currency )
    {
    }

    private void InitializeVariables()
    {
        // The form starts on the whole-LV discount; tabControl_TabPageChanged switches the mode
        // later.
        this._mode = FormMode.GesamtNachlass;

        this.groupSelector.InitControl(
            this._lvm,
            GroupSelector.Mode.AllGroups,
            this._ogUnited,
            true
        );
        // Picking another group in the selector reloads _currentNachlass and the grid. RefreshForm
        // doesn't call SaveForm, because CellEndEdit has already saved each edit.
        this.groupSelector.SelectedPosChanged += this.RefreshForm;

        this._suspendEndEdit = false;
        this._suspendTreeViewSelectionChanged = false;
    }

    /// <summary>
    /// Overrides the unscaled designer sizes with DPI-scaled values for the tab headers and the
    /// tab-content row.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        // TreeView uses standard text size, not display resolution
        this.treeViewNachlassOverview.Font = AvaLayout.GetStandardTextFont( this );

        this.tabControl.ItemSize = new Size(
            this.DpiLayout.ScaleWidth(TabItemLogicalWidth),
            this.DpiLayout.ScaleHeight(TabItemLogicalHeight)
        );

        this.tableLayoutPanelLeft.RowStyles[1].Height = this.DpiLayout.ScaleHeight(TabContentLogicalHeight);
    }

    /// <summary>
    /// The tab control is owner-drawn, so this handler paints each header itself: control
    /// background and the page text centred both ways, including the two-line tab texts.
    /// </summary>
    private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
    {
        var page = this.tabControl.TabPages[e.Index];
        using var backBrush = new SolidBrush( SystemColors.Control );
        using var foreBrush = new SolidBrush( SystemColors.ControlText );
        using var format = new StringFormat();

        format.Alignment = StringAlignment.Center;
        format.LineAlignment = StringAlignment.Center;
        e.Graphics.FillRectangle( backBrush, e.Bounds );
        e.Graphics.DrawString( page.Text, this.tabControl.Font, foreBrush, e.Bounds, format );
    }

    #endregion

    /// <summary>
    /// Raised by buttonOK_Click after the form has closed and committed its data.
    /// </summary>
    public event EventHandler UpdateFormMain;

    #region MainForm

    /// <summary>
    /// Order matters here. The grid columns must exist before SetForm fills them, and the Skonto
    /// box is filled before SetProjectTreeView, which reads the box to add the Skonto line.
    /// </summary>
    private void FormNachlass_Load(
        object sender,
        EventArgs e
    )
    {
        // Restores the splitter position saved by FormNachlass_FormClosing.
        MachineConfig.LoadSplitterLocation( this.splitContainer, ref this.Dc.ConfigMch.SlFormNachlassVerwaltung );

        this.InitDataGrid();

        this.SetCurrentNachlass();
        this.SetForm();

        if ( this._skonto is not null )
        {
            // The Skonto stores a fraction and the box shows percent: 0.03 is shown as 3.
            this.textBoxSkontoValue.DecimalValue = this._skonto.Value * 100;
            this.textBoxSkontoZahlungsziel.DecimalValue = this._skonto.Zahlungsziel;
        }
        else
        {
            // Hide skonto
            this.labelSkontoValue.Visible =
                this.textBoxSkontoValue.Visible =
                    this.labelSkontoText.Visible =
                        this.textBoxSkontoZahlungsziel.Visible =
                            this.labelSkontoTage.Visible = false;
        }

        // Builds the whole tree last. The tree edits SetForm made above ran on a still empty tree.
        this.SetProjectTreeView();
    }

    /// <summary>
    /// Makes the whole UI follow _mode and _currentNachlass: tab, group selector state, grid rows
    /// and this Nachlass's tree lines, then selects the group node.
    /// </summary>
    private void SetForm()
    {
        // Rebuilding the grid can raise CellEndEdit, and that must not save into the entries.
        this._suspendEndEdit = true;

        // Groups can be chosen only on the group tab.
        this.groupSelector.Enabled = this._mode == FormMode.GruppenNachlass;

        this.tabControl.SelectedTab = this._mode switch
        {
            FormMode.GesamtNachlass => this.tabPageGesamt,
            FormMode.GruppenNachlass => this.tabPageGroups,
            _ => this.tabControl.SelectedTab,
        };

        this.SetDataGrid();
        // Replaces only this Nachlass's Aqua lines in the tree; an empty Nachlass gets no lines.
        this.RemoveNodeFromTreeView( this._currentNachlass );

        if ( this._currentNachlass.Entries.Count > 0 )
        {
            this.AddNodeToTreeView( this._currentNachlass );
        }

        this.SelectCurrentNode();
        this._suspendEndEdit = false;
    }

    /// <summary>
    /// Handler for groupSelector.SelectedPosChanged.
    /// </summary>
    private void RefreshForm(
        object sender,
        EventArgs e
    )
    {
        this.SetCurrentNachlass();
        this.SetForm();
    }

    #region Methods

    /// <summary>
    /// Finds the Nachlass for the current mode: key "" on the whole-LV tab, otherwise the PosIndex
    /// of the selected group. When none exists, it adds a new empty one to _discounts, with Parent
    /// set to the selected position in group mode (null if nothing is selected). Empty ones are
    /// dropped again by ClearEmptyEntries when the form closes.
    /// </summary>
    private void SetCurrentNachlass()
    {
        this._currentNachlass = new Nachlass();

        if ( this._mode == FormMode.GesamtNachlass )
        {
            if ( this._discounts.Contains( "" ) )
            {
                this._currentNachlass = this._discounts[""];
                return;
            }
        }
        else
        {
            var currentPos = this.groupSelector.SelectedPos as Position;
            if ( currentPos is not null && this._discounts.Contains( currentPos.PosIndex ) )
            {
                this._currentNachlass = this._discounts[currentPos.PosIndex];
                return;
            }

            this._currentNachlass.Parent = currentPos;
        }

        this._discounts.Add( this._currentNachlass );
    }

    /// <summary>
    /// Set up the general data table including column definitions at form load
    /// </summary>
    private void InitDataGrid()
    {
        // Columns: Nr (entry Id, drag handle), hidden Index (row key), Absolut checkbox, two
        // price-share columns and Wert. Price-share columns whose share the config doesn't show
        // are hidden.
        this.dataGridView.InitDataTable( this.Dc.ConfigPrg.UiP );
        this.dataGridView.InitDataColumns(
            [
                DataGridColumnExtensions.AsDecimal( "Nr" ),
                "Index",
                DataGridColumnExtensions.AsBool( "Absolut" ),
                DataGridColumnExtensions.AsDecimal( GetPpColName( 0 ) ),
                DataGridColumnExtensions.AsDecimal( GetPpColName( 1 ) ),
                DataGridColumnExtensions.AsDecimal( "Wert" ),
            ]
        );

        this.dataGridView.SetColumn(
            "Nr",
            Resources.FormNachlass_ColNumber,
            AvaDataType.Int,
            30,
            false,
            true,
            false,
            false
        );
        this.dataGridView.SetHiddenColumn( "Index" );
        this.dataGridView.SetCheckboxColumn( "Absolut", false, 0, false, null, Resources.FormNachlass_ColAbsolut, 40 );

        // GetPpColName(0) is "Preisanteil 1". Headers come from the configured price-share names.
        for ( var i = 0; i < 2; i++ )
        {
            this.dataGridView.SetColumn(
                GetPpColName( i ),
                this.Dc.Config.PreisanteilNames[i],
                AvaDataType.Decimal,
                70,
                true,
                false,
                false,
                false
            );
            this.dataGridView.SetColumnVisibility( GetPpColName( i ), this.Dc.Config.ShowPreisanteil( true, i + 1 ) );
        }

        this.dataGridView.SetColumn(
            "Wert",
            Resources.FormNachlass_ColWert,
            AvaDataType.Decimal,
            70,
            true,
            false,
            false,
            false
        );

        // The grid's SelectedIndex is the Index column value. DeleteEntry and the drag handler use
        // it to find the entry.
        this.dataGridView.SetSingleSelect( "Index" );
        this.dataGridView.InitDragAndDrop( "Nr" );

        this.dataGridView.SetNoDataLabel( Resources.FormNachlass_GridNoData );

        // Adds EditCellJumpInfo entries for the two price-share columns and Wert, keyed by column
        // name.
        this.dataGridView.CellJumpInfo.Add(
            GetPpColName( 0 ),
            new EditCellJumpInfo( GetPpColName( 0 ), GetPpColName( 1 ), false, "Nr" )
        );
        this.dataGridView.CellJumpInfo.Add(
            GetPpColName( 1 ),
            new EditCellJumpInfo( GetPpColName( 1 ), GetPpColName( 0 ), true, "Nr" )
        );
        this.dataGridView.CellJumpInfo.Add( "Wert", new EditCellJumpInfo( "Wert", "Nr" ) );

        this.dataGridView.DragOperation += this.DataGridViewOnDragOperation;
    }

    /// <summary>
    /// Moves the selected entry one step in e.Direction by placing it relative to the entry in the
    /// target row. A move up from row 0 (0 + -1 = -1) is clamped to row 0. The grid is then
    /// rebuilt, and the moved entry is selected again by its Index.
    /// </summary>
    private void DataGridViewOnDragOperation(
        object sender,
        DragHandlerEventArgs e
    )
    {
        var targetRow = e.SelectedRows.First() + e.Direction;
        if ( targetRow < 0 )
        {
            targetRow = 0;
        }

        var moveAbove = this._currentNachlass.Entries[this.dataGridView.GetIndex( targetRow )];
        var move = this._currentNachlass.Entries[this.dataGridView.SelectedIndex];

        var entries = this._currentNachlass.Entries;
        var moveGroup = new NachlassEntryCollection();
        moveGroup.Add( move );
        entries.MoveCopy( moveGroup, moveAbove, e.Direction );

        this.SetForm();
        this.dataGridView.SelectedIndex = move.Index;
    }

    /// <summary>
    /// i = 0 gives "Preisanteil 1" and i = 1 gives "Preisanteil 2". InitDataGrid, SetDataGrid and
    /// StoreRow all rely on these names.
    /// </summary>
    private static string GetPpColName(
        int i
    ) => $"Preisanteil {i + 1}";

    /// <summary>
    /// Rebuilds the grid from the entries in sort-id order. Zero values stay DBNull, so those cells
    /// are blank. Percent entries are stored as fractions and shown times 100 (0.05 shows as 5);
    /// absolute amounts are shown as they are.
    /// </summary>
    private void SetDataGrid()
    {
        this.dataGridView.DataTable.Rows.Clear();
        this.dataGridView.DataTable.BeginLoadData();

        foreach ( var e in this._currentNachlass.Entries.GetListBySortId() )
        {
            var dr = this.dataGridView.DataTable.NewRow();
            dr["Nr"] = e.Id;
            dr["Index"] = e.Index;
            dr["Absolut"] = e.IsAbsolut;

            for ( var i = 0; i < 2; i++ )
            {
                if ( e.PpValue[i] != decimal.Zero )
                {
                    dr[GetPpColName( i )] = e.PpValue[i] * ( e.IsAbsolut ? 1 : 100 );
                }
            }

            if ( e.Value != decimal.Zero ) // Skip aufmass or an empty value
            {
                dr["Wert"] = e.Value * ( e.IsAbsolut ? 1 : 100 );
            }

            this.dataGridView.DataTable.Rows.Add( dr );
        }

        this.dataGridView.DataTable.EndLoadData();
        this.dataGridView.PerformFormat();
    }

    /// <summary>
    /// After each cell edit, cleans the cell, applies the rule that price shares and Wert exclude
    /// each other, saves the whole grid into the entries, and redraws this Nachlass's tree lines.
    /// </summary>
    private void dataGridView_CellEndEdit(
        object sender,
        DataGridViewCellEventArgs e
    )
    {
        // Set while SetForm rebuilds the grid.
        if ( this._suspendEndEdit )
        {
            return;
        }

        var currentCell = this.dataGridView[e.ColumnIndex, e.RowIndex];
        // A null cell is treated as empty text.
        var cellContent = currentCell.Value?.ToString() ?? "";

        if ( cellContent.Contains( '%' ) )
        {
            // CellFormatting adds a "%" to shown values, so it can reach the cell value. It is
            // stripped here so the value parses as a number.
            currentCell.Value = cellContent.Replace( "%", "" );
        }

        if ( !string.IsNullOrEmpty( currentCell.FormattedValue?.ToString() ) )
        {
            // Remove value from the other column too.
            if ( this.dataGridView.IsColIndexOneOfColumns( e.ColumnIndex, [GetPpColName( 0 ), GetPpColName( 1 )] ) )
            {
                // A row carries either price shares or one Wert. Entering a price share clears
                // Wert.
                this.dataGridView.Rows[e.RowIndex].Cells["Wert"].Value = DBNull.Value;
            }
            else if ( this.dataGridView.IsColIndexOneOfColumns( e.ColumnIndex, ["Wert"] ) )
            {
                // Entering Wert clears both price-share cells.
                this.dataGridView.Rows[e.RowIndex].Cells[GetPpColName( 0 )].Value = DBNull.Value;
                this.dataGridView.Rows[e.RowIndex].Cells[GetPpColName( 1 )].Value = DBNull.Value;
            }
        }

        this.SaveForm();
        this.RemoveNodeFromTreeView( this._currentNachlass );
        if ( this._currentNachlass.Entries.Count > 0 )
        {
            this.AddNodeToTreeView( this._currentNachlass );
        }

        this.SelectCurrentNode();
    }

    private void tabControl_TabPageChanged(
        object sender,
        EventArgs e
    )
    {
        // Any tab other than the whole-LV tab means group mode.
        this._mode = this.tabControl.SelectedTab == this.tabPageGesamt ? FormMode.GesamtNachlass : FormMode.GruppenNachlass;

        // ReloadContent saves the grid into the old Nachlass before switching, so edits from the
        // previous tab are kept.
        this.ReloadContent();
        if ( this._mode == FormMode.GruppenNachlass )
        {
            this.SelectCurrentNode();
        }
    }

    /// <summary>
    /// SaveForm must run before SetCurrentNachlass, while _currentNachlass is still the Nachlass
    /// the grid shows.
    /// </summary>
    private void ReloadContent()
    {
        this.SaveForm();
        this.SetCurrentNachlass();
        this.SetForm();
    }


    /// <summary>
    /// Rebuilds the whole tree so the Skonto line follows the typed value.
    /// </summary>
    private void textBoxSkonto_UserInputChanged(
        object sender,
        EventArgs e
    )
    {
        this.SetProjectTreeView();
    }

    #endregion

    #endregion

    #region TreeView

    /// <summary>
    /// Rebuilds the tree from the position list. Each group position becomes a node, and each
    /// group's discount lines are placed right after its node as siblings. nodeStack holds the open
    /// group path, and each node's Tag holds its group level. A new level is compared with the
    /// previous position's level to find the parent.
    /// </summary>
    private void SetProjectTreeView()
    {
        this.treeViewNachlassOverview.Nodes.Clear();
        this.treeViewNachlassOverview.Font = AvaLayout.GetStandardTextFont( this );

        var nodeStack = new Stack<TreeNode>();
        TreeNode currentParentNode = null;
        TreeNode currentUnitedOgParentNode = null;
        Position lastPosition = null;

        // Nachlass auf Gesamt
        if ( this._discounts.Contains( "" ) &&
             ( !this._discounts[""].IsEmpty() || this._discounts.Count == 1 ) )
        {
            foreach ( var node in this.CreateDiscountNodes( this._discounts[""] ) )
            {
                this.treeViewNachlassOverview.Nodes.Add( node );
            }
        }

        // Normale Verarbeitung
        var positionsSortedByOgState = this._lvm.Positions.OrderBy(
            pos => this.GetUnitedOg( pos ) ? pos.UnitedPosIndex : pos.PosIndex
        );
        if ( this._ogUnited || this._lvm.Hauptgruppen.Any( h => h.IsOgUnited ) )
        {
            positionsSortedByOgState = this._lvm.Positions.OrderBy( pos => pos.UnitedPosIndex );
        }

        foreach ( var position in positionsSortedByOgState )
        {
            // Only group levels up to Ulg become tree nodes; other position types are skipped.
            if ( position.Typ > PosTyp.Ulg )
            {
                continue;
            }

            var groupNode = this.CreateGroupNode( position );

            if ( position.Typ == PosTyp.Hg )
            {
                // Each Hauptgruppe starts without a merged united-Og node.
                currentUnitedOgParentNode = null; // no "UND"
            }

            // skip unneeded united og's (for display purposes)
            if ( groupNode.Text == string.Format( Resources.StructureUnited, VersionSpecific.OgPlural ) )
            {
                if ( currentUnitedOgParentNode is not null )
                {
                    groupNode = null;
                }
                else
                {
                    currentUnitedOgParentNode = groupNode;
                }
            }

            if ( lastPosition is not null )
            {
                if ( position.Typ > lastPosition.Typ )
                {
                    // One level deeper: the parent is the node pushed last.
                    currentParentNode = nodeStack.Peek(); // child group
                }
                else if ( position.Typ == lastPosition.Typ )
                {
                    // Same level: the previous sibling is popped, and the node under it is the
                    // parent.
                    currentParentNode = GetLastStackItem( nodeStack ); // same group level
                }
                else if ( position.Typ < lastPosition.Typ )
                {
                    // The groups down to this level are left; a level the LV leaves out (e.g. no
                    // Og under a Hg) was never pushed. The parent is the group left on top.
                    while ( nodeStack.Count > 0 && (int)nodeStack.Peek().Tag >= position.Typ.Value )
                    {
                        nodeStack.Pop();
                    }

                    currentParentNode = nodeStack.Count > 0 ? nodeStack.Peek() : null;

                    if ( currentUnitedOgParentNode is not null && position.Typ == PosTyp.Og )
                    {
                        currentParentNode = currentUnitedOgParentNode;
                    }
                }
            }

            // Baumstruktur erstellen
            if ( groupNode is null )
            {
                // A merged Og isn't added again; the shared node is reused so the stack still
                // reflects the Og level.
                groupNode = currentUnitedOgParentNode;
            }
            else if ( currentParentNode is null )
            {
                // Top-level group: its discount lines follow it at root level. EnsureVisible
                // expands the path so the lines can be seen.
                this.treeViewNachlassOverview.Nodes.Add( groupNode );
                if ( this._discounts.Contains( position.PosIndex ) )
                {
                    foreach ( var node in this.CreateDiscountNodes( this._discounts[position.PosIndex] ) )
                    {
                        this.treeViewNachlassOverview.Nodes.Add( node );
                        node.EnsureVisible();
                    }
                }
            }
            else
            {
                // A child with the same Name already exists when several united-Og positions map
                // to one key. That node is reused instead of adding a duplicate.
                var childNode = currentParentNode.Nodes.Find( groupNode.Name, false ).FirstOrDefault();
                if ( childNode is null )
                {
                    currentParentNode.Nodes.Add( groupNode );

                    if ( this._discounts.Contains( position.PosIndex ) )
                    {
                        foreach ( var node in this.CreateDiscountNodes( this._discounts[position.PosIndex] ) )
                        {
                            currentParentNode.Nodes.Add( node );
                            node.EnsureVisible();
                        }
                    }
                }
                else
                {
                    groupNode = childNode;
                }
            }

            // Every position pushes a node, so the comparisons above always have a previous level
            // on the stack.
            nodeStack.Push( groupNode );

            lastPosition = position;
        }

        if ( this.treeViewNachlassOverview.Nodes.Count > 0 )
        {
            this.treeViewNachlassOverview.Nodes[0].EnsureVisible();
        }

        // Uses the box's current value, so unsaved Skonto input shows too. The line is added after
        // the EnsureVisible call, as the last root node.
        if ( this.textBoxSkontoValue.DecimalValue != decimal.Zero )
        {
            this.treeViewNachlassOverview.Nodes.Add( $"Skonto: {this.textBoxSkontoValue.DecimalValue} %  " ); // trailing spaces for cutoff protection
        }
    }

    /// <summary>
    /// Removes the Aqua discount lines of one Nachlass. Its lines are named by the parent's
    /// PosIndex, or "" for the whole LV. The matches are collected into a list first and removed
    /// afterwards.
    /// </summary>
    private void RemoveNodeFromTreeView(
        Nachlass n
    )
    {
        var posIndex = n.Parent is not null ? n.Parent.PosIndex : "";

        var toRemove = FormUtils.GetAllNodesOfTreeView( this.treeViewNachlassOverview )
            .Where( node => node.Name == posIndex && node.BackColor == Color.Aqua )
            .ToList();

        foreach ( var node in toRemove )
        {
            node.Remove();
        }
    }

    /// <summary>
    /// Inserts a Nachlass's lines in tree order. Whole-LV lines (empty Name) go to the top roots at
    /// 0, 1, 2 and on. Group lines go directly after the selected group node in its own collection:
    /// with the node at index 3, the lines land at 4, 5 and on. With no selected node, group lines
    /// are not inserted.
    /// </summary>
    private void AddNodeToTreeView(
        Nachlass n
    )
    {
        var i = 1;
        foreach ( var node in this.CreateDiscountNodes( n ) )
        {
            if ( string.IsNullOrEmpty( node.Name ) )
            {
                this.treeViewNachlassOverview.Nodes.Insert( i - 1, node );
                i++;
            }
            else
            {
                if ( this.treeViewNachlassOverview.SelectedNode is not null )
                {
                    if ( this.treeViewNachlassOverview.SelectedNode.Parent is not null )
                    {
                        this.treeViewNachlassOverview.SelectedNode.Parent.Nodes.Insert(
                            this.treeViewNachlassOverview.SelectedNode.Index + i,
                            node
                        );
                    }
                    else
                    {
                        this.treeViewNachlassOverview.Nodes.Insert(
                            this.treeViewNachlassOverview.SelectedNode.Index + i,
                            node
                        );
                    }

                    i++;
                }
            }
        }
    }

    private void SelectCurrentNode()
    {
        // Keeps BeforeSelect/AfterSelect from treating this selection as a user choice.
        this._suspendTreeViewSelectionChanged = true;
        var currentPos = this.groupSelector.SelectedPos as Position;

        if ( currentPos == null )
        {
            return;
        }

        // Discount lines share their group's Name, so Aqua nodes are skipped to land on the group
        // node itself.
        var node = this.treeViewNachlassOverview.Nodes
            .Find( currentPos.PosIndex, true ).FirstOrDefault( node => node.BackColor != Color.Aqua );
        this.treeViewNachlassOverview.SelectedNode = node;
        this.treeViewNachlassOverview.SelectedNode?.Expand();
        this._suspendTreeViewSelectionChanged = false;
    }

    /// <summary>
    /// Builds an unattached node for a group position. Tag is the group level, which
    /// SetProjectTreeView uses to pop the stack. Text is number plus Stichwort, or the shared
    /// "united" text for an Og in a united Hauptgruppe. Name is the key that AfterSelect resolves
    /// back to a position.
    /// </summary>
    private TreeNode CreateGroupNode(
        Position pos // Hg, Og, Lg
    )
    {
        var textGroupNode = new TreeNode { Tag = pos.Typ.Value }; // its group level

        if ( pos.Typ == PosTyp.Hg ) // Hg
        {
            textGroupNode.Text = pos.Hauptgruppe.Nummer + " " + pos.Stichwort;
        }

        if ( pos.Typ == PosTyp.Og ) // Og
        {
            textGroupNode.Text = this.Dc.Project.GetUnitedOg( pos.Hauptgruppe )
                ? string.Format(
                    Resources.StructureUnited,
                    VersionSpecific.OgPlural
                )
                : pos.Obergruppe.Nummer + " " + pos.Stichwort;
        }

        if ( pos.Typ == PosTyp.Lg ) // Lg
        {
            textGroupNode.Text = pos.Leistungsgruppe + " " + pos.Stichwort;
        }

        if ( pos.Typ == PosTyp.Ulg ) // Ulg
        {
            textGroupNode.Text = pos.Unterleistungsgruppe + " " + pos.Stichwort;
        }

        // In a united Hauptgruppe the key is the PosIndex of a copy with its Obergruppe replaced
        // by one numbered "01" in the same Hauptgruppe, so equal positions across the united Ogs
        // share one key.
        textGroupNode.Name = this.Dc.Project.GetUnitedOg( pos.Hauptgruppe )
            ? new LeistungsPosition( pos )
            {
                Obergruppe = new Obergruppe(
                    "01",
                    "",
                    pos.Leistungsbuch,
                    pos.Hauptgruppe
                ),
            }.PosIndex
            : pos.PosIndex;

        return textGroupNode;
    }

    /// <summary>
    /// Drops the previous sibling and returns its parent, or null when the sibling was at top
    /// level.
    /// </summary>
    private static TreeNode GetLastStackItem(
        Stack<TreeNode> stack
    )
    {
        stack.Pop();
        return stack.Count > 0 ? stack.Peek() : null;
    }

    /// <summary>
    /// Liefert die Zeilen eines Nachlasses als Baumknoten
    /// </summary>
    /// <param name="n">der darzustellende Nachlass</param>
    /// <returns>Liste der Baumknoten, eine je Zeile</returns>
    private List<TreeNode> CreateDiscountNodes(
        Nachlass n
    )
    {
        // One node per non-empty line of the printed discount. Aqua colour and Name are the
        // markers that RemoveNodeFromTreeView, SelectCurrentNode and BeforeSelect check for.
        var nachlass = n.PrintNachlass( this.Dc.Config, true );
        var name = n.Parent is not null ? n.Parent.PosIndex : "";

        return nachlass
            .Split( '\n' )
            .Where( s => s.Length > 0 )
            .Select(
                s => new TreeNode( s )
                {
                    BackColor = Color.Aqua,
                    Name = name,
                }
            ).ToList();
    }

    #endregion

    #region Logic

    private void buttonOK_Click(
        object sender,
        EventArgs e
    )
    {
        // DialogResult is set before Close, so FormNachlass_FormClosing commits the data.
        this.DialogResult = DialogResult.OK;
        this.Close();
        this.UpdateFormMain?.Invoke( this, null );
    }

    /// <summary>
    /// Form in <see cref="_currentNachlass"/> speichern
    /// </summary>
    private void SaveForm()
    {
        // The entries are rebuilt entirely from the grid rows, so Id and order follow the Nr
        // column.
        this._currentNachlass.Entries.Clear();

        foreach ( DataRow dr in this.dataGridView.DataTable.Rows )
        {
            this.StoreRow( dr );
        }

        // Add united Discount to other Ogs
        if ( this._currentNachlass.Parent is not null && this.GetUnitedOg( this._currentNachlass.Parent ) )
        {
            foreach ( var position in LogicPos.GetSimilarPositionsInOgs(
                         this._lvm.Positions,
                         this._lvm.Obergruppen,
                         this._currentNachlass.Parent,
                         this._ogUnited
                     ) )
            {
                var discount = new Nachlass( this._currentNachlass ) { Parent = position };
                this.HandleDiscountData( discount );
            }
        }
    }

    /// <summary>
    /// Stores a propagated copy. An empty copy removes an existing discount under that key, and an
    /// empty copy with no existing entry is not added.
    /// </summary>
    private void HandleDiscountData(
        Nachlass discount
    )
    {
        if ( this._discounts.Contains( discount.Index ) )
        {
            this._discounts[discount.Index] = discount;
            if ( discount.IsEmpty() )
            {
                this._discounts.Remove( discount.Index );
            }
        }
        else if ( !discount.IsEmpty() )
        {
            this._discounts.Add( discount );
        }
    }

    /// <summary>
    /// Row der Datatable in <see cref="_currentNachlass"/> eintragen
    /// </summary>
    /// <param name="dr">dr der Tabelle<paramref name="dr"></paramref></param>
    private void StoreRow(
        DataRow dr
    )
    {
        // Id comes from Nr. A blank or DBNull Absolut counts as false.
        var newDiscountEntry = new NachlassEntry(
            false,
            value: decimal.Zero
        )
        {
            Id = ConvertUtils.StringToInt( dr["Nr"].ToString() ),
            IsAbsolut = AvaDataGridView.CellValueToBool( dr["Absolut"] ) ?? false,
        };

        // Percent input is stored as a fraction (5 becomes 0.05); absolute amounts are stored
        // unchanged.
        for ( var i = 0; i < 2; i++ )
        {
            newDiscountEntry.PpValue[i] = ConvertUtils.StringToDecimal(
                                              dr[GetPpColName( i )].ToString(),
                                              out _
                                          )
                                          * ( newDiscountEntry.IsAbsolut ? decimal.One : 0.01M );
        }

        newDiscountEntry.Value = ConvertUtils.StringToDecimal( dr["Wert"].ToString(), out _ )
                                 * ( newDiscountEntry.IsAbsolut ? decimal.One : 0.01M );

        this._currentNachlass.Entries.Add( newDiscountEntry );
    }

    /// <summary>
    /// Writes the working copy back in place: the original collection is cleared and refilled, so
    /// holders of that reference see the changes. StoreUnitedDiscountsInDiscounts prepares the
    /// united-Og discounts first. The Skonto gets the absolute percent as a fraction (-3 becomes
    /// 0.03) and the payment term cast to int.
    /// </summary>
    private void CommitData() // Commit changes back to object
    {
        var discountsWithShiftedHgData =
            LogicProject.StoreUnitedDiscountsInDiscounts( this._lvm.Positions, this._lvm.Obergruppen, this._discounts );

        var skontoValue = Math.Abs( this.textBoxSkontoValue.DecimalValue / 100 );
        var skontoZahlungsziel = (int)this.textBoxSkontoZahlungsziel.DecimalValue;

        this._discountsOriginal.Clear();
        foreach ( var discount in discountsWithShiftedHgData )
        {
            this._discountsOriginal.Add( discount );
        }

        if ( this._skonto is not null )
        {
            this._skonto.Value = skontoValue;
            this._skonto.Zahlungsziel = skontoZahlungsziel;
        }
    }

    private void FormNachlass_FormClosing(
        object sender,
        FormClosingEventArgs e
    )
    {
        MachineConfig.SaveSplitterLocation( this.splitContainer, out this.Dc.ConfigMch.SlFormNachlassVerwaltung );
        // Pending grid edits are saved, and empty discounts, including those SetCurrentNachlass
        // added, are dropped before committing or comparing.
        this.SaveForm();
        this._discounts.ClearEmptyEntries();

        if ( this.DialogResult == DialogResult.OK )
        {
            this.CommitData();
            return;
        }

        if ( !this.IsDirty )
        {
            return;
        }

        var answer = AvaMessageBox.Show(
            Resources.QSaveChangesDiscount,
            ProductConfig.Instance.ProgramName,
            MessageBoxButtons.YesNoCancel
        );

        // Cancel keeps the form open. SetCurrentNachlass again places a Nachlass for the current
        // mode and group in _discounts. No leaves the working copy uncommitted.
        if ( answer == DialogResult.Cancel )
        {
            e.Cancel = true;
            this.SetCurrentNachlass();
        }
        else if ( answer == DialogResult.Yes )
        {
            this.CommitData();
        }
    }

    /// <summary>
    /// Turns a user click on a group node into a group-selector choice. It is ignored for
    /// programmatic selections and on the whole-LV tab.
    /// </summary>
    private void treeViewNachlassOverview_AfterSelect(
        object sender,
        TreeViewEventArgs e
    )
    {
        if ( e.Node is null || this._suspendTreeViewSelectionChanged || this.tabControl.SelectedTab == this.tabPageGesamt )
        {
            return;
        }

        var err = new AvaError( "Position wählen" );
        // Resolves the node Name (a PosIndex) to a position index. Lookup errors are collected in
        // err and shown after the selection.
        var index = new PositionsIndexClass( this._lvm, e.Node.Name, err );

        if ( index.Leistungsbuch is null && index.Typ != PosTyp.Hg )
        {
            // A non-Hg index without a Leistungsbuch takes the one of its Obergruppe.
            index.Leistungsbuch = index.Obergruppe?.Leistungsbuch;
        }

        this._suspendTreeViewSelectionChanged = true;
        this.groupSelector.SelectPosition( index );
        this._suspendTreeViewSelectionChanged = false;

        err.ShowReportWhenError( this.Dc, "Fehler beim Auffinden der Position" );
    }

    /// <summary>
    /// Discount lines can never be selected, and on the whole-LV tab nothing can. Otherwise the
    /// grid is saved into the current Nachlass before the selection moves to another group.
    /// </summary>
    private void treeViewNachlassOverview_BeforeSelect(
        object sender,
        TreeViewCancelEventArgs e
    )
    {
        if ( this._suspendTreeViewSelectionChanged )
        {
            return;
        }

        if ( e.Node.BackColor == Color.Aqua || this.tabControl.SelectedTab == this.tabPageGesamt )
        {
            e.Cancel = true;
        }
        else
        {
            this.SaveForm();
        }
    }

    private void dataGridView_DeleteKeyPressed(
        object sender,
        EventArgs e
    )
    {
        this.DeleteEntry();
    }

    /// <summary>
    /// Outside edit mode, value cells show their unit: the currency for absolute rows, "%"
    /// otherwise (5 becomes "5%"). Any exception leaves the default formatting in place.
    /// </summary>
    private void dataGridView_CellFormatting(
        object sender,
        DataGridViewCellFormattingEventArgs e
    )
    {
        if ( this.dataGridView.IsColIndexOneOfColumns( e.ColumnIndex,
                 [GetPpColName( 0 ), GetPpColName( 1 ), "Wert"] ) )
        {
            try
            {
                if ( !this.dataGridView.IsCurrentCellInEditMode )
                {
                    if ( AvaDataGridView.CellValueToBool( this.dataGridView.Rows[e.RowIndex].Cells["Absolut"].Value ) ??
                         false )
                    {
                        e.Value = e.Value + this._currency;
                    }
                    else
                    {
                        e.Value = e.Value + "%";
                    }
                }

                e.FormattingApplied = true;
            }
            catch
            {
                e.FormattingApplied = false;
            }
        }
    }

    /// <summary>
    /// Absolute rows accept only a Wert, so their price-share cells become read-only on entry.
    /// </summary>
    private void dataGridView_CellEnter(
        object sender,
        DataGridViewCellEventArgs e
    )
    {
        if ( this.dataGridView.IsColIndexOneOfColumns( e.ColumnIndex, [GetPpColName( 0 ), GetPpColName( 1 )] ) )
        {
            this.dataGridView[e.ColumnIndex, e.RowIndex].ReadOnly =
                AvaDataGridView.CellValueToBool( this.dataGridView.Rows[e.RowIndex].Cells["Absolut"].Value ) ?? false;
        }
    }

    /// <summary>
    /// Switching a row to absolute clears its price shares. Either way the focus moves to Wert and
    /// editing starts.
    /// </summary>
    private void dataGridView_CellCheckBoxChangedClick(
        object sender,
        DataGridViewCellEventArgs e
    )
    {
        if ( !this.dataGridView.IsColIndexOneOfColumns( e.ColumnIndex, ["Absolut"] ) )
        {
            return;
        }

        this.dataGridView.DataTable.BeginLoadData();
        if ( AvaDataGridView.CellValueToBool( this.dataGridView.Rows[e.RowIndex].Cells["Absolut"].Value )
             ?? false )
        {
            this.dataGridView.Rows[e.RowIndex].Cells[GetPpColName( 0 )].Value = null;
            this.dataGridView.Rows[e.RowIndex].Cells[GetPpColName( 1 )].Value = null;
        }

        this.dataGridView.CurrentCell = this.dataGridView.Rows[e.RowIndex].Cells["Wert"];
        this.dataGridView.BeginEdit( true );
    }

    private void buttonDelete_Click(
        object sender,
        EventArgs e
    )
    {
        this.DeleteEntry();
    }

    /// <summary>
    /// Does nothing when the selected Index isn't an entry. After removal, the entries are
    /// renumbered and their indexes updated before the grid is rebuilt.
    /// </summary>
    private void DeleteEntry()
    {
        if ( !this._currentNachlass.Entries.Contains( this.dataGridView.SelectedIndex ) )
        {
            return;
        }

        this._currentNachlass.Entries.Remove( this._currentNachlass.Entries[this.dataGridView.SelectedIndex] );
        this._currentNachlass.Entries.ReNumberList();
        this._currentNachlass.Entries.UpdateIndex();

        this.SetForm();
        this.SelectCurrentNode();
    }

    private void buttonCancel_Click(
        object sender,
        EventArgs e
    )
    {
        this.Close();
    }

    /// <summary>
    /// The Hauptgruppe decides whether its Ogs are united; a position without one uses the project
    /// flag.
    /// </summary>
    private bool GetUnitedOg( Position p ) // Helper
    {
        return p.Hauptgruppe is null ? this._ogUnited : p.Hauptgruppe.IsOgUnited;
    }

    #endregion

    /// <summary>
    /// Handling the event keeps the grid from showing its default error dialog; the message only
    /// goes to the console.
    /// </summary>
    private void dataGridView_DataError(
        object sender,
        DataGridViewDataErrorEventArgs e
    )
    {
        if ( e.Exception is not null )
        {
            Console.WriteLine( e.Exception.Message );
        }
    }

    private void buttonAdd_Click(
        object sender,
        EventArgs e
    )
    {
        // Saves pending grid edits, because SetForm below rebuilds the grid from the entries.
        this.SaveForm();

        // The new entry gets the next free number as Id, and after the rebuild it is selected by
        // its Index.
        var nachlassEntry = new NachlassEntry( false, value: decimal.Zero )
        {
            Id = this._currentNachlass.Entries.GetNextFreeNumber(),
        };
        this._currentNachlass.Entries.Add( nachlassEntry );

        this.SetForm();
        this.dataGridView.SelectedIndex = nachlassEntry.Index;
    }

    /// <summary>
    /// Gesamt is the whole-LV discount stored under key ""; Gruppen is a discount per selected
    /// group position.
    /// </summary>
    private enum FormMode
    {
        GesamtNachlass, // 0
        GruppenNachlass, // 1
    }
}
