/*
 * Fills a typed combo box with a fixed set of eighteen element categories, labelled with either
 * the translated display text or the original one, then hands the preselection to the inherited
 * initialization. VocMap starts empty and is rebuilt on every InitializeComboBox call.
 */
using System.Collections.Generic;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors;

/// <summary>
/// ComboBox for selecting ElementCategory (18 types) with translated or original display.
/// </summary>
public class ComboBoxElementCategory : AvaComboBox<ElementCategory>
{
  public ComboBoxElementCategory()
  {
    VocMap = new Dictionary<ElementCategory, string>();
  }

  private bool _showTranslation;

  public ElementCategory InitializeComboBox(ElementCategory selectedValue, bool showNone, bool showTranslation)
  {
    _showTranslation = showTranslation;
    // Clearing first lets the method run more than once, because Dictionary.Add would otherwise
    // throw on the first category already present.
    VocMap.Clear();
    foreach (ElementCategory cat in new List<ElementCategory>
             {
               ElementCategory.Wall, ElementCategory.Window, ElementCategory.Door, ElementCategory.OpeningElement,
               ElementCategory.Roof, ElementCategory.Stair, ElementCategory.Slab, ElementCategory.Space,
               ElementCategory.Beam, ElementCategory.Column, ElementCategory.BuildingElementProxy,
               ElementCategory.Footing, ElementCategory.Railing, ElementCategory.Covering,
               ElementCategory.CurtainWall, ElementCategory.Furniture, ElementCategory.Plate, ElementCategory.Unknown
             })
      VocMap.Add(cat, showTranslation ? ((AvaEnumType)cat).FullDisplay : cat.FullDisplayOriginal);
    // Once VocMap is filled, this delegates to the inherited two-argument overload and returns its
    // result.
    return InitializeComboBox(selectedValue, showNone);
  }
}
