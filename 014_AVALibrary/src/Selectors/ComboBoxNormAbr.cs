using System.Collections.Generic;

using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors;

/// <summary>
/// ComboBox for selecting Abrechnungs-Norm (measurement/billing standard for Aufmaß/Mengenermittlung).
/// Choices: Keine, ÖNORM A2063, ÖNORM B2063.
/// </summary>
public class ComboBoxNormAbr : AvaComboBox<Norm>
{
  public ComboBoxNormAbr()
  {
    // Norm.None is a real choice, shown as "Keine", rather than an empty selection.
    VocMap = new Dictionary<Norm, string>
    {
      { Norm.None, "Keine" },
      { Norm.A2063, "ÖNORM A2063" },
      { Norm.B2063, "ÖNORM B2063" },
    };
  }
}
