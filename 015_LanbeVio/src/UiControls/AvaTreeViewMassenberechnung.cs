/*
 * Shows a TreeView whose IfcPartTreeNode nodes have their checkboxes hidden and their checks
 * cancelled, while the other nodes stay checkable. A user click on a hierarchy node pushes the new
 * state down to its selection children, and a click on a child recomputes its parent. Checks set
 * from code skip that cascade, because OnBeforeCheck returns early for TreeViewAction.Unknown and
 * while _suspendChecking is set. CheckNodesByIds recomputes every check from a Guid list in a
 * single update pass. Node images are kept as unscaled copies and rebuilt into a DPI-sized
 * ImageList when the handle is created, when the DPI changes or when a new source list is set.
 */
using System.Runtime.InteropServices;

namespace LanbeVio.UiControls;

public class AvaTreeViewMassenberechnung : TreeView
{
    /// <summary>
    /// Set while OnBeforeCheck changes other nodes itself, so the BeforeCheck raised by those
    /// changes returns before cascading again.
    /// </summary>
    private bool _suspendChecking;
    /// <summary>
    /// Unscaled image size from the last SetDpiAwareNodeImages call. It stays empty until that
    /// call, and while empty ApplyNodeImageDpi does nothing.
    /// </summary>
    private Size _logicalNodeImageSize;
    /// <summary>
    /// The ImageList currently assigned to the control, owned and disposed by this class;
    /// _nodeImageSources holds owned bitmap copies at logical size under the source list's keys.
    /// </summary>
    private ImageList? _scaledNodeImages;
    private readonly List<(string, Bitmap)> _nodeImageSources = [];
    const int TVM_SETEXTENDEDSTYLE = 0x112C;
    const int TVS_EX_DOUBLEBUFFER = 0x0004;

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    static extern nint SendMessage(nint hWnd, int msg, nint wp, nint lp);
    [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
    static extern nint SetTreeItem(nint handle, int message, nint parameter, ref TreeItem item);

    /// <summary>
    /// Returns the checkable leaf selections below an inner hierarchy node.
    /// </summary>
    public static IEnumerable<TreeNode> SelectionChildren(TreeNode node) =>
        Enumerable.Where(Enumerable.Cast<TreeNode>(node.Nodes), child => child is not IfcPartTreeNode);

    /// <summary>
    /// Checks every hierarchy node that owns at least one checkable selection child.
    /// </summary>
    public static bool HasSelectionChildren(TreeNode node) =>
        SelectionChildren(node).Any();

    public AvaTreeViewMassenberechnung()
    {
        DrawMode = TreeViewDrawMode.OwnerDrawText;
    }


    protected override void OnHandleCreated(EventArgs e)
    {
        // The double-buffer style needs a native handle, so it is sent here. HidePartCheckBoxes
        // also returns early without a handle, so the checkboxes of nodes added earlier are first
        // hidden at this point.
        SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE,
            TVS_EX_DOUBLEBUFFER, TVS_EX_DOUBLEBUFFER);
        base.OnHandleCreated(e);
        ApplyNodeImageDpi(this.GetDeviceDpi());
        Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
        HidePartCheckBoxes();
    }

