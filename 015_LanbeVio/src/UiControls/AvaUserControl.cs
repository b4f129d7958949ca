/*
 * Base user control for DPI-aware layouts built on a DpiScaleLayoutHandler. When the control sits
 * inside an AvaForm, that form owns DPI scaling: this control and any nested AvaUserControls
 * switch to AutoScaleMode.None, ignore their own DPI notifications, read the scale factor from the
 * form and are rescaled when the form calls InvokeApplyDpiScaling. Without an AvaForm, the handler
 * gets an unscaled factor of 1. Derived classes hook in through ApplyCustomDpiLayout and
 * RefreshDynamicLayout, and FullyLoaded fires once, on the first paint.
 */
using System.Drawing;
using System.Windows.Forms.Layout;
using LanbeVio.Config.Datatypes;
using LanbeVio.UiControls.FontDialog;

namespace LanbeVio.UiControls;

public class AvaUserControl: UserControl
{
    /// <summary>
    /// Set after FullyLoaded is raised, so the event fires only on the first paint.
    /// </summary>
    private bool _fullyLoadedTriggered;
    public event EventHandler? FullyLoaded;
    protected AvaFontDialog? FontDialog;
    private readonly DpiScaleLayoutHandler _dsl;
    protected DpiScaleLayoutHandler DpiLayout => _dsl;
    /// <summary>
    /// Becomes true once OnLoad has applied the first layout. Before that, InvokeApplyDpiScaling
    /// answers PendingInitialLoad and tab refreshes are ignored.
    /// </summary>
    private bool _initialLoadCompleted;
    private bool _dpiScalingInProgress;
    private bool _avaFormOwnsDpiScaling;
    
    public AvaUserControl()
    {
        AutoScaleMode = AutoScaleMode.Font;
        // The handler reads the scale factor through a callback, so it gets the hosting form's
        // current factor on every use rather than a value fixed here.
        _dsl = new DpiScaleLayoutHandler(GetAuthoritativeScaleFactor);
    }

    protected override void OnLoad(EventArgs e)
    {
        if (DesignMode)
        {
            base.OnLoad(e);
            return;
        }

        // The order matters. Fonts and the baseline are captured at designer size, and form
        // ownership is set before scaling starts. base.OnLoad then raises Load so subscribers can
        // build their content before CompleteInitialDpiLayout scales everything, including
        // ApplyCustomDpiLayout.
        AvaLayout.ApplyStandardTextFonts(this);
        CaptureLayoutBaseline();
        UseFormDpiOwnership();
        _dsl.ActivateTargetScale();
        _dsl.RegisterUntrackedButtonImages(this);
        base.OnLoad(e);
        CompleteInitialDpiLayout();
    }

    protected override void OnParentChanged(EventArgs e)
    {
        if (!DesignMode)
        {
            AvaLayout.ApplyStandardTextFonts(this);
            CaptureLayoutBaseline();
        }

        // Child controls receive their Parent before user controls receive
        // theirs. Update recursively so already-created descendants lose
        // any OnLoad registration before the user-control subdialogs run.
        this.UseFormDpiOwnership();
        base.OnParentChanged(e);
    }

    protected override void ScaleControl(
        SizeF factor,
        BoundsSpecified specified)
    {
        // Records each factor WinForms applies, so the handler knows how much scaling the layout
        // already carries.
        _dsl.TrackAppliedLayoutScale(factor);
        base.ScaleControl(factor, specified);
    }

    private void CaptureLayoutBaseline()
    {
        _dsl.CaptureLayoutBaseline(() => _dsl.CapturePixelBaselines(this));
    }

    protected void CaptureDesignerLayoutBaseline()
    {
        CaptureLayoutBaseline();
    }

    protected override void OnDpiChangedBeforeParent(EventArgs e)
    {
        // Owned child controls are scaled recursively by AvaForm.
        // Scaling them again from their own DPI notification applies the
        // factor twice. Standalone controls remain self-contained.
        if (_avaFormOwnsDpiScaling) return;
        base.OnDpiChangedBeforeParent(e);
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        if (_avaFormOwnsDpiScaling) return;
        base.OnDpiChangedAfterParent(e);
    }

    protected virtual void ApplyCustomDpiLayout()
    {
    }

    protected void RefreshDynamicLayout(
        Control? root,
        Action? restoreDynamicState = null)
        => ApplyDynamicLayout(root, restoreDynamicState, applyCustomLayout: false);

