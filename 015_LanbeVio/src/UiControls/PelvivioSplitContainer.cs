/*
 * Keeps splitter geometry in logical, scale-independent units and converts it back to pixels when
 * a scale is applied. CaptureDpiLayoutBaseline divides the current sizes by the axis scale once.
 * ApplyDpiLayout multiplies them back, rescales descendants by the change since the last apply,
 * and picks the splitter distance according to FixedPanel. Inside an AvaForm with a baseline, the
 * framework's own ScaleControl and ScaleChildren scaling is suppressed, so only ApplyDpiLayout
 * scales. A user drag, SplitterMoving then SplitterMoved, re-records the panel sizes so later
 * rescaling keeps the user's split.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// SplitContainer with DPI-aware scaling support.
/// Scales SplitterWidth, Panel1MinSize, Panel2MinSize, 
/// and SplitterDistance when a DPI layout is applied.
/// 
/// Sets IsUserInitiatedMove to true after user drags the splitter,
/// allowing other controls to update their baselines.
/// </summary>
public class PelvivioSplitContainer : SplitContainer
{
    private float _logicalPanel1Size;
    private float _logicalPanel2Size;
    /// <summary>
    /// Share of available space held by Panel1, used when neither panel is fixed.
    /// </summary>
    private float _panel1Ratio;
    private float _logicalSplitterWidth;
    /// <summary>
    /// Min sizes are stored as they stand, not divided by the axis scale, so their values at
    /// capture count as the scale-1 sizes.
    /// </summary>
    private float _logicalPanel1MinSize;
    private float _logicalPanel2MinSize;
    private bool _baselineCaptured;
    private bool _userMoveInProgress;
    private bool _applyingAuthoritativeScale;
    /// <summary>
    /// Scale already applied to descendants; a new scale is applied relative to it.
    /// </summary>
    private SizeF _appliedDescendantScale = new(1f, 1f);

    /// <summary>True while an authoritative form DPI arrangement is being applied.</summary>
    public bool IsApplyingDpiLayout { get; private set; }

    /// <summary>
    /// Indicates if the most recent SplitterDistance change was initiated by the user
    /// (dragging the splitter) rather than by ScaleControl or programmatic changes.
    /// </summary>
    public bool IsUserInitiatedMove { get; private set; }

    public PelvivioSplitContainer()
    {
        SplitterMoving += OnInternalSplitterMoving;
        SplitterMoved += OnInternalSplitterMoved;
    }

    internal void CaptureDpiLayoutBaseline(SizeF scale)
    {
        // Only the first capture counts; AcceptCurrentPanelHorizonAsBaseline refreshes the panel
        // sizes later.
        if (_baselineCaptured) return;

        float axis = GetAxisScale(scale);
        int available = GetAvailablePanelSpace();
        // Example: vertical, width 600, splitter 4, distance 300 at scale 1.5 gives available 596,
        // logical Panel1 200, Panel2 about 197.3, ratio about 0.503.
        _logicalPanel1Size = SplitterDistance / axis;
        _logicalPanel2Size = Math.Max(0, available - SplitterDistance) / axis;
        _panel1Ratio = available > 0 ? SplitterDistance / (float)available : 0.5f;
        _logicalSplitterWidth = SplitterWidth / axis;
        _logicalPanel1MinSize = Panel1MinSize;
        _logicalPanel2MinSize = Panel2MinSize;
        _appliedDescendantScale = NormalizeScale(scale);
        _baselineCaptured = true;
    }

    internal void ApplyDpiLayout(SizeF scale)
    {
        // Guards against nested calls triggered while the splitter values are being set.
        if (!_baselineCaptured || IsApplyingDpiLayout)
            return;

        IsApplyingDpiLayout = true;
        try
        {
            ApplyAuthoritativeDescendantScale(scale);
            float axis = GetAxisScale(scale);

            SplitterWidth = ScalePixels(_logicalSplitterWidth, axis);
            Panel1MinSize = ScalePixels(_logicalPanel1MinSize, axis);
            Panel2MinSize = ScalePixels(_logicalPanel2MinSize, axis);

            int available = GetAvailablePanelSpace();
            // With no room, the min sizes are still updated but the distance is left alone.
            if (available <= 0)
                return;

            // Example at axis 2: a fixed Panel1 of logical 200 becomes 400; with no fixed panel,
            // ratio 0.5 over 800 gives 400.
            int target = FixedPanel switch
            {
                FixedPanel.Panel1 => ScalePixels(_logicalPanel1Size, axis),
                FixedPanel.Panel2 => available - ScalePixels(_logicalPanel2Size, axis),
                _ => (int)(available * _panel1Ratio + 0.5f)
            };
            target = ClampSplitterDistance(target, available);

            if (SplitterDistance != target)
                SplitterDistance = target;
        }
        finally
        {
            IsApplyingDpiLayout = false;
        }
    }

    /// <summary>
    /// Once a baseline exists inside an AvaForm, the form's scaling is the only one applied.
    /// The framework's own child scaling is suppressed so children are not scaled twice.
    /// </summary>
    protected override bool ScaleChildren
    {
        get
        {
            // Scale called from ApplyAuthoritativeDescendantScale must reach the children, so it
            // is allowed through.
            if (_applyingAuthoritativeScale) return true;
            if (_baselineCaptured && FormOwnsDpiScaling) return false;
            return base.ScaleChildren;
        }
    }

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        // The framework's own scaling is skipped so the form's DPI arrangement is not applied
        // twice.
        if (_baselineCaptured && !IsApplyingDpiLayout && FormOwnsDpiScaling)
            return;
        base.ScaleControl(factor, specified);
    }

    private bool FormOwnsDpiScaling => FindForm() is AvaForm;

    private void ApplyAuthoritativeDescendantScale(SizeF scale)
    {
        var normalized = NormalizeScale(scale);
        // Example: applied 1.5 and new 2.0 give a factor of about 1.333 to bring descendants to
        // the new scale.
        float widthFactor = normalized.Width / _appliedDescendantScale.Width;
        float heightFactor = normalized.Height / _appliedDescendantScale.Height;
        if (Math.Abs(widthFactor - 1f) < 0.0005f && Math.Abs(heightFactor - 1f) < 0.0005f)
            return;

        _applyingAuthoritativeScale = true;
        try
        {
            Scale(new SizeF(widthFactor, heightFactor));
        }
        finally
        {
            _applyingAuthoritativeScale = false;
        }
        _appliedDescendantScale = normalized;
    }
    
    private static SizeF NormalizeScale(SizeF scale) =>
        new(scale.Width > 0f ? scale.Width : 1f,
            scale.Height > 0f ? scale.Height : 1f);

    private void OnInternalSplitterMoved(object? sender, SplitterEventArgs e)
    {
        // Only a move that started with SplitterMoving outside a DPI apply counts as the user's.
        IsUserInitiatedMove = _userMoveInProgress && !IsApplyingDpiLayout;
        if (_baselineCaptured && IsUserInitiatedMove)
            CaptureCurrentPanelHorizon(GetAuthoritativeScale());
        _userMoveInProgress = false;
    }

    private void OnInternalSplitterMoving(object? sender, SplitterCancelEventArgs e)
    {
        if (!IsApplyingDpiLayout)
            _userMoveInProgress = true;
    }

    /// <summary>
    /// Once a baseline exists, only the panel sizes are re-recorded; the splitter width and min
    /// sizes keep their baseline values.
    /// </summary>
    internal void AcceptCurrentPanelHorizonAsBaseline(SizeF scale)
    {
        if (!_baselineCaptured)
        {
            CaptureDpiLayoutBaseline(scale);
            return;
        }

        CaptureCurrentPanelHorizon(scale);
    }

    private void CaptureCurrentPanelHorizon(SizeF scale)
    {
        float axis = GetAxisScale(scale);
        int available = GetAvailablePanelSpace();
        // Skipped when there is no room, which also keeps the ratio division from dividing by
        // zero.
        if (available <= 0)
            return;
        _logicalPanel1Size = SplitterDistance / axis;
        _logicalPanel2Size = Math.Max(0, available - SplitterDistance) / axis;
        _panel1Ratio = SplitterDistance / (float)available;
    }

    private SizeF GetAuthoritativeScale()
    {
        if (FindForm() is AvaForm avaForm)
            return avaForm.CurrentScaleFactor;
        // Without an AvaForm, the scale comes from the device DPI: 144 DPI gives 1.5.
        float dpi = this.GetDeviceDpi() / 96f;
        return new SizeF(dpi, dpi);
    }

    private float GetAxisScale(SizeF scale)
    {
        // A vertical splitter divides the width, so the width scale applies; a non-positive scale
        // counts as 1.
        float axis = Orientation == Orientation.Vertical ? scale.Width : scale.Height;
        return axis > 0f ? axis : 1f;
    }

    private int GetAvailablePanelSpace() =>
        (Orientation == Orientation.Vertical ? ClientSize.Width : ClientSize.Height)
        - SplitterWidth;

    /// <summary>
    /// Example: Panel1MinSize 50, Panel2MinSize 100 and available 596 clamp to 50..496; if the
    /// minimums cannot both fit, Panel1MinSize wins.
    /// </summary>
    private int ClampSplitterDistance(int value, int available)
    {
        int maximum = available - Panel2MinSize;
        return maximum >= Panel1MinSize
            ? Math.Clamp(value, Panel1MinSize, maximum)
            : Panel1MinSize;
    }

    /// <summary>
    /// Rounds half up and floors at zero: 2.5 at scale 1.25 gives 3.
    /// </summary>
    private static int ScalePixels(float logicalValue, float scale) =>
        Math.Max(0, (int)(logicalValue * scale + 0.5f));
}