    /// <summary>
    /// Matches nodes by their Guid names and checks the requested selection nodes.
    /// Matching part ids also expand and check their structural parent nodes.
    /// </summary>
    public List<Guid> CheckNodesByIds(
        IReadOnlyCollection<Guid> ids,
        bool replaceSelection)
    {
        // requested starts with the given ids and is widened below. matched collects only the ids
        // of selection nodes that were checked because they were requested.
        var requested = ids.ToHashSet();
        var matched = new HashSet<Guid>();
        TreeNode? firstMatch = null;
        // Nodes.Find matches on node Name, so an id only hits a node whose Name equals the Guid's
        // string form; only the hits that are part nodes are kept here.
        var partNodes = ids
            .SelectMany(id => Nodes.Find(id.ToString(), searchAllChildren: true))
            .OfType<IfcPartTreeNode>()
            .ToArray();
        foreach (IfcPartTreeNode node in partNodes)
        {
            // Walks up past nested part nodes to the first non-part ancestor and requests that
            // ancestor, so a part id selects the selection node that owns it. If the ancestor's
            // Name is not a Guid, the part adds nothing.
            TreeNode parent = node.Parent;
            while (parent is IfcPartTreeNode)
                parent = parent.Parent;
            if (parent is not null &&
                Guid.TryParse(parent.Name, out Guid parentId))
                requested.Add(parentId);
        }

        // Redraw is suspended while every node is rewritten, and the finally block makes sure
        // EndUpdate runs even if a check throws.
        BeginUpdate();
        try
        {
            foreach (TreeNode node in Nodes)
                CheckNode(node, inheritedChecked: false);

            // A found part node takes precedence over the first checked selection node as the node
            // to select and scroll to. For example, if ids holds only part P under leaf L, then L
            // is checked, L's parent is expanded and P is selected, and the returned list holds
            // L's id, not P's.
            firstMatch = partNodes.FirstOrDefault() ?? firstMatch;
            if (firstMatch is not null)
            {
                SelectedNode = firstMatch;
                firstMatch.EnsureVisible();
            }
        }
        finally
        {
            EndUpdate();
        }

        return matched.ToList();

        // Recomputes one subtree: part nodes are skipped, inner nodes take their check from their
        // children, and leaves are checked when they are requested or kept.
        void CheckNode(TreeNode node, bool inheritedChecked)
        {
            if (node is IfcPartTreeNode)
                return;

            bool children = HasSelectionChildren(node);
            // With replaceSelection true, keep is always false, so only requested leaves end up
            // checked. Otherwise a leaf stays checked if it, or any inner ancestor on its path,
            // was checked before.
            bool keep = !replaceSelection && (inheritedChecked || node.Checked);

            if (children)
            {
                foreach (TreeNode child in SelectionChildren(node))
                    CheckNode(child, keep);
                // The inner node is checked only when all of its selection children now are.
                // children is true here, so All never runs on an empty set.
                node.Checked = SelectionChildren(node).All(child => child.Checked);
                return;
            }

            bool requestedItem = Guid.TryParse(node.Name, out Guid id) &&
                                 requested.Contains(id);
            // Setting Checked from code raises BeforeCheck with TreeViewAction.Unknown, so the
            // cascade in OnBeforeCheck does not interfere with this pass.
            node.Checked = keep || requestedItem;
            if (!requestedItem)
                return;

            matched.Add(id);
            firstMatch ??= node;
            node.Parent?.Expand();
        }
    }