    private void ApplyDynamicLayout(
        Control? root,
        Action? restoreDynamicState,
        bool applyCustomLayout)
    {
        // Does nothing for a null or disposed root, or while a pass is already running, so a
        // layout step that triggers another refresh cannot recurse into itself.
        if (root is null || root.IsDisposed || _dpiScalingInProgress) return;

        try
        {
            _dpiScalingInProgress = true;

            AvaLayout.ApplyStandardTextFonts(root);
            _dsl.RegisterUntrackedButtonImages(root);
            _dsl.ApplyCapturedDpiLayout(root, restoreDynamicState);
            _dsl.ApplyDpiAwareButtonImages();
            if (applyCustomLayout)
            {
                ApplyCustomDpiLayout();
            }
        }
        finally
        {
            _dpiScalingInProgress = false;
        }
    }

    protected void ApplySelectedTabDpiLayout(TabControl? tabControl)
    {
        // Only the visible page is measured by WinForms. Deferred pages use
        // their designer-authored geometry until ParentChanged or TabChanged
        // makes them current, then proportion scaling completes the layout.
        if (tabControl?.SelectedTab is not null)
            RefreshDynamicLayout(tabControl.SelectedTab);
    }

    internal void RefreshDeferredTabDpiLayout(TabControl tabControl)
    {
        // Before the initial load completes, tab switches are ignored, because the first full pass
        // comes from CompleteInitialDpiLayout.
        if (_initialLoadCompleted)
            ApplyDynamicLayout(
                tabControl.SelectedTab,
                restoreDynamicState: null,
                applyCustomLayout: true);
    }

    /// <summary>
    /// Tells the calling form whether scaling happened: PendingInitialLoad before OnLoad has
    /// finished, NotAttached when no AvaForm hosts the control, and otherwise Applied after a full
    /// pass.
    /// </summary>
    internal DpiScalingClaim InvokeApplyDpiScaling()
    {
        if (!_initialLoadCompleted)
            return DpiScalingClaim.PendingInitialLoad;

        if (FindForm() is not AvaForm)
            return DpiScalingClaim.NotAttached;

        ApplyDpiScalingCore();
        return DpiScalingClaim.Applied;
    }

    internal void InvokeApplyDpiScalingForTesting()
    {
        // These testing entry points activate the target scale first, as OnLoad does, because they
        // bypass OnLoad.
        _dsl.ActivateTargetScale();
        ApplyDpiScalingCore();
    }

    internal void CompleteInitialDpiLayoutForTesting()
    {
        _dsl.ActivateTargetScale();
        CompleteInitialDpiLayout();
    }

    private SizeF GetAuthoritativeScaleFactor()
    {
        // A hosting AvaForm is the DPI authority and provides its current
        // scale factor. Controls without such a form use an unscaled factor.
        return FindForm() is AvaForm avaForm
            ? avaForm.CurrentScaleFactor
            : new SizeF(1f, 1f);
    }

    internal void UseFormDpiOwnership()
    {
        // Also update controls that are already present. This covers controls
        // created before reparenting into an AvaForm and AvaUserControl
        // derivatives that replace the empty designer body in OnLoad.
        if (!DesignMode && FindForm() is AvaForm)
        {
            UseFormDpiOwnership(this);
        }
    }

    /// <summary>
    /// Recurses through every descendant, including those inside non-Ava containers, and switches
    /// each AvaUserControl it finds to form ownership. Nothing here ever switches a control back.
    /// </summary>
    private static void UseFormDpiOwnership(Control parent)
    {
        if (parent is AvaUserControl ava)
        {
            ava.AutoScaleMode = AutoScaleMode.None;
            ava._avaFormOwnsDpiScaling = true;
        }

        foreach (Control child in parent.Controls)
        {
            UseFormDpiOwnership(child);
        }
    }

    private void CompleteInitialDpiLayout()
    {
        _initialLoadCompleted = true;
        ApplyDpiScalingCore();
    }

    private void ApplyDpiScalingCore()
    {
        ApplyDynamicLayout(
            this,
            restoreDynamicState: null,
            applyCustomLayout: true);
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED  
            return cp;
        }
    }

    protected static void SetControls(List<Control> controls,
        Control.ControlCollection place, bool set)
    {
        if (set)
        {
            // add to ui
            foreach (var c in controls)
            {
                place.Add(c);
            }
        }
        else
        {
            // remove from ui
            foreach (var c in controls)
            {
                place.Remove(c);
            }
        }
    }

    /// <summary>
    /// Without a dialog, a fresh default PrintFormatObject is returned instead of fpo. A null
    /// result from the dialog leaves fpo unchanged.
    /// </summary>
    protected PrintFormatObject HandleFontSelection(PrintFormatObject fpo,PrintFormatObject.FontType ft) =>
        FontDialog is null 
            ? new PrintFormatObject() 
            : PrintFormatObject.HandleFontSelection(FontDialog, fpo, ft) ?? fpo;

    protected override void OnPaint(PaintEventArgs e)
    {
        if (!_fullyLoadedTriggered)
        {
            this.FullyLoaded?.Invoke(this, EventArgs.Empty);
            _fullyLoadedTriggered = true;
        }
        base.OnPaint(e);
    }
}
