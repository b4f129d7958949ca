/*
 * Builds and selects price sources for a combo box. GetPreisSelectorItems collects the items from
 * the project according to the current module and the owned modules, and the Select methods pick
 * one of them by source type or by bidder. Each PreisSelectorUi wraps a BieterClass and derives
 * its label from its source type. That label is used as its ToString, its index, both manager
 * columns and its equality key.
 */
using System.Collections.Generic;
using System.Linq;

using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;

using Translation = AVALibrary.Properties.Resources;

namespace AVALibrary.Selectors;

/// <summary>
/// ComboBox for selecting the price source (Spiegel bidder, local bidder or cost estimate).
/// </summary>
public class ComboBoxPreisSelector : AvaComboBoxManageable<PreisSelectorUi>
{
  public void SelectKostenschaetzung()
  {
    Value = null;
    // FirstOrDefault leaves Value null when no cost-estimate item is present.
    Value = CurrentItems.FirstOrDefault(x => x.PsType == PreisSelectorUi.PreisSourceType.Kostenschaetzung);
  }

  public void SelectBieterSpiegel(BieterSpiegel bs)
  {
    Value = CurrentItems.FirstOrDefault(x => x.Value == bs);
  }

  public void SelectAngebotslegung()
  {
    Value = CurrentItems.FirstOrDefault(x => x.PsType == PreisSelectorUi.PreisSourceType.LocalBieter);
  }
}

/// <summary>
/// Item of the price source selector.
/// </summary>
public class PreisSelectorUi : IManageableAvaCollectionItem
{
  public PreisSelectorUi()
  {
  }

  /// <summary>
  /// For Spiegel, bidder number 3 named Nord becomes "03 - Nord", while a bieter that is not a
  /// BieterSpiegel leaves Name null. For the local bidder, abre replaces the offer label with the
  /// billing label.
  /// </summary>
  public PreisSelectorUi(BieterClass bieter, PreisSourceType psType, bool abre)
  {
    PsType = psType;
    switch (PsType)
    {
      case PreisSourceType.Kostenschaetzung:
      {
        Name = Translation.ComboBox_PreiseKostenschaetzung;
        break;
      }
      case PreisSourceType.Spiegel:
      {
        if (bieter is BieterSpiegel bieterSpiegel)
          Name = $"{bieterSpiegel.BieterNumber:00} - {bieterSpiegel.Name}";
        break;
      }
      case PreisSourceType.LocalBieter:
      {
        Name = Translation.ComboBox_BieterAnbotslegung;
        if (abre)
          Name = Translation.ComboBox_PreiseFromAbrechnung;
        break;
      }
    }

    Value = bieter;
  }

  /// <summary>
  /// Items come in a fixed order: the Spiegel bidders, then the local bidder, then the cost
  /// estimate. In the BeilstatAngebotsspiegel module the Spiegel bidders and the cost estimate are
  /// left out, and the local bidder gets the billing label.
  /// </summary>
  public static AvaCollection<PreisSelectorUi> GetPreisSelectorItems(DataControl dc)
  {
    AvaCollection<PreisSelectorUi> items = new PreisSelectorUiCollection();
    // Verfügbare Preise
    List<BieterSpiegel> bieterList = dc.Project.Spiegel?.BieterDictionary.Values.ToList();

    BieterClass kostenschaetzung = null;
    BieterClass locbieter = null;
    if (dc.CurrentModule != ProgramModule.BeilstatAngebotsspiegel && bieterList != null)
    {
      foreach (BieterSpiegel bs in bieterList)
      {
        items.Add(new PreisSelectorUi(bs, PreisSourceType.Spiegel, false));
      }
    }

    // The local bidder is added only when one of these modules is owned and the project returns a
    // non-null LocalBieter.
    if (dc.AccessControl.IsAnyModuleOwned(ProgramModule.KostenanschlagBuilding, ProgramModule.BeilstatAngebotsspiegel))
      locbieter = dc.Project.LocalBieter;

    if (locbieter != null)
      items.Add(new PreisSelectorUi(locbieter, PreisSourceType.LocalBieter,
        dc.CurrentModule == ProgramModule.BeilstatAngebotsspiegel));

    if (dc.CurrentModule != ProgramModule.BeilstatAngebotsspiegel &&
        dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenschaetzung))
    {
      kostenschaetzung = dc.Project.KostenschaetzungBieter;
    }

    if (kostenschaetzung != null)
      items.Add(new PreisSelectorUi(kostenschaetzung, PreisSourceType.Kostenschaetzung, false));

    return items;
  }

  public BieterClass Value;
  public string Name;
  public PreisSourceType PsType;

  public override string ToString() => Name;
  public string Index => Name;

  /// <summary>
  /// Only Name is compared, so two entries with the same label count as equal whatever their Value.
  /// </summary>
  public bool IsEqual(IAvaCollectionItem item)
  {
    if (item is not PreisSelectorUi psui) return false;
    return Name == psui.Name;
  }

  public string ManagerUiKeyCol
  {
    get => Name;
    set => Name = value;
  }

  public string ManagerUiDataCol
  {
    get => Name;
    set => Name = value;
  }

  public enum PreisSourceType
  {
    Kostenschaetzung,
    LocalBieter,
    Spiegel
  }
}

public class PreisSelectorUiCollection : AvaCollection<PreisSelectorUi>
{
  protected override AvaCollection<PreisSelectorUi> GetCollectionConstructor() => new PreisSelectorUiCollection();
  /// <summary>
  /// Copying an item is not supported and throws InvalidOperationException.
  /// </summary>
  protected override PreisSelectorUi Copy(PreisSelectorUi item) => throw new System.InvalidOperationException();

  public PreisSelectorUiCollection() : base(true)
  {
  }
}
