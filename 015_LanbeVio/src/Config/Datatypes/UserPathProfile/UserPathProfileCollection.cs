/*
 * Collection of UserPathProfile items keyed by profile name, where DefaultKey "" is the default
 * profile. Copy builds a new profile through the copy constructor, so the path fields are
 * duplicated while the recent-projects list is still shared.
 */
using LanbeVio.DataTypes;
using LanbeVio.Properties;

namespace LanbeVio.Config.Datatypes.UserPathProfile;

[Serializable()]
public class UserPathProfileCollection : AvaCollection<UserPathProfile>
{
    public const string DefaultKey = "";
    public UserPathProfileCollection()
        : base (true)
    {
    }
    public UserPathProfileCollection(AvaCollection<UserPathProfile> uppCol)
        : base(uppCol)
    {
    }

    protected override AvaCollection<UserPathProfile> GetCollectionConstructor()
    {
        return new UserPathProfileCollection();
    }

    protected override UserPathProfile Copy(UserPathProfile item)
    {
        return new UserPathProfile(item);
    }
}
