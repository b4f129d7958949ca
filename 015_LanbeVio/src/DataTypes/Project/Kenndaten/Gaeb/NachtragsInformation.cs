/*
 * Index turns Nummer into its key text, e.g. 3 becomes "3"; the copy constructor copies Nummer and
 * Nop but not the two UI column properties.
 */
using System;

namespace LanbeVio.DataTypes.Project.Kenndaten.Gaeb;

[Serializable]
public class NachtragsInformation : IManageableAvaCollectionItem
{
    public int Nummer;
    public string Nop;
    public NachtragsInformation() { }
    public NachtragsInformation(NachtragsInformation ni)
    {
        Nummer = ni.Nummer;
        Nop = ni.Nop;
    }

    public string Index => Nummer.ToString();

    /// <summary>
    /// Only Nop is compared; Nummer and the UI columns are ignored, and any item that is not a
    /// NachtragsInformation, null included, gives false.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        return item is NachtragsInformation ni
            && Nop == ni.Nop;
    }
    public string ManagerUiKeyCol { get; set; }
    public string ManagerUiDataCol { get; set; }
}
