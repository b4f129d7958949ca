/*
 * Base class for the export forms that AvaExportDataRecording hosts. Subclasses override SetForm,
 * SaveForm, HasError and OnPreisSourceChanged, whose defaults do nothing or report an error.
 * GetHeightPixel captures the layout and returns its baseline height.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio;
using LanbeVio.UiControls;
using System;
using System.Windows.Forms;

namespace AVALibrary.ExchangeUi.DataRecording;

public class AvaExportDataRecordingControl : AvaUserControl
{
    public EventHandler<EventArgsTyped<LvKenndaten>> CallGaebProjektdaten;

    public int GetHeightPixel()
    {
        CaptureDesignerLayoutBaseline();

        return DpiLayout.GetControlBaselineHeight(this);
    }

    public virtual void SetForm(ExportSpecificUi eid)
    {
    }

    public virtual void SaveForm()
    {
    }

    public virtual bool HasError()
    {
        return true;
    }

    public virtual void OnPreisSourceChanged(object sender, EventArgsTyped<Selectors.PreisSelectorUi> e)
    {
    }
}
