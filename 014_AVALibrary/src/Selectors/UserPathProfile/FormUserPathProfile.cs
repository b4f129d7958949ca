/*
 * Profile manager dialog for user path profiles, built on the generic list manager and working on
 * SystemConfig.UppCollection. The entry under the empty key stands for the default profile. New
 * profiles are seeded from it, and it cannot be removed. Copies go through the copy constructor.
 * CommitData writes the edited list back to the configuration and records the current item's name
 * as the selected profile. A name is rejected when it equals the default profile's display name,
 * ignoring case.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes.UserPathProfile;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using System.ComponentModel;

namespace AVALibrary.Selectors.UserPathProfile;

using UserPathProfile = LanbeVio.Config.Datatypes.UserPathProfile.UserPathProfile;

[DesignerCategory("")]
public class FormUserPathProfile : FormAvaItemListManager<UserPathProfile>
{
    private readonly SystemConfig _sysConfig;

    public FormUserPathProfile(DataControl dc, SystemConfig sysConfig, string selectedUpp) : base(dc, "1")
    {
        _sysConfig = sysConfig;
        var param = new FormGenericListManagerData<UserPathProfile>(sysConfig.UppCollection, "Pfad-Profile", "Profil", "");
        param.SelectMode = true;
        param.EnableCopy = true;
        param.InitialSelectedItem = selectedUpp;
        param.IdColInputLength = 80;
        param.EmptyKeyName = Properties.Resources.DefaultUserPathProfileName;
        param.IdColOnlyMode = true;
        param.IdColForceUpperCase = false;
        param.ValidateIdCol += Validate;

        InitData(param);
    }

    protected override UserPathProfile CopyItem(UserPathProfile item)
    {
        return new UserPathProfile(item);
    }

    protected override UserPathProfile CreateItem()
    {
        var item = new UserPathProfile();
        // A new profile starts from the settings of the entry stored under the empty key.
        item.SetFromDefault(CurrentItems[""]);
        return item;
    }

    private ValidationError Validate(string user, string prefix)
    {
        var val = new ValidationError();
        // Both sides go through ToUpper, so a name that differs from the default name only in
        // letter case also fails. Any other name returns the empty ValidationError created above.
        if (user.ToUpper() == Properties.Resources.DefaultUserPathProfileName.ToUpper())
        {
            val = new ValidationError("Pfad-Profilname ist bereits vorhanden!", "", ErrorType.Error);
        }
        return val;
    }

    protected override void CommitData()
    {
        // The collection is replaced first, then the selected name is taken from CurrentItem.
        _sysConfig.UppCollection = new UserPathProfileCollection(CurrentItems);
        _sysConfig.SelectedUserPathProfile = CurrentItem.Name;
    }

    protected override bool ValidateRemoveItem()
    {
        // The empty key marks the default profile, which stays in the list whatever the user
        // picks.
        if (CurrentItem.ManagerUiKeyCol == "")
        {
            Ae.OnError("Profil löschen", ErrorType.Information, "Standard-Profil kann nicht gelöscht werden");
            return false;
        }
        return true;
    }
}
