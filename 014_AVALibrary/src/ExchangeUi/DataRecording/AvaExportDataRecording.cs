/*
 * Hosts one export form inside this panel and picks it from the export parameters. SetForm reads
 * the list type (LvType) and the file format from ExportSpecificUi.ParamsLv, creates the matching
 * AvaExportDataRecordingControl subclass and, for most combinations, sets ParamsLv.ValType. It
 * then adds, fills and measures that form. Saving, error checks, price source changes and height
 * refresh are passed to whichever form is current, so before the first SetForm they do nothing or
 * return defaults. The hosted form is disposed together with this control.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio;
using LanbeVio.UiControls;
using AVALibrary.ExchangeUi.DataRecording.A2063;
using AVALibrary.ExchangeUi.DataRecording.Gaeb;
using System;

namespace AVALibrary.ExchangeUi.DataRecording;

public partial class AvaExportDataRecording : AvaUserControl
{
    /// <summary>
    /// The single form hosted at a time; null before the first SetForm and after a call where no
    /// type and format combination matched.
    /// </summary>
    private AvaExportDataRecordingControl _avaExportInfoContent;
    /// <summary>
    /// Set on every SetForm call; the format checks read this field while the type checks read the
    /// parameter, and both are the same object.
    /// </summary>
    private ExportSpecificUi _eid;

    /// <summary>
    /// The layout baseline is captured after InitializeComponent, once the designer font and size
    /// are applied.
    /// </summary>
    public AvaExportDataRecording()
    {
        InitializeComponent();
        CaptureDesignerLayoutBaseline();
    }

    /// <summary>
    /// Height of the hosted form, measured by SetForm or RefreshHeightPixel; stays 0 until a form
    /// is shown, and SetForm leaves it unchanged when nothing matched.
    /// </summary>
    public int HeightPixel { get; private set; }

    /// <summary>
    /// Passes a price source change to the current form; the base form ignores it, and nothing
    /// happens when no form is hosted.
    /// </summary>
    public void OnPreisSourceChanged(object sender, EventArgsTyped<Selectors.PreisSelectorUi> e)
    {
        _avaExportInfoContent?.OnPreisSourceChanged(sender, e);
    }

    /// <summary>
    /// Only subscribers present when SetForm runs reach a GAEB XML form, because the current
    /// delegate is added at creation time; later subscriptions do not reach a form already shown.
    /// </summary>
    public event EventHandler<EventArgsTyped<LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten>> CallGaebProjektData;

    /// <summary>
    /// Example: LvType Angebot with format B2063 sets ValType to B2063Lv, copies the current bidder
    /// into the B2063 key data if it is a BieterSpiegel, and shows an LvB2063 form in Angebot mode.
    /// </summary>
    public void SetForm(ExportSpecificUi eid)
    {
        _eid = eid;
        var previousContent = _avaExportInfoContent;

        // The previous form is removed before a new one is chosen, so only one form is ever
        // hosted; it is disposed below only when no new form replaces it.
        if (Controls.Contains(_avaExportInfoContent))
        {
            Controls.Remove(_avaExportInfoContent);
        }

        // LvDaten with GAEB XML picks X80GaebXml32 and leaves ValType as it was; this check stands
        // apart from the chain below, which tests the other list types.
        if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.LvDaten)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml)
            {
                _avaExportInfoContent = new X80GaebXml32();
                if (CallGaebProjektData != null)
                {
                    _avaExportInfoContent.CallGaebProjektdaten += CallGaebProjektData;
                }
            }
        }

        if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Ausschreibung)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                // ValType is written into the shared ParamsLv, so the chosen validator stays with
                // the export parameters the caller holds.
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.Ava;
                _avaExportInfoContent = new LvA2063Ausschreibung();
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.B2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.B2063Lv;
                // The B2063 form gets its LvType right after creation, so the type is set before
                // SetForm fills the form at the end of this method.
                _avaExportInfoContent = new LvB2063();
                ((LvB2063)_avaExportInfoContent).LvType = LanbeVio.FileOperations.Dtr.B2062.Def.LvType.Ausschreibung;
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.Excel)
            {
                _avaExportInfoContent = new LvExcel();
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                     || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                     || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.XmlGaeb;
                _avaExportInfoContent = new X83GaebXml32();
                if (CallGaebProjektData != null)
                {
                    _avaExportInfoContent.CallGaebProjektdaten += CallGaebProjektData;
                }
            }
        }
        else if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Angebot)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.Ava;
                _avaExportInfoContent = new LvA2063Angebot();
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.B2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.B2063Lv;
                // The bidder's data goes into Kenndaten before the form is filled; when
                // CurrentBieter is not a BieterSpiegel, the key data are left as they are.
                if (eid.ParamsLv.CurrentBieter is BieterSpiegel bieterSpiegel)
                {
                    eid.ParamsLv.Kenndaten.B2063Data.FromBieter(bieterSpiegel);
                }

                _avaExportInfoContent = new LvB2063();
                ((LvB2063)_avaExportInfoContent).LvType = LanbeVio.FileOperations.Dtr.B2062.Def.LvType.Angebot;
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.Excel)
            {
                _avaExportInfoContent = new LvExcel();
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                     || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                     || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.XmlGaeb;
                _avaExportInfoContent = new X84GaebXml32();
                if (CallGaebProjektData != null)
                {
                    _avaExportInfoContent.CallGaebProjektdaten += CallGaebProjektData;
                }
            }
        }
        else if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Vertrag)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.Ava;
                _avaExportInfoContent = new LvA2063Vertrag();
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.B2063)
            {
                eid.ParamsLv.ValType =  LanbeVio.Logics.Validator.ValidatorType.B2063Lv;
                _avaExportInfoContent = new LvB2063();
                // Here the bidder copy runs after the form is created, but the form receives eid
                // only through SetForm at the end of this method.
                if (eid.ParamsLv.CurrentBieter is BieterSpiegel bieterSpiegel)
                {
                    eid.ParamsLv.Kenndaten.B2063Data.FromBieter(bieterSpiegel);
                }

	            ((LvB2063)_avaExportInfoContent).LvType = LanbeVio.FileOperations.Dtr.B2062.Def.LvType.Vertrag;
            }
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml)
            {
                eid.ParamsLv.ValType =  LanbeVio.Logics.Validator.ValidatorType.XmlGaeb;
                _avaExportInfoContent = new X86GaebXml32();
                if (CallGaebProjektData != null)
                {
                    _avaExportInfoContent.CallGaebProjektdaten += CallGaebProjektData;
                }
            }
        }
        else if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Vertragsanpassung)
        {
            // Vertragsanpassung, Abrechnung and Zusatzangebot offer only A2063; any other format
            // leaves the form field unchanged and ends in the no-match case below.
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.Ava;
                _avaExportInfoContent = new LvA2063Vertragsanpassung();
            }
        }
        else if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Abrechnung)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                // No ValType is set for Abrechnung, so ParamsLv keeps whatever validator type it
                // already had.
                _avaExportInfoContent = new LvA2063Abrechnung();
            }
        }

        else if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Entwurf)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.Ava;
                _avaExportInfoContent = new LvA2063Entwurf();
            }
            else if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.XmlGaeb;
                _avaExportInfoContent = new X81GaebXml32();
                if (CallGaebProjektData != null)
                {
                    _avaExportInfoContent.CallGaebProjektdaten += CallGaebProjektData;
                }
            }
        }
        else if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Kostenschaetzung)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.Ava;
                _avaExportInfoContent = new LvA2063Kostenschaetzung();
            }

            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml
                || _eid.ParamsLv.FileFormat == DataExchangeFileFormat.GaebXml)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.XmlGaeb;
                _avaExportInfoContent = new X82GaebXml32();
                if (CallGaebProjektData != null)
                {
                    _avaExportInfoContent.CallGaebProjektdaten += CallGaebProjektData;
                }
            }
        }
        else if (eid.ParamsLv.LvType == LanbeVio.DataTypes.Project.Enums.LvType.Zusatzangebot)
        {
            if (_eid.ParamsLv.FileFormat == DataExchangeFileFormat.A2063)
            {
                eid.ParamsLv.ValType = LanbeVio.Logics.Validator.ValidatorType.Ava;
                _avaExportInfoContent = new LvA2063Zusatzangebot();
            }
        }

        // If no combination matched, the form from an earlier call is released and cleared; the
        // panel then stays empty and HeightPixel keeps its old value.
        if (_avaExportInfoContent == previousContent)
        {
            // Reaching here means no branch ran: every matched branch creates a new instance and
            // the comparison is by reference. This also holds when there was no previous form and
            // both sides are null.
            _avaExportInfoContent = null;
            previousContent?.Dispose();
            return;
        }

        // zuerst hinzufügen, damit wir die Textbox etc. mit der DPI erweitern können
        Controls.Add(_avaExportInfoContent);
        _avaExportInfoContent.SetForm(eid);
        // The height is read before docking, while the form still has its own size rather than
        // this panel's.
        HeightPixel = _avaExportInfoContent.GetHeightPixel();
        _avaExportInfoContent.Dock = System.Windows.Forms.DockStyle.Fill;
    }

    /// <summary>
    /// Unlike SetForm with no match, this sets 0 when no form is hosted.
    /// </summary>
    public void RefreshHeightPixel()
    {
        HeightPixel = _avaExportInfoContent?.GetHeightPixel() ?? 0;
    }

    /// <summary>
    /// Passes saving to the current form; nothing happens when no form is hosted or when the form
    /// keeps the base no-op.
    /// </summary>
    public void SaveForm()
    {
        _avaExportInfoContent?.SaveForm();
    }

    /// <summary>
    /// No form means no error (false), while a form that does not override HasError reports true
    /// through the base class.
    /// </summary>
    public bool HasError()
    {
        return _avaExportInfoContent?.HasError() ?? false;
    }
}
