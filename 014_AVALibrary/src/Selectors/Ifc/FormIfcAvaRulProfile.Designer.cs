using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal.Elements;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors.Ifc;

[DesignerCategory("")]
public class FormIfcAvaRulProfile : FormAvaItemListManager<AvaRuleFile>
{
  private readonly ElementManager                                _em;
  private readonly FormGenericListManagerData<AvaRuleFile> _fghlmdata;

  public FormIfcAvaRulProfile(DataControl dc)
    : base(dc, "1")
  {
    _em = dc.Em;

    AvaError ae = new("Avarul-Dateien laden");
    _em.LoadAllAvaRulFiles(ae);
    ae.ShowReportWhenError(Dc, "Fehler beim Laden der Avarul-Dateien!");

    _fghlmdata = new FormGenericListManagerData<AvaRuleFile>(dc.Em.AvaRulFiles,
                                                          "Import-Profile",
                                                          "Profil",
                                                          "")
    {
      SelectMode       = true,
      IdColInputLength = 80,
      EmptyKeyName     = "Standard",
      IdColOnlyMode    = true,
      IdColForceUpperCase     = false
    };
    _fghlmdata.ValidateIdCol += Validate;
    InitData(_fghlmdata);

    SelectorDetailsIfcAvaRulProfile details = new SelectorDetailsIfcAvaRulProfile(dc, (AvaRulFileCollection)(object)CurrentItems);
    details.FileImported    += FormDetailsOnFileImported;
    details.GraphicalDef += OnGraphicalDefinitionClicked;

    _fghlmdata.PropertyControl = details;

    _fghlmdata.ShowPropertyInButtonCol = true;
  }

  private void FormDetailsOnFileImported(object sender, EventArgsTyped<AvaRuleFile> e)
  {
    OnNewItem(e.Value);
    SetDataGrid(null);
  }

  private void OnGraphicalDefinitionClicked(object sender, GraphicalEventArgs e)
  {
    var rowIndex      = GetSelectedRowIndex();
  
    if (!e.AvaRulFiles[rowIndex].ToString().Equals("Standard"))
    {
      FormAvaRulDefinition form = new FormAvaRulDefinition(Dc, e.AvaRulFiles[rowIndex]);
    
      if (form.ShowDialog() == DialogResult.OK)
      {

        CurrentItem.Map = form.UpdatedMap;

      }

    
    }

  }

  private ValidationError Validate(string user, string prefix)
  {
    ValidationError retval = new ValidationError();

    // Import profile cannot be called "Standard"
    if (user.ToUpper() == "Standard".ToUpper())
      retval = new ValidationError("Import-Profilname ist bereits vorhanden!", "", ErrorType.Warning);

    return retval;
  }

  private void SaveArfFile(AvaRuleFile arf)
  {
    AvaError ae = new AvaError("AvaRul-Datei speichern");
    IfcAvaRulSaver.SaveAvaRulFile(arf, ae);
    ae.ShowReportWhenError(Dc, "Fehler beim Speichern der AvaRul-Datei");
  }

  protected override void CommitData()
  {
      foreach (AvaRuleFile f in _fghlmdata.OriginalItems)
          {
            if(!CurrentItems.Contains(f.Name))
                RemoveArfFile(f);
          }

      foreach (AvaRuleFile e in CurrentItems)
          {
              if (string.IsNullOrEmpty(e.Name))
                  continue;

              if ((!_fghlmdata.OriginalItems.Contains(e)) || !_fghlmdata.OriginalItems[e.Name].IsEqual(e))
              {
                  SaveArfFile(e);
              }
          }

    _em.AvaRulFiles = (AvaRulFileCollection)(object) CurrentItems.ItemCopy();
    Ae.ShowReportWhenError(Dc, "Fehler bei der Wahl der Profildatei", true);
  }

  protected override bool ValidateRemoveItem()
  {
    if (string.IsNullOrEmpty(CurrentItem.ManagerUiKeyCol))
      Ae.OnError("Profil löschen", ErrorType.Error, "Standard-Profil kann nicht gelöscht werden");

    return true;
  }

  private void RemoveArfFile(AvaRuleFile e)
  {
    string path = Dc.Em.GetFilePath(e.Name);

    // Exists File ?
    if (File.Exists(path) &&
        DialogResult.Yes == AvaMessageBox.Show(string.Format(Properties.Resources.FormAvaRulFile_QDeleteFileFromDrive, e.Name), ProductConfig.Instance.ProgramName,
                                               MessageBoxButtons.YesNo))
    {
      AvaError myError = new AvaError("Datei löschen");
      FileHandler.DeleteFile(path, myError);
      AvaError.ShowReportWhenError(Dc, "Löschen der Datei fehlgeschlagen!", myError, true);
    }
  }
}
