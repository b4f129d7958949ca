/*
 * Records a ProjectName with the time it was last opened and a list of file types. The copy
 * constructor copies Id and LastOpenedDate only, so a copy starts with an empty FileTypes list,
 * and IsEqual also ignores FileTypes.
 */
using System;
using System.Collections.Generic;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Project.Kenndaten;

[Serializable]
public class RecentProjectEntry
{
    public ProjectName Id { get; set; }
    public DateTime LastOpenedDate { get; set; }
    public List<LogicProjectIndex.FileType> FileTypes { get; set; } = new();
    public RecentProjectEntry()
    {
        Id = new ProjectName();
        LastOpenedDate = DateTime.MinValue;
    }
    public RecentProjectEntry(RecentProjectEntry entry)
    {
        Id = new ProjectName(entry.Id);
        LastOpenedDate = entry.LastOpenedDate;
    }
    public bool IsEqual(RecentProjectEntry entry)
    {
        return Id.IsEqual(entry.Id)
               && LastOpenedDate == entry.LastOpenedDate;
    }
}
