#nullable disable
using LanbeVio.Config;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project.Kenndaten;

namespace LanbeVio.DataTypes.Project;

/// <summary>
/// One LV of a project, held next to others (cost control keeps one per LV of the project): its
/// id, the LV data, the billing data and the project settings. Parts derive from it to add their
/// own evaluation.
/// </summary>
public class LvContainer : IAvaCollectionItem
{
	/// <summary>Project and LV this container holds.</summary>
	public ProjectName Id { get; }

	public LvProjectData ProjectData { get; set; }
	public AbreProjectData AbreData { get; set; }
	public ProjectConfig Config { get; set; }

	public LvContainer(ProjectName pn)
	{
		Id = pn ?? new ProjectName();
	}

	/// <summary>
	/// The key of the container in its collection: project name and LV name, joined as a relative
	/// folder (so two LVs of one project differ).
	/// </summary>
	public string Index => GetIndex(Id);

	public static string GetIndex(ProjectName pn) =>
		pn == null ? "" : System.IO.Path.Combine(pn.Name ?? "", pn.LeistungsverzeichnisName ?? "");

	public bool IsEqual(IAvaCollectionItem item) =>
		item is LvContainer lc && string.Equals(Index, lc.Index, StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// The key of a position across several LVs: the LV prefix followed by the position number as
	/// printed (with united upper groups when <paramref name="ogUnited"/>). Without a prefix it is
	/// the printed number alone.
	/// </summary>
	public static string GetPosIndexProjectLv(string lvPrefix, Position pos, bool ogUnited)
	{
		string number = pos?.PrintPosNumber(ogUnited) ?? "";
		return string.IsNullOrEmpty(lvPrefix) ? number : lvPrefix + number;
	}

	public override string ToString() => Id.ToString();
}