    public void SetDpiAwareNodeImages(ImageList source)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));

        // The new copies are built before the old bitmaps are disposed, so an exception while
        // copying leaves the previous source set in place.
        var logical = new List<(string Key, Bitmap Image)>();
        for (var index = 0; index < source.Images.Count; index++)
        {
            using Image image = source.Images[index];
            logical.Add((source.Images.Keys[index], new Bitmap(image)));
        }

        foreach ((string key, Bitmap image) in _nodeImageSources)
        {
            image.Dispose();
        }

        _nodeImageSources.Clear();
        _nodeImageSources.AddRange(logical);
        _logicalNodeImageSize = source.ImageSize;
        // force rebuilds the list even when the scaled size is unchanged, because the images
        // themselves have changed.
        ApplyNodeImageDpi(this.GetDeviceDpi(), force: true);
    }

    internal void ApplyNodeImageDpi(int dpi, bool force = false)
    {
        if (_logicalNodeImageSize.IsEmpty)
        {
            return;
        }

        // Scales by dpi/96 and rounds, with a floor of one pixel. For example, 16x16 at 144 DPI
        // gives 24x24, and at 120 DPI gives 20x20.
        var scaledSize = new Size(
            Math.Max(1, (int)Math.Round(
                _logicalNodeImageSize.Width * dpi / 96f)),
            Math.Max(1, (int)Math.Round(
                _logicalNodeImageSize.Height * dpi / 96f)));
        // Skips the rebuild when the current list already has the target size, as happens when the
        // handle is created again at the same DPI.
        if (!force && _scaledNodeImages?.ImageSize == scaledSize)
        {
            return;
        }

        var imageList = new ImageList
        {
            ColorDepth = ColorDepth.Depth32Bit,
            ImageSize = scaledSize,
            TransparentColor = Color.Transparent
        };

        // Forcing the Win32 handle is intentional. A lazily-created
        // handle can leave WinForms without a completed Images
        // collection when the same TreeView is immediately handed to
        // native traversal or dragging code.
        _ = imageList.Handle;

        foreach ((string key, Bitmap image) in _nodeImageSources)
        {
            using var scaled = new Bitmap(image, scaledSize);
            imageList.Images.Add(key, scaled);
        }

        // The new list is assigned before the old one is disposed, so the control never refers to
        // a disposed ImageList.
        ImageList? previous = _scaledNodeImages;
        _scaledNodeImages = imageList;
        ImageList = imageList;
        previous?.Dispose();
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);
        ApplyNodeImageDpi(this.GetDeviceDpi());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Detaches the list from the control before disposing it, then releases the logical
            // bitmaps this control copied.
            ImageList = null;
            _scaledNodeImages?.Dispose();
            _scaledNodeImages = null;
            foreach ((string key, Bitmap image) in _nodeImageSources)
            {
                image.Dispose();
            }
            _nodeImageSources.Clear();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Walks the whole tree, including the children of part nodes, and uses each node's handle. It
    /// runs again after every expand.
    /// </summary>
    public void HidePartCheckBoxes()
    {
        if (!IsHandleCreated) return;
        
        // Inner function to hide the checkboxes of all part nodes
        void HideCheckbox(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node is IfcPartTreeNode)
                {
                    // Only the state bits under StateMask are written. State stays zero, so those
                    // bits are cleared for the part node.
                    TreeItem tvItem = new TreeItem();
                    tvItem.Mask = 8;
                    tvItem.Item = node.Handle;
                    tvItem.StateMask = 0xF000;
                    SetTreeItem(
                        Handle, 4415, IntPtr.Zero, ref tvItem);
                }
                
                // recursiv traverse of child nodes
                HideCheckbox(node.Nodes);
            }
        }
        
        HideCheckbox(Nodes);
    }
    
    // also hide checkboxes for expanded part nodes
    protected override void OnAfterExpand(TreeViewEventArgs e)
    {
        base.OnAfterExpand(e);
        HidePartCheckBoxes();
    }
    
    /// <summary>
    /// Sequential layout in this field order, so the struct can be passed by reference to the
    /// native control through SetTreeItem.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct TreeItem
    {
        public uint Mask;
        public IntPtr Item;
        public uint State;
        public uint StateMask;

        public IntPtr Text;
        public int TextLength;
        public int Image;
        public int SelectedImage;

        public int Children;
        public IntPtr Param;
    }
    
    /// <summary>
    /// Draws only the text area: the selected node gets highlight colours and a focus rectangle,
    /// and other nodes are painted on the window background. A node's own font and fore colour take
    /// precedence over the tree's.
    /// </summary>
    protected override void OnDrawNode(DrawTreeNodeEventArgs e)
    {
        Font font = e.Node.NodeFont ?? e.Node.TreeView.Font;
        Color foreColor = e.Node.ForeColor;
        if (foreColor == Color.Empty) foreColor = e.Node.TreeView.ForeColor;

        if (e.Node == e.Node.TreeView.SelectedNode)
        {
            foreColor = SystemColors.HighlightText;
            e.Graphics.FillRectangle(
                new SolidBrush(SystemColors.Highlight), e.Bounds);
            ControlPaint.DrawFocusRectangle(
                e.Graphics, e.Bounds, foreColor, SystemColors.Highlight);

            TextRenderer.DrawText(
                e.Graphics, e.Node.Text, font, e.Bounds, 
                foreColor, SystemColors.Highlight,
                TextFormatFlags.Default);
        }
        else
        {
            e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);

            TextRenderer.DrawText(
                e.Graphics, e.Node.Text, font, e.Bounds,
                foreColor, TextFormatFlags.Default);
        }
    }
    
    protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
    {
        // Part nodes never change their check, whether the change comes from the user or from
        // code.
        if (e.Node is IfcPartTreeNode)
        {
            e.Cancel = true;
            return;
        }

        // Code-driven changes (Unknown action) and changes made inside this method skip the
        // cascade, so the rules below apply only to user input.
        if (_suspendChecking || e.Action == TreeViewAction.Unknown) return;

        // Checked still holds the old value at this point, so the new value is its negation.
        bool newChecked = !e.Node.Checked;

        if (HasSelectionChildren(e.Node))
        {
            // Every selection child takes the new state, and the flag stops each child from
            // recomputing this parent in turn.
            _suspendChecking = true;
            foreach (TreeNode child in SelectionChildren(e.Node))
            {
                if (child.Checked != newChecked)
                    child.Checked = newChecked;
            }
            _suspendChecking = false;
        }
        else if (e.Node.Parent != null)
        {
            // deselect a child node, deselects its parent too
            if (e.Node.Checked)
            {
                _suspendChecking = true;
                e.Node.Parent.Checked = false;
                _suspendChecking = false;
                return;
            }
            
            // if another child stays unchecked, the parent stays unchecked
            foreach (var child in SelectionChildren(e.Node.Parent))
            {
                // For example, take a parent with children A and B. If the user checks A while B
                // is unchecked, the parent stays unchecked. If B is already checked, the loop
                // finds nothing and the parent becomes checked.
                if (child != e.Node && !child.Checked)
                {
                    _suspendChecking = true;
                    e.Node.Parent.Checked = false;
                    _suspendChecking = false;
                    return;
                }
            }
            
            // all children would be selected, select also the parent
            _suspendChecking = true;
            e.Node.Parent.Checked = true;
            _suspendChecking = false;
        }
    }
}
