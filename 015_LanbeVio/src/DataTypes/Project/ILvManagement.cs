/*
 * A project-wide contract built on group selection. It covers position text collections, local
 * books and parameter lists, the current selections, and operations that create, add, remove and
 * re-index positions and groups. Several of these operations take an AvaError that collects the
 * problems found.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;

namespace LanbeVio.DataTypes.Project;

public interface ILvManagement : IGroupSelector
{
    PositionstextCollection Zusatzpositionen { get; set; }
    PositionstextCollection UnknownStandardPositions { get; set; }
    PositionstextCollection ZusatzpositionenTrashBin { get; set; }
    LeistungsbuchCollection LocalLBs { get; set; }
    Hauptgruppe SelectedHg { get; set; }
    Obergruppe SelectedOg { get; set; }
    Leistungsbuch SelectedLb { get; set; }
    Leistungsteil SelectedLt { get; set; }
    ParameterListCol LocalParameterLists { get; set; }
    string ProjektDirectoryPath { get; }
    string GrafikPath { get; }

    bool GetUnitedOg(Hauptgruppe hg);
    /// <summary>
    /// Takes the old and new index together with a map from old index strings to new indexes, so
    /// several changed indexes can be passed at once.
    /// </summary>
    void UpdateCollectionIndexesAfterIndexChange(PositionsIndexClass oldPos, PositionsIndexClass newPos, Dictionary<string, PositionsIndexClass> oldToNewMap, AvaError ae);
    void UpdateCollectionIndexes();
    /// <summary>
    /// Returns a PositionsIndexClass for the given string; problems are reported through ae.
    /// </summary>
    PositionsIndexClass GetPosIndexFromString(string posIndex, AvaError ae);
    Position CreatePosition(Hauptgruppe hg, Obergruppe og, Leistungsbuch lb);
    void AddPosition(Position pos);
    void AddPreisToNewPosition(DataControl dc, Position pos);
    /// <summary>
    /// Removal goes by index string, whereas AddPosition takes the Position object.
    /// </summary>
    void RemovePosition(string posIndex);
    void CopyGroupContent(PositionsIndexClass piSource, PositionsIndexClass piNew, AvaError ae);
    bool ValidateOgZusammenfassen(DataControl dc, Hauptgruppe hg, AvaError ae);
    bool OgZusammenfassen(DataControl dc, Hauptgruppe hg, bool set, AvaError ae);
    int CountPositionstextInProject(string textIndex);
    List<Mengenberechnung> GetAllMb();
    /// <summary>
    /// positionsToDelete is optional and defaults to null, so callers that only add positions can
    /// leave it out.
    /// </summary>
    void AfterChangePositionCollection(PositionCollection positionsToAdd, List<string> positionsToDelete = null);
}
