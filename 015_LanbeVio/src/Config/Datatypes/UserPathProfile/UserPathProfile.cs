/*
 * Holds a named set of folder paths, one for each data area, plus a list of recently opened
 * projects. Name serves as the Index and as the manager UI key column. The copy constructor copies
 * Name and then calls SetFromItem for the paths and the recent-projects list. SetFromDefault takes
 * the paths from another profile but starts with an empty recent list. IsEqual compares paths and
 * recent projects but not Name or ManagerUiDataCol.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Properties;

namespace LanbeVio.Config.Datatypes.UserPathProfile;

[Serializable()]
public class UserPathProfile : IManageableAvaCollectionItem, IAvaCollectionItem
{
    public string Name;
    public string PathArchive;
    public string PathBKindex;
    public string PathCompanies;
    public string PathElements;
    public string PathPrices;
    public string PathProjects;
    public string PathQuantityComputation;
    public string PathResources;
    public string PathSecHealth;
    public string PathTemplates;
    public string PathCalculation;
    public string PathTexts;
    public string PathWritings;
    public List<ProjectName> RecentProjects;

    /// <summary>
    /// Only Name and RecentProjects are initialised; every path stays null, so IsComplete returns
    /// false until all of them are assigned.
    /// </summary>
    public UserPathProfile()
    {
        Name = "";
        RecentProjects = [];
    }

    /// <summary>
    /// Index für Dictionary etc
    /// </summary>
    public string Index => Name;

    /// <summary>
    /// Setting this renames the profile and therefore changes Index as well.
    /// </summary>
    public string ManagerUiKeyCol
    {
        get => Name;
        set => Name = value;
    }
    public string ManagerUiDataCol { get; set; }

    public UserPathProfile(UserPathProfile upp)
    {
        Name = upp.Name;
        SetFromItem(upp);
    }

    public void SetFromItem(UserPathProfile upp)
    {
        PathArchive = upp.PathArchive;
        PathBKindex = upp.PathBKindex;
        PathCompanies = upp.PathCompanies;
        PathElements = upp.PathElements;
        PathPrices = upp.PathPrices;
        PathProjects = upp.PathProjects;
        PathQuantityComputation = upp.PathQuantityComputation;
        PathResources = upp.PathResources;
        PathSecHealth = upp.PathSecHealth;
        PathTemplates = upp.PathTemplates;
        PathCalculation = upp.PathCalculation;
        PathTexts = upp.PathTexts;
        PathWritings = upp.PathWritings;
        // Assigns the list reference, so both profiles share one List, and adding a project to one
        // shows up in the other.
        RecentProjects = upp.RecentProjects;
    }

    public void SetFromDefault(UserPathProfile defaultUpp)
    {
        SetFromItem(defaultUpp);
        // Replaces the shared list with a new empty one, so the default profile's recent projects
        // are not carried over.
        RecentProjects = [];
    }

    public bool IsComplete()
    {
        // Requires all thirteen paths to be non-null and non-empty; a path of only spaces still
        // counts as set.
        return !string.IsNullOrEmpty(PathArchive) && !string.IsNullOrEmpty(PathBKindex)
                                                  && !string.IsNullOrEmpty(PathCompanies)
                                                  && !string.IsNullOrEmpty(PathElements) &&
                                                  !string.IsNullOrEmpty(PathPrices)
                                                  && !string.IsNullOrEmpty(PathProjects) &&
                                                  !string.IsNullOrEmpty(PathQuantityComputation)
                                                  && !string.IsNullOrEmpty(PathResources) &&
                                                  !string.IsNullOrEmpty(PathSecHealth) &&
                                                  !string.IsNullOrEmpty(PathTemplates)
                                                  && !string.IsNullOrEmpty(PathCalculation) &&
                                                  !string.IsNullOrEmpty(PathTexts) &&
                                                  !string.IsNullOrEmpty(PathWritings);
    }

    /// <summary>
    /// Order-sensitive: the lists match only if their counts agree and each pair at the same
    /// position is equal by ProjectName.IsEqual, so the same projects in a different order give
    /// false.
    /// </summary>
    public bool IsRecentProjectsEqual(UserPathProfile upp)
    {
        if (RecentProjects.Count != upp.RecentProjects.Count)
        {
            return false;
        }

        for (int i = 0; i < RecentProjects.Count; i++)
        {
            if (RecentProjects[i].IsEqual(upp.RecentProjects[i]) == false)
            {
                return false;
            }
        }
        return true;
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not UserPathProfile upp)
        {
            return false;
        }

        // Name is not compared, so two profiles with different names but identical paths and
        // recent projects are equal.
        return PathArchive == upp.PathArchive
               && PathBKindex == upp.PathBKindex
               && PathCompanies == upp.PathCompanies
               && PathElements == upp.PathElements
               && PathPrices == upp.PathPrices
               && PathProjects == upp.PathProjects
               && PathQuantityComputation == upp.PathQuantityComputation
               && PathResources == upp.PathResources
               && PathSecHealth == upp.PathSecHealth
               && PathTemplates == upp.PathTemplates
               && PathCalculation == upp.PathCalculation
               && PathTexts == upp.PathTexts
               && PathCalculation == upp.PathCalculation
               && PathWritings == upp.PathWritings
               && IsRecentProjectsEqual(upp);
    }

    #region ToString

    public override string ToString()
    {
        // An empty name marks the default profile, matching the collection's DefaultKey, and shows
        // the localized Resources.Default text instead.
        if (Name != "")
        {
            return Name;
        }

        return Resources.Default;
    }

    #endregion
}
