/*
 * Identifies a project by Name and LeistungsverzeichnisName under the root AvaProjectPath and
 * derives display text, file names and paths from them. Each derived property is recomputed on
 * every read. InitDefaultName supplies the text ToString falls back to when both names are empty.
 */
using System;
using System.IO;

namespace LanbeVio.DataTypes.Project.Kenndaten;

/// <summary>
/// this is the id of a project
/// </summary>
[Serializable]
public class ProjectName
{
    public string Name;
    public string LeistungsverzeichnisName;
    public string AvaProjectPath;

    private string _defaultName;

    /// <summary>
    /// Null when AvaProjectPath is null; otherwise root, Name and LeistungsverzeichnisName are
    /// joined by Path.Combine.
    /// </summary>
    public string Path => AvaProjectPath == null ? null : System.IO.Path.Combine(AvaProjectPath, Name, LeistungsverzeichnisName);

    public ProjectName()
    {
        Name = "";
        LeistungsverzeichnisName = "";
        AvaProjectPath = "";
        _defaultName = "";
    }

    public ProjectName(ProjectName pn)
    {
        Name = pn.Name;
        LeistungsverzeichnisName = pn.LeistungsverzeichnisName;
        AvaProjectPath = pn.AvaProjectPath;
        _defaultName = pn._defaultName;
    }

    public void InitDefaultName(string defaultName)
    {
        _defaultName = defaultName;
    }

    /// <summary>
    /// Both names set gives them joined by the resource text IndentifierLv, one empty gives the
    /// other alone, both empty gives the default name.
    /// </summary>
    public override string ToString()
    {
        if(string.IsNullOrEmpty(Name) && string.IsNullOrEmpty(LeistungsverzeichnisName))
            return _defaultName;
        if(string.IsNullOrEmpty(Name))
            return LeistungsverzeichnisName;
        return string.IsNullOrEmpty(LeistungsverzeichnisName) ? Name : $"{Name}{Properties.Resources.IndentifierLv}{LeistungsverzeichnisName}";
    }

    /// <summary>
    /// With an empty Name only LeistungsverzeichnisName is used; otherwise a hyphen is always
    /// added, so Name "Bau" with no LeistungsverzeichnisName gives "Bau-".
    /// </summary>
    public string ExportFilename => string.IsNullOrEmpty(Name) ? LeistungsverzeichnisName : Name + "-" + LeistungsverzeichnisName;

    /// <summary>
    /// Falls back to Globals.PathProjects only when AvaProjectPath is null, not when it is empty; a
    /// null LeistungsverzeichnisName becomes an empty segment, which Path.Combine skips.
    /// </summary>
    public string ProjektDirectoryPath => System.IO.Path.Combine(AvaProjectPath ?? Globals.PathProjects, Name, LeistungsverzeichnisName ?? "");

    public string ProjektFileName => !string.IsNullOrEmpty(LeistungsverzeichnisName) ? LeistungsverzeichnisName : Name;

    public string ProjektFilePath => System.IO.Path.Combine(ProjektDirectoryPath, ProjektFileName);

    public string ProjektFilePathWork => System.IO.Path.Combine(Globals.PathWork, ProjektFileName);

    public bool IsEqual(ProjectName pn)
    {
        return Name == pn.Name
               && LeistungsverzeichnisName == pn.LeistungsverzeichnisName
               && AvaProjectPath == pn.AvaProjectPath;
    }

    public bool IsEmpty()
    {
        try
        {
            return string.IsNullOrEmpty(LeistungsverzeichnisName) && string.IsNullOrEmpty(Name);
        }
        catch
        {
            return true;
        }
    }
}
