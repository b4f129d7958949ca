/*
 * Records pixel measurements of a control tree, such as control sizes, locations, margins,
 * padding, absolute table row and column styles, grid column widths and button images, each
 * together with the scale it was taken at, and later rewrites them for the current scale. Every
 * stored value is restored as value / capture scale × target scale, rounded half up, so repeated
 * scale changes always start from the same baseline rather than compounding. The current scale is
 * the product of factors passed to TrackAppliedLayoutScale until ActivateTargetScale switches it
 * to the provider; inside CaptureLayoutBaseline every save is pinned to that applied product
 * instead. VisitControls does both the capture walk and the table-style restore walk, and
 * ApplyCapturedDpiLayout then hands each control to its own type-specific layout step. Button
 * images are kept as private bitmap copies, rescaled from the provider's scale, and disposed when
 * the button is disposed or re-registered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.UiControls
{
    public partial class DpiScaleLayoutHandler
    {
        /// <summary>
        /// One integer baseline plus the scale it was captured at, stored under a string key in
        /// _entries.
        /// </summary>
        private readonly struct DpiEntry
        {
            private readonly int _capturedValue;
            private readonly SizeF _capturedScale;

            public DpiEntry( int capturedValue, SizeF capturedScale )
            {
                _capturedValue = capturedValue;
                _capturedScale = capturedScale;
            }

            /// <summary>
            /// Half-up rounding of a positive result; e.g. 150 captured at 1.5 and read at 2.0
            /// gives 150 / 1.5 × 2 + 0.5 = 200.5, truncated to 200.
            /// </summary>
            public int GetWidth( SizeF s ) => (int)( _capturedValue / _capturedScale.Width * s.Width + 0.5f );
            public int GetHeight( SizeF s ) => (int)( _capturedValue / _capturedScale.Height * s.Height + 0.5f );
        }

        /// <summary>
        /// Supplies the target scale; ScaleFactor reads it only after ActivateTargetScale, but
        /// ApplyDpiAwareButtonImage always reads it directly.
        /// </summary>
        private Func<SizeF> _scaleProvider;
        /// <summary>
        /// String-keyed baselines: table row and column keys built from the panel Name and index,
        /// grid column keys chosen by callers, and the two reserved minimum-size keys. Saving an
        /// existing key overwrites it.
        /// </summary>
        private readonly Dictionary<string, DpiEntry> _entries = new Dictionary<string, DpiEntry>();

        /// <summary>
        /// Without an explicit scale the value is tagged with EffectiveScale, so saves inside
        /// CaptureLayoutBaseline use the pinned applied scale.
        /// </summary>
        private void SaveWidth( string key, int value, SizeF? scale = null ) => _entries[ key ] = new DpiEntry( value, scale ?? EffectiveScale );
        private void SaveHeight( string key, int value, SizeF? scale = null ) => _entries[ key ] = new DpiEntry( value, scale ?? EffectiveScale );

        /// <summary>
        /// The scale a table's absolute row and column styles carry. The .NET table scales them
        /// with the form's auto-scaling; Mono's leaves them at their designed size, so there they
        /// are logical pixels and a restore must not divide them by the applied scale again.
        /// </summary>
        private SizeF TableStyleScale => TableStylesFollowAutoScale ? EffectiveScale : new SizeF( 1f, 1f );
        /// <summary>
        /// Decided once per process by whether the Mono.Runtime type can be found.
        /// </summary>
        private static readonly bool TableStylesFollowAutoScale = Type.GetType( "Mono.Runtime" ) == null;

        /// <summary>
        /// Sums the restored width of every key given, each rounded on its own; null, empty or
        /// unknown keys add nothing, so a key that was never saved reads as 0, which callers treat
        /// as no baseline.
        /// </summary>
        private int LoadWidth( params string[] key )
        {
            if ( key == null || key.Length == 0 ) return 0;
            int w = 0;
            foreach ( string k in key )
                if ( !string.IsNullOrEmpty( k ) && _entries.TryGetValue( k, out DpiEntry entry ) )
                    w += entry.GetWidth( EffectiveScale );
            return w;
        }

        /// <summary>
        /// Height counterpart of LoadWidth, with the same skipping of unknown keys and 0 for an
        /// empty or null key list.
        /// </summary>
        private int LoadHeight( params string[] key )
        {
            if ( key == null || key.Length == 0 ) return 0;
            int h = 0;
            foreach ( string k in key )
                if ( !string.IsNullOrEmpty( k ) && _entries.TryGetValue( k, out DpiEntry entry ) )
                    h += entry.GetHeight( EffectiveScale );
            return h;
        }

        /// <summary>
        /// Per-control baselines keyed by the control instance; sizes and locations are used by
        /// RestoreControlBounds and the baseline getters, margins and padding by the restore walk.
        /// </summary>
        private readonly Dictionary<Control, DpiSizeEntry> _controlSizes = new Dictionary<Control, DpiSizeEntry>();
        private readonly Dictionary<Control, DpiSizeEntry> _controlLocations = new Dictionary<Control, DpiSizeEntry>();
        private readonly Dictionary<Control, DpiPaddingEntry> _controlMargins = new Dictionary<Control, DpiPaddingEntry>();
        private readonly Dictionary<Control, DpiPaddingEntry> _controlPadding = new Dictionary<Control, DpiPaddingEntry>();
        /// <summary>
        /// Fixed-size tab headers, status strips and their progress bars each keep their own
        /// baseline so they can be resized without touching the generic size entries.
        /// </summary>
        private readonly Dictionary<TabControl, DpiSizeEntry> _tabItemSizes = new Dictionary<TabControl, DpiSizeEntry>();
        private readonly Dictionary<StatusStrip, DpiSizeEntry> _statusStripSizes = new Dictionary<StatusStrip, DpiSizeEntry>();
        private readonly Dictionary<ToolStripProgressBar, DpiSizeEntry> _toolStripProgressBarSizes = new Dictionary<ToolStripProgressBar, DpiSizeEntry>();
        /// <summary>
        /// Logical height (at scale 1) used for a status strip that holds a progress bar, instead
        /// of its measured height.
        /// </summary>
        private const int StandardStatusStripHeight = 22;
        private const int StandardToolStripProgressBarHeight = 18;

        /// <summary>
        /// Cell positions seen during capture, used when the live position of a control reports a
        /// negative row.
        /// </summary>
        private readonly Dictionary<(TableLayoutPanel panel, Control control), TableLayoutPanelCellPosition> _tableCells =
            new Dictionary<(TableLayoutPanel, Control), TableLayoutPanelCellPosition>();
        private readonly Dictionary<Button, DpiButtonImageEntry> _buttonImageEntries =
            new Dictionary<Button, DpiButtonImageEntry>();
        /// <summary>
        /// Running product of every factor passed to TrackAppliedLayoutScale, starting at 1 in both
        /// axes.
        /// </summary>
        private SizeF _appliedLayoutScale = new SizeF( 1f, 1f );
        /// <summary>
        /// Non-null only while CaptureLayoutBaseline runs its callback.
        /// </summary>
        private SizeF? _captureScale;
        private bool _targetScaleActive;

        public DpiScaleLayoutHandler(Func<SizeF> scaleProvider)
        {
            _scaleProvider = scaleProvider;
        }

        public bool LayoutBaselineCaptured { get; private set; }

        /// <summary>
        /// Before ActivateTargetScale this is the accumulated applied scale; afterwards the
        /// provider is queried on every read.
        /// </summary>
        public SizeF ScaleFactor => _targetScaleActive ? _scaleProvider() : _appliedLayoutScale;
        /// <summary>
        /// Capture-time scale while a baseline capture is running, otherwise the same as
        /// ScaleFactor.
        /// </summary>
        private SizeF EffectiveScale => _captureScale ?? ScaleFactor;

        /// <summary>
        /// Logical to device pixels with half-up rounding; e.g. 10 at 1.25 gives 12.5 + 0.5 = 13.
        /// </summary>
        public int ScaleWidth( int logicalPixels ) => (int)( logicalPixels * ScaleFactor.Width + 0.5f );
        public int ScaleHeight( int logicalPixels ) => (int)( logicalPixels * ScaleFactor.Height + 0.5f );

        /// <summary>
        /// Factors multiply, e.g. 1.25 then 1.2 gives 1.5. A zero or negative component is skipped
        /// so it cannot collapse or flip that axis.
        /// </summary>
        public void TrackAppliedLayoutScale( SizeF factor )
        {
            if ( factor.Width > 0 )
                _appliedLayoutScale.Width *= factor.Width;
            if ( factor.Height > 0 )
                _appliedLayoutScale.Height *= factor.Height;
        }

        public void ActivateTargetScale() => _targetScaleActive = true;

        /// <summary>
        /// Runs its callback at most once successfully. The finally block unpins the scale even if
        /// the callback throws; in that case LayoutBaselineCaptured stays false and a later call
        /// runs the capture again.
        /// </summary>
        public void CaptureLayoutBaseline( Action capture )
        {
            if ( LayoutBaselineCaptured ) return;

            try
            {
                _captureScale = _appliedLayoutScale;
                capture();
                LayoutBaselineCaptured = true;
            }
            finally
            {
                _captureScale = null;
            }
        }

        /// <summary>
        /// Both walks start with root as its own root, so the root is entered even when it is a
        /// UserControl.
        /// </summary>
        public void CapturePixelBaselines( Control root ) => VisitControls( root, root, capture: true );
        public void RestoreTableLayoutStyles( Control root ) => VisitControls( root, root, capture: false );

        /// <summary>
        /// Table styles are restored before the callback so it sees the restored row heights, and
        /// child layouts run last on top of them. A null or disposed root is ignored.
        /// </summary>
        internal void ApplyCapturedDpiLayout( Control root, Action afterTableRestore = null )
        {
            if ( root == null || root.IsDisposed ) return;

            RestoreTableLayoutStyles( root );
            afterTableRestore?.Invoke();
            ApplyDpiScalingToChildControls( root );
        }

        /// <summary>
        /// Only undocked controls outside a table panel that have both a size and a location
        /// baseline are moved. Bounds are rebuilt at ScaleFactor and then adjusted for how far the
        /// parent's client width differs from the parent's own scaled baseline; e.g. a parent
        /// baseline of 400 now 460 wide gives delta 60, so a left+right anchored control 100 wide
        /// becomes 160 and a right-only anchored one moves 60 right.
        /// </summary>
        public void RestoreControlBounds( Control control )
        {
            if ( control == null
                || control.Dock != DockStyle.None
                || control.Parent is TableLayoutPanel
                || !_controlLocations.TryGetValue( control, out DpiSizeEntry capturedLocation )
                || !_controlSizes.TryGetValue( control, out DpiSizeEntry capturedSize ) )
                return;

            Rectangle bounds = new Rectangle( new Point( capturedLocation.GetSize( ScaleFactor ) ), capturedSize.GetSize( ScaleFactor ) );

            if ( control.Parent != null && _controlSizes.TryGetValue( control.Parent, out DpiSizeEntry parentSize ) )
            {
                int deltaWidth = control.Parent.ClientSize.Width - parentSize.GetSize( ScaleFactor ).Width;
                if ( ( control.Anchor & AnchorStyles.Right ) != 0 )
                {
                    if ( ( control.Anchor & AnchorStyles.Left ) != 0 )
                        bounds.Width = Math.Max( 1, bounds.Width + deltaWidth );
                    else
                        bounds.X += deltaWidth;
                }
            }

            // AutoSize controls get only their location, so their own sizing is not overridden.
            control.SetBounds( bounds.X, bounds.Y, bounds.Width, bounds.Height,
                control.AutoSize ? BoundsSpecified.Location : BoundsSpecified.All );
        }

        /// <summary>
        /// 0 means no size baseline was captured for the control.
        /// </summary>
        public int GetControlBaselineWidth( Control control ) =>
            control != null && _controlSizes.TryGetValue( control, out DpiSizeEntry capturedSize )
                ? capturedSize.GetSize( ScaleFactor ).Width
                : 0;

        public int GetControlBaselineHeight( Control control ) =>
            control != null && _controlSizes.TryGetValue( control, out DpiSizeEntry capturedSize )
                ? capturedSize.GetSize( ScaleFactor ).Height
                : 0;

        public Size GetTabItemBaselineSize( TabControl tabControl ) =>
            tabControl != null && _tabItemSizes.TryGetValue( tabControl, out DpiSizeEntry capturedSize )
                ? capturedSize.GetSize( ScaleFactor )
                : Size.Empty;

        /// <summary>
        /// Reads the captured absolute row height at the current scale; 0 for a null panel, a
        /// negative row or a row never captured.
        /// </summary>
        public int GetTableLayoutRowBaselineHeight( TableLayoutPanel panel, int row )
        {
            if ( panel == null || row < 0 ) return 0;

            return LoadHeight( GetTableLayoutRowKey( panel, row ) );
        }

        /// <summary>
        /// Mono's table has no cell map before its first layout (GetPositionFromControl then fails);
        /// the cell set on the control stands in for it.
        /// </summary>
        private static TableLayoutPanelCellPosition PositionOf( TableLayoutPanel panel, Control control )
        {
            try { return panel.GetPositionFromControl( control ); }
            catch ( NullReferenceException ) { return panel.GetCellPosition( control ); }
        }

        /// <summary>
        /// Resolves the control's row from its live cell, falling back to the cell captured during
        /// the baseline walk when the live row is negative.
        /// </summary>
        public int GetTableLayoutRowBaselineHeight( TableLayoutPanel panel, Control control )
        {
            if ( panel == null || control == null ) return 0;

            TableLayoutPanelCellPosition position = PositionOf( panel, control );
            if ( position.Row < 0 && _tableCells.TryGetValue( ( panel, control ), out TableLayoutPanelCellPosition captured ) )
                position = captured;

            return GetTableLayoutRowBaselineHeight( panel, position.Row );
        }

        /// <summary>
        /// Also rejects a column beyond the panel's current column styles, returning 0.
        /// </summary>
        public int GetTableLayoutColumnBaselineWidth( TableLayoutPanel panel, int column )
        {
            if ( panel == null || column < 0 || column >= panel.ColumnStyles.Count ) return 0;

            return LoadWidth( GetTableLayoutColumnKey( panel, column ) );
        }

        /// <summary>
        /// Height the panel needs for its shown rows: absolute rows of nonzero height add their
        /// baseline, absolute rows set to 0 count as hidden. If any non-absolute row has a nonzero
        /// height, the panel's baseline height minus all absolute baselines is added for them; e.g.
        /// panel 300, absolute rows 40 shown and 60 hidden, one percent row, gives 40 + (300 − 100)
        /// = 240.
        /// </summary>
        public int GetTableLayoutVisibleBaselineHeight( TableLayoutPanel panel )
        {
            if ( panel == null ) return 0;

            int height = 0;
            int absoluteHeight = 0;
            bool hasPercentRows = false;
            for ( int row = 0; row < panel.RowStyles.Count; row++ )
            {
                RowStyle style = panel.RowStyles[ row ];
                if ( style.SizeType == SizeType.Absolute )
                {
                    int rowHeight = GetTableLayoutRowBaselineHeight( panel, row );
                    absoluteHeight += rowHeight;
                    if ( style.Height > 0f )
                        height += rowHeight;
                }
                else if ( style.Height > 0f )
                {
                    hasPercentRows = true;
                }
            }

            if ( hasPercentRows )
                height += Math.Max( 0, GetControlBaselineHeight( panel ) - absoluteHeight );

            return height;
        }

        /// <summary>
        /// The returned height is the baseline when showing and 0 when hiding. The style is changed
        /// only for an in-range absolute row; any other size type throws, since a zero percent or
        /// auto row would not hide the same way.
        /// </summary>
        public int SetTableLayoutRowVisible( TableLayoutPanel panel, int row, bool visible )
        {
            int height = visible
                ? GetTableLayoutRowBaselineHeight( panel, row )
                : 0;

            if ( panel != null && row >= 0 && row < panel.RowStyles.Count )
            {
                RowStyle style = panel.RowStyles[ row ];
                if ( style.SizeType != SizeType.Absolute )
                    throw new InvalidOperationException(
                        $"{panel.Name} row {row} must use SizeType.Absolute before it can be shown or hidden." );

                style.Height = height;
            }

            return height;
        }

        /// <summary>
        /// Proportional rows are hidden with 0 percent and shown with the caller's percent, which
        /// is returned; a null panel or out-of-range row returns 0 without changes.
        /// </summary>
        public float SetTableLayoutPercentRowVisible( TableLayoutPanel panel, int row, bool visible, float visiblePercent )
        {
            if ( panel == null || row < 0 || row >= panel.RowStyles.Count ) return 0f;

            RowStyle style = panel.RowStyles[ row ];
            if ( style.SizeType != SizeType.Percent )
                throw new InvalidOperationException(
                    $"{panel.Name} row {row} must use SizeType.Percent before it can be shown or hidden as a proportional row." );

            style.Height = visible ? visiblePercent : 0f;
            return style.Height;
        }

        /// <summary>
        /// Shows or hides every given control, then shows or hides the row of the first control,
        /// resolving that row from its live or captured cell.
        /// </summary>
        public int SetTableLayoutRowVisible( TableLayoutPanel panel, Control[] controls, bool visible )
        {
            if ( panel == null || controls == null || controls.Length == 0 ) return 0;

            foreach ( Control control in controls )
                control.Visible = visible;

            int row = PositionOf( panel, controls[ 0 ] ).Row;
            if ( row < 0 && _tableCells.TryGetValue( ( panel, controls[ 0 ] ), out TableLayoutPanelCellPosition captured ) )
                row = captured.Row;

            return SetTableLayoutRowVisible( panel, row, visible );
        }

        /// <summary>
        /// Does nothing when the row's current height already matches the request (nonzero means
        /// shown). Panel and row must be valid, as RowStyles is indexed before any check.
        /// </summary>
        public void SetFormTableLayoutRowVisible( Form form, TableLayoutPanel panel, int row, bool visible )
        {
            if ( ( panel.RowStyles[ row ].Height > 0f ) == visible )
                return;

            int rowHeight = GetTableLayoutRowBaselineHeight( panel, row );
            SetTableLayoutRowVisible( panel, row, visible );
            // When showing, Height grows before MinimumSize and when hiding MinimumSize shrinks
            // first, so the new minimum never exceeds the current height mid-step and the form is
            // not resized by the minimum itself.
            if ( visible )
            {
                form.Height += rowHeight;
                form.MinimumSize += new Size( 0, rowHeight );
            }
            else
            {
                form.MinimumSize -= new Size( 0, rowHeight );
                form.Height -= rowHeight;
            }
        }

        public Image ScaleImage( Image imageSource, int controlWidth ) =>
            FormUtils.ScaleImage( imageSource, controlWidth, ScaleFactor.Width, ScaleFactor.Height );

        /// <summary>
        /// Every AvaUserControl at any depth is switched to form ownership, and the walk also
        /// continues inside it.
        /// </summary>
        public void AdoptFormDpiOwnership( Control parent )
        {
            foreach ( Control control in parent.Controls )
            {
                if ( control is AvaUserControl avaUserControl )
                    avaUserControl.UseFormDpiOwnership();
                AdoptFormDpiOwnership( control );
            }
        }

        /// <summary>
        /// Applies each control's own DPI step; the type checks are independent, so a control
        /// matching several gets each step.
        /// </summary>
        public void ApplyDpiScalingToChildControls( Control parent )
        {
            foreach ( Control control in parent.Controls )
            {
                if ( control is GroupBox groupBox )
                    AvaLayout.ApplyStandardGroupBoxLayout( groupBox );

                if ( control is AvaButton avaButton )
                    avaButton.ApplyDpiLayout();

                if ( control is SydanixTextBox sydanixTextBox )
                    sydanixTextBox.ApplyDpiLayout();

                if ( control is AvaComboBox avaComboBox )
                    avaComboBox.ApplyDpiLayout();

                // The captured track height carries vertical scale 1, so this is the logical
                // height times ScaleFactor.Height; AutoSize is turned off first so the height is
                // kept.
                if ( control is TrackBar trackBar && _controlSizes.TryGetValue( trackBar, out DpiSizeEntry trackBarSize ) )
                {
                    trackBar.AutoSize = false;
                    trackBar.Height = trackBarSize.GetSize( ScaleFactor ).Height;
                }

                if ( control is AvaDataGridView avaDataGridView )
                    avaDataGridView.ApplyDpiLayout();

                // Only fixed-size tabs take an explicit ItemSize; other modes are left to the
                // control.
                if ( control is TabControl tabControl && tabControl.SizeMode == TabSizeMode.Fixed
                    && _tabItemSizes.TryGetValue( tabControl, out DpiSizeEntry tabItemSize ) )
                    tabControl.ItemSize = tabItemSize.GetSize( ScaleFactor );

                if ( control is AvaMenuStrip avaMenuStrip )
                    avaMenuStrip.ApplyDpiScaling();

                if ( control is StatusStrip statusStrip )
                    ApplyStatusStripDpiLayout( statusStrip );

                // Plain controls are always entered. For an AvaUserControl, InvokeApplyDpiScaling
                // is always called, and its children are walked here only when it reports
                // NotAttached.
                if ( !( control is AvaUserControl avaUserControl )
                    || avaUserControl.InvokeApplyDpiScaling() == DpiScalingClaim.NotAttached )
                    ApplyDpiScalingToChildControls( control );
            }
        }

        /// <summary>
        /// Saves the column's current pixel width under the key and returns it normalised to scale
        /// 1, e.g. 180 at 1.5 gives 120. A missing or zero-width column saves nothing and returns
        /// 0.
        /// </summary>
        public int SaveDataGridViewColumnWidth( AvaDataGridView dgv, string colName, string key )
        {
            DataGridViewColumn column = dgv.GetColumn( colName );
            if ( column == null || column.Width == 0 ) return 0;
            int width = column.Width;
            SaveWidth( key, width );
            return (int)( width / EffectiveScale.Width + 0.5f );
        }

        /// <summary>
        /// A baseline saved under the key wins; otherwise a positive persisted normalised width is
        /// scaled up by EffectiveScale; otherwise the column keeps its width.
        /// </summary>
        public void LoadDataGridViewColumnWidth( AvaDataGridView dgv, string colName, string key, int persistedNormalizedWidth )
        {
            DataGridViewColumn column = dgv.GetColumn( colName );
            if ( column == null ) return;

            int captured = LoadWidth( key );
            if ( captured > 0 )
            {
                column.Width = captured;
            }
            else if ( persistedNormalizedWidth > 0 )
            {
                column.Width = (int)( persistedNormalizedWidth * EffectiveScale.Width + 0.5f );
            }
        }

        /// <summary>
        /// Uses the button's current Image as the base image.
        /// </summary>
        public void RegisterDpiAwareButtonImage( Button button, Size? logicalImageSize = null )
        {
            RegisterDpiAwareButtonImage( button, button?.Image, null, logicalImageSize );
        }

        /// <summary>
        /// Registers a button whose <see cref="ButtonBase.Image"/> must remain high-resolution by rescaling it
        /// relative to the currently captured/applied value whenever the DPI layout ratio changes.
        /// </summary>
        public void RegisterDpiAwareButtonImage(
            Button button, Image baseImage, Image highDpiBaseImage = null, Size? logicalImageSize = null )
        {
            // Null buttons or images, and AvaPenButton instances, are not registered.
            if ( button == null || baseImage == null )
                return;

            if ( button is AvaPenButton )
                return;

            // A missing or non-positive logical size falls back to the base image's pixel size.
            Size imageSize = logicalImageSize ?? baseImage.Size;
            if ( imageSize.Width <= 0 || imageSize.Height <= 0 )
                imageSize = baseImage.Size;

            // Explicit icon sizes are logical dialog units and are restored using their owner scale. Legacy image
            // registrations retain their base-DPI-relative behavior.
            SizeF imageScale = logicalImageSize != null ? new SizeF( 1f, 1f ) : EffectiveScale;

            // The images are copied before any old entry is released, since they may be that entry's bitmaps.
            Bitmap baseCopy = new Bitmap( baseImage );
            Bitmap highDpiCopy = highDpiBaseImage == null ? null : new Bitmap( highDpiBaseImage );

            // Re-registering releases the old entry so its bitmaps are disposed and the
            // Disposed handler is not added twice.
            if ( _buttonImageEntries.ContainsKey( button ) )
                ReleaseDpiAwareButtonImage( button );

            // The entry owns the copies; they are disposed by ReleaseDpiAwareButtonImage.
            _buttonImageEntries[ button ] = new DpiButtonImageEntry(
                baseCopy,
                highDpiCopy,
                new DpiSizeEntry( imageSize, imageScale ) );
            // Removing before adding keeps exactly one Disposed subscription per button.
            button.Disposed -= OnDpiAwareButtonDisposed;
            button.Disposed += OnDpiAwareButtonDisposed;
            // The image is rescaled at once so the button shows the right size straight after
            // registration.
            ApplyDpiAwareButtonImage( button, _buttonImageEntries[ button ] );
        }

        internal void RegisterUntrackedButtonImages( Control root )
        {
            RegisterUntrackedButtonImages( root, root );
        }

        /// <summary>
        /// Buttons inside a nested AvaUserControl are left to that control; only buttons with an
        /// image and no existing entry are registered.
        /// </summary>
        private void RegisterUntrackedButtonImages( Control control, Control root )
        {
            if ( control != root && control is AvaUserControl )
                return;

            if ( control is Button button
                && !( button is AvaPenButton )
                && button.Image != null
                && !_buttonImageEntries.ContainsKey( button ) )
            {
                RegisterDpiAwareButtonImage( button );
            }

            foreach ( Control childControl in control.Controls )
                RegisterUntrackedButtonImages( childControl, root );
        }

        public void ApplyDpiAwareButtonImages()
        {
            // Iterates a copy because releasing a disposed button removes it from the dictionary.
            foreach ( KeyValuePair<Button, DpiButtonImageEntry> pair in System.Linq.Enumerable.ToArray( _buttonImageEntries ) )
            {
                if ( pair.Key.IsDisposed )
                    ReleaseDpiAwareButtonImage( pair.Key );
                else
                    ApplyDpiAwareButtonImage( pair.Key, pair.Value );
            }
        }

        /// <summary>
        /// Status strips reached here without a baseline get one captured now at EffectiveScale,
        /// and the same holds for their progress bars.
        /// </summary>
        private void ApplyStatusStripDpiLayout( StatusStrip statusStrip )
        {
            if ( !_statusStripSizes.TryGetValue( statusStrip, out DpiSizeEntry capturedSize ) )
            {
                capturedSize = CaptureStatusStripSize( statusStrip );
                _statusStripSizes[ statusStrip ] = capturedSize;
            }

            Size targetSize = capturedSize.GetSize( ScaleFactor );
            // AutoSize is turned off and the minimum height is raised along with Height so the
            // strip keeps the scaled height; the minimum width is left as it was.
            statusStrip.AutoSize = false;
            statusStrip.MinimumSize = new Size( statusStrip.MinimumSize.Width, targetSize.Height );
            statusStrip.Height = targetSize.Height;

            // Non-Ava strips take the form's font so their text matches the rescaled form.
            if ( statusStrip is AvaStatusStrip avaStatusStrip )
            {
                avaStatusStrip.ApplyDpiScaling();
            }
            else if ( statusStrip.FindForm() is Form form )
            {
                statusStrip.Font = form.Font;
            }

            foreach ( ToolStripProgressBar progressBar in statusStrip.Items.OfType<ToolStripProgressBar>() )
            {
                if ( !_toolStripProgressBarSizes.TryGetValue( progressBar, out DpiSizeEntry progressBarSize ) )
                {
                    progressBarSize = CaptureToolStripProgressBarSize( progressBar );
                    _toolStripProgressBarSizes[ progressBar ] = progressBarSize;
                }

                // Progress bars get both axes from their baseline, with AutoSize off so the size
                // holds.
                progressBar.AutoSize = false;
                progressBar.Size = progressBarSize.GetSize( ScaleFactor );
            }

            // Forces a layout so the new item sizes take effect immediately.
            statusStrip.PerformLayout();
        }

        /// <summary>
        /// Stored under reserved keys at EffectiveScale; a later capture overwrites the earlier
        /// one.
        /// </summary>
        public void CaptureMinimumSize( Size minimumSize )
        {
            _entries[ "__MinimumSize_Width" ] = new DpiEntry( minimumSize.Width, EffectiveScale );
            _entries[ "__MinimumSize_Height" ] = new DpiEntry( minimumSize.Height, EffectiveScale );
        }

        /// <summary>
        /// Each axis is 0 when CaptureMinimumSize has not been called.
        /// </summary>
        public Size GetScaledMinimumSize()
        {
            int w = LoadWidth( "__MinimumSize_Width" );
            int h = LoadHeight( "__MinimumSize_Height" );
            return new Size( w, h );
        }

        /// <summary>
        /// Capture mode records baselines; restore mode rewrites margins, padding, split containers
        /// and absolute table styles. A UserControl other than the root is recorded by size and
        /// location only and is never entered or changed by this walk.
        /// </summary>
        private void VisitControls( Control control, Control root, bool capture )
        {
            if ( control is UserControl && control != root )
            {
                if ( capture )
                {
                    _controlSizes[ control ] = new DpiSizeEntry( control.Size, EffectiveScale );
                    _controlLocations[ control ] = new DpiSizeEntry( new Size( control.Location ), EffectiveScale );
                }

                // A UserControl is an independent positioning/scaling root. Its own
                // ApplyDpiScaling implementation is responsible for entering it once.
                return;
            }

            if ( capture )
            {
                // The track height is the logical control height. Its width is configured in logical pixels and
                // scaled by the owning form, so track width must follow the horizontal ratio to retain that scale.
                SizeF scale = control is TrackBar ? new SizeF( EffectiveScale.Width, 1f ) : EffectiveScale;

                // Captured into the shared size map that RestoreControlBounds, the baseline
                // getters and the TrackBar step read.
                _controlSizes[ control ] = new DpiSizeEntry( control.Size, scale );
                _controlLocations[ control ] = new DpiSizeEntry( new Size( control.Location ), EffectiveScale );
                _controlMargins[ control ] = new DpiPaddingEntry( control.Margin, EffectiveScale );
                _controlPadding[ control ] = new DpiPaddingEntry( control.Padding, EffectiveScale );

                // Store a fixed layout baseline so a multiple DPI delta cannot rescale them repeatedly.
                if ( control is TabControl tabControlBaseline )
                    _tabItemSizes[ tabControlBaseline ] = new DpiSizeEntry( tabControlBaseline.ItemSize, new SizeF( 1f, 1f ) );

                if ( control is StatusStrip statusStripBaseline )
                {
                    _statusStripSizes[ statusStripBaseline ] = CaptureStatusStripSize( statusStripBaseline );

                    foreach ( ToolStripProgressBar progressBar in statusStripBaseline.Items.OfType<ToolStripProgressBar>() )
                        _toolStripProgressBarSizes[ progressBar ] = CaptureToolStripProgressBarSize( progressBar );
                }
            }
            else
            {
                // Restore mode sets only margins and padding; sizes and locations are applied
                // through RestoreControlBounds.
                if ( _controlMargins.TryGetValue( control, out DpiPaddingEntry margin ) )
                    control.Margin = margin.GetPadding( ScaleFactor );

                if ( _controlPadding.TryGetValue( control, out DpiPaddingEntry padding ) )
                    control.Padding = padding.GetPadding( ScaleFactor );
            }

            // Split containers keep and apply their own baseline, given the capture or current
            // scale.
            if ( control is AvaSplitContainer splitContainer )
            {
                if ( capture ) splitContainer.CaptureDpiLayoutBaseline( EffectiveScale );
                else splitContainer.ApplyDpiLayout( ScaleFactor );
            }

            // Panels without a Name are skipped, as their row and column keys are built from the
            // Name.
            if ( control is TableLayoutPanel tlp && !string.IsNullOrEmpty( tlp.Name ) )
            {
                if ( capture )
                {
                    foreach ( Control child in tlp.Controls )
                    {
                        TableLayoutPanelCellPosition position = PositionOf( tlp, child );
                        // Only cells with a real row and column are remembered.
                        if ( position.Row >= 0 && position.Column >= 0 )
                            _tableCells[ ( tlp, child ) ] = position;
                    }
                }

                for ( int i = 0; i < tlp.ColumnStyles.Count; i++ )
                {
                    ColumnStyle cs = tlp.ColumnStyles[ i ];
                    if ( cs.SizeType == SizeType.Absolute )
                    {
                        string key = GetTableLayoutColumnKey( tlp, i );
                        if ( capture )
                        {
                            // The style width is rounded to whole pixels and tagged with
                            // TableStyleScale, so on Mono it is treated as logical.
                            SaveWidth( key, (int)( cs.Width + 0.5f ), TableStyleScale );
                        }
                        else if ( cs.Width > 0f )
                        {
                            int captured = LoadWidth( key );
                            if ( captured > 0 )
                                cs.Width = captured;
                        }
                    }
                }

                for ( int i = 0; i < tlp.RowStyles.Count; i++ )
                {
                    RowStyle rs = tlp.RowStyles[ i ];
                    if ( rs.SizeType == SizeType.Absolute )
                    {
                        string key = GetTableLayoutRowKey( tlp, i );
                        if ( capture )
                        {
                            SaveHeight( key, (int)( rs.Height + 0.5f ), TableStyleScale );
                        }
                        else if ( rs.Height > 0f )
                        {
                            int captured = LoadHeight( key );
                            if ( captured > 0 )
                                rs.Height = captured;
                        }
                    }
                }
            }

            foreach ( Control child in control.Controls )
                VisitControls( child, root, capture );
        }

        /// <summary>
        /// Stores the bar's current width and the fixed logical height with scale 1 in both axes,
        /// so both are multiplied by the full target scale; e.g. at 1.5 the height becomes 27.
        /// </summary>
        private DpiSizeEntry CaptureToolStripProgressBarSize( ToolStripProgressBar progressBar )
        {
            return new DpiSizeEntry(
                new Size( progressBar.Width, StandardToolStripProgressBarHeight ),
                new SizeF( 1f, 1f ) );
        }

        /// <summary>
        /// A strip holding a progress bar gets the fixed logical height (vertical scale 1) and its
        /// measured width at EffectiveScale.Width; any other strip keeps its measured size at
        /// EffectiveScale.
        /// </summary>
        private DpiSizeEntry CaptureStatusStripSize( StatusStrip statusStrip )
        {
            if ( statusStrip.Items.OfType<ToolStripProgressBar>().Any() )
            {
                return new DpiSizeEntry(
                    new Size( statusStrip.Width, StandardStatusStripHeight ),
                    new SizeF( EffectiveScale.Width, 1f ) );
            }

            return new DpiSizeEntry( statusStrip.Size, EffectiveScale );
        }

        /// <summary>
        /// Keys depend only on Name and index, so panels sharing a Name share baselines.
        /// </summary>
        private static string GetTableLayoutColumnKey( TableLayoutPanel panel, int column )
        {
            return $"__tlp_{panel.Name}_c{column}";
        }

        private static string GetTableLayoutRowKey( TableLayoutPanel panel, int row )
        {
            return $"__tlp_{panel.Name}_r{row}";
        }

        /// <summary>
        /// Size baseline restored per axis with the same half-up formula as DpiEntry.
        /// </summary>
        private readonly struct DpiSizeEntry
        {
            private readonly Size _capturedSize;
            private readonly SizeF _capturedScale;

            public DpiSizeEntry( Size capturedSize, SizeF capturedScale )
            {
                _capturedSize = capturedSize;
                _capturedScale = capturedScale;
            }

            public Size GetSize( SizeF scale ) => new Size(
                (int)( _capturedSize.Width / _capturedScale.Width * scale.Width + 0.5f ),
                (int)( _capturedSize.Height / _capturedScale.Height * scale.Height + 0.5f ) );
        }

        private readonly partial struct DpiPaddingEntry
        {
            /// <summary>
            /// Padding baseline; left and right follow the horizontal ratio, top and bottom the
            /// vertical one.
            /// </summary>
            private readonly Padding _capturedPadding;
            private readonly SizeF _capturedScale;

            public DpiPaddingEntry( Padding capturedPadding, SizeF capturedScale )
            {
                _capturedPadding = capturedPadding;
                _capturedScale = capturedScale;
            }

            public Padding GetPadding( SizeF scale ) => new Padding(
                Scale( _capturedPadding.Left, _capturedScale.Width, scale.Width ),
                Scale( _capturedPadding.Top, _capturedScale.Height, scale.Height ),
                Scale( _capturedPadding.Right, _capturedScale.Width, scale.Width ),
                Scale( _capturedPadding.Bottom, _capturedScale.Height, scale.Height ) );

            /// <summary>
            /// E.g. 6 captured at 1.0 and read at 1.25 gives 7.5 + 0.5 = 8.
            /// </summary>
            private static int Scale( int value, float captured, float target ) =>
                (int)( value / captured * target + 0.5f );
        }

        /// <summary>
        /// Frees a button's bitmaps when the button itself is disposed.
        /// </summary>
        private void OnDpiAwareButtonDisposed( object sender, EventArgs e )
        {
            if ( sender is Button button )
                ReleaseDpiAwareButtonImage( button );
        }

        /// <summary>
        /// Unsubscribes, disposes the scaled, base and high-DPI bitmaps, then forgets the button;
        /// unknown buttons are ignored.
        /// </summary>
        private void ReleaseDpiAwareButtonImage( Button button )
        {
            if ( !_buttonImageEntries.TryGetValue( button, out DpiButtonImageEntry entry ) )
                return;

            button.Disposed -= OnDpiAwareButtonDisposed;
            entry.ScaledImage?.Dispose();
            entry.BaseImage?.Dispose();
            entry.HighDpiBaseImage?.Dispose();
            _buttonImageEntries.Remove( button );
        }

        /// <summary>
        /// Always uses the provider's scale rather than ScaleFactor. A non-positive width scale
        /// becomes 1 and a non-positive height scale copies the width scale; e.g. a 16×16 logical
        /// image at 1.5 becomes 24×24, and either side is at least 1.
        /// </summary>
        private void ApplyDpiAwareButtonImage( Button button, DpiButtonImageEntry entry )
        {
            if ( button.IsDisposed || entry.BaseImage == null )
                return;

            SizeF targetScale = _scaleProvider();
            float widthScale = targetScale.Width > 0f ? targetScale.Width : 1f;
            float heightScale = targetScale.Height > 0f ? targetScale.Height : widthScale;
            Size targetSize = entry.ImageSize.GetSize( new SizeF( widthScale, heightScale ) );
            targetSize.Width = Math.Max( 1, targetSize.Width );
            targetSize.Height = Math.Max( 1, targetSize.Height );

            // Skips rebuilding when the current bitmap already has the target size and is still on
            // the button.
            if ( entry.ScaledImage?.Size == targetSize && button.Image == entry.ScaledImage )
                return;

            // The high-DPI source is used only when scaling up horizontally and one was
            // registered.
            Image source = widthScale > 1f && entry.HighDpiBaseImage != null ? entry.HighDpiBaseImage : entry.BaseImage;
            Bitmap scaledImage = new Bitmap( source, targetSize.Width, targetSize.Height );
            Image previous = entry.ScaledImage;
            entry.ScaledImage = scaledImage;
            button.Image = scaledImage;
            // The old bitmap is disposed only after the button has switched to the new one.
            previous?.Dispose();
        }

        /// <summary>
        /// Holds the owned base copies, their logical size baseline and the bitmap currently shown.
        /// </summary>
        private sealed class DpiButtonImageEntry
        {
            public DpiButtonImageEntry( Image baseImage, Image highDpiBaseImage, DpiSizeEntry imageSize )
            {
                BaseImage = baseImage;
                HighDpiBaseImage = highDpiBaseImage;
                ImageSize = imageSize;
            }

            public Image BaseImage { get; }
            public Image HighDpiBaseImage { get; }
            public DpiSizeEntry ImageSize { get; }
            /// <summary>
            /// Replaced by ApplyDpiAwareButtonImage each time a new size is built.
            /// </summary>
            public Image ScaledImage { get; set; }
        }
    }
}
