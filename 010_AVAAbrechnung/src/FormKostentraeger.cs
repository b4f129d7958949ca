using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung;

/// <summary>
/// List of the cost bearers of a billing (short name and name), edited in the program's list
/// manager. On OK the billing's list takes the edited entries over.
/// </summary>
public class FormKostentraeger : FormAvaItemListManager<Kostentraeger>
{
    private readonly AbreProjectData _abreData;
    private readonly FormGenericListManagerData<Kostentraeger> _data;

    public FormKostentraeger(DataControl dc, AbreProjectData abreData) : base(dc, "")
    {
        _abreData = abreData;
        _data = new FormGenericListManagerData<Kostentraeger>(abreData.KostentraegerCol, "Kostenträger", "Kürzel", "Bezeichnung")
        {
            WindowSize = dc.ConfigMch.WsFormKostentraeger,
            IdColInputLength = 20
        };
        InitData(_data);
    }

    protected override void CommitData()
    {
        base.CommitData();
        _abreData.KostentraegerCol.Update(_data.OriginalItems);
    }

    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        Dc.ConfigMch.WsFormKostentraeger = windowSize;
    }
}
