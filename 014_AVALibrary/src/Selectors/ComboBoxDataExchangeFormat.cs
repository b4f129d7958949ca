using System.Collections.Generic;

using LanbeVio.DataTypes.Project.Export;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors;

/// <summary>
/// ComboBox for selecting DataExchangeFileFormat (file format for exports).
/// <br/>
/// Choices: ÖNORM A2063, ÖNORM B2063, Abis Excel-Datei, Allgemeine Excel-Datei.
/// </summary>
public class ComboBoxDataExchangeFormat : AvaComboBox<DataExchangeFileFormat>
{
  public ComboBoxDataExchangeFormat()
  {
    // Only these four formats are offered; the GAEB members that ComboBoxLvType handles cannot be
    // picked here.
    VocMap = new Dictionary<DataExchangeFileFormat, string>
    {
      { DataExchangeFileFormat.A2063       , "ÖNORM A2063" },
      { DataExchangeFileFormat.B2063       , "ÖNORM B2063" },
      { DataExchangeFileFormat.AbisExcel       , "Abis Excel-Datei" },
      { DataExchangeFileFormat.Excel     , "Allgemeine Excel-Datei" },
    };
  }
}
