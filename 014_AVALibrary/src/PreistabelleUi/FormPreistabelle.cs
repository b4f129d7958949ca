/*
 * Lists price tables of one kind, calculated or estimated depending on which constructor is used,
 * so the user can select and edit them through the base list manager that InitializeControl
 * configures. Edit rights come from a resource binding that is refreshed when the form is shown;
 * it checks the definition file and the prices folder and toggles mutations and the title suffix.
 * CommitData compares the edited list with the loaded collection. It removes tables that were
 * dropped, updates new or changed ones, and then commits all pending changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.PreistabelleUi;

[DesignerCategory("")]
public class FormPreistabelle : FormAvaItemListManager<Preistabelle>
{
  /// <summary>
  /// Index of the table passed to the constructor, or empty when none was passed, handed to the
  /// list manager as its initial selection.
  /// </summary>
  private readonly string _initialSelectedItem;
  private readonly PreistabelleCollection _prtCol;
  private readonly Preistabelle.Type _type;

  /// <summary>
  /// Only the resource binding callback sets this, so mutations stay disabled until the first
  /// refresh reports access.
  /// </summary>
  private bool _canEdit;

  protected override bool MutationsAllowed => _canEdit;

  public FormPreistabelle(DataControl dc, PreistabelleCalc prtCalc)
    : base(dc, "163")
  {
    _initialSelectedItem = prtCalc?.Index ?? "";
    // Collection and type are always set as a pair, because CommitData and CreateItem branch on
    // _type against this collection.
    _prtCol = dc.Prt.GetPreistabellen(Preistabelle.Type.KalkuliertePreise);
    _type = Preistabelle.Type.KalkuliertePreise;

    InitializeControl(dc);
  }

  public FormPreistabelle(DataControl dc, PreistabelleEst prtEst)
    : base(dc, "166")
  {
    _initialSelectedItem = prtEst?.Index ?? "";
    _prtCol = dc.Prt.GetPreistabellen(Preistabelle.Type.Schaetzpreise);
    _type = Preistabelle.Type.Schaetzpreise;

    InitializeControl(dc);
  }

  private void InitializeControl(DataControl dc)
  {
    // Only the ID column is editable; it is upper-cased, limited to 60 characters and checked by
    // the price table name validator.
    var cm = new FormGenericListManagerData<Preistabelle>(_prtCol, "Preistabellen", "Bezeichnung", "")
    {
      WindowSize = dc.ConfigMch.WsFormPreistabelle,
      SelectMode = true,
      InitialSelectedItem = _initialSelectedItem,
      IdColInputLength = 60,
      IdColWidth = 80,
      IdColForceUpperCase = true,
      IdColName = "Bezeichnung",
      IdColOnlyMode = true,
      ValidateIdCol = Validator.CheckPreistabellenName,
      ShowPropertyInButtonCol = true,
      EnableCopy = true,
      CreatesFileWithSameName = true
    };
    InitData(cm);

    var resourceEditBinding = new ResourceEditBinding(this,
      () =>
      [
        new ResourceTarget(Path.Combine(dc.ConfigSys.PathPrices, PreistabellenManager.DefFileName),
          ResourceOperation.Modify),
        // create target is allowed to be dir, since prtables are added to it
        new ResourceTarget(dc.ConfigSys.PathPrices, ResourceOperation.Create, isFolder: true)
      ],
      allowed =>
      {
        // Mutation access is applied before the title is changed.
        _canEdit = allowed;
        ApplyMutationAccess();

        var resources = new System.ComponentModel.ComponentResourceManager(GetType());
        var directoryReadOnlyText = resources.GetString("DirectoryReadOnly");
        if (!string.IsNullOrEmpty(directoryReadOnlyText))
        {
          // Any earlier suffix is removed first, so repeated refreshes never stack it; after two
          // denied refreshes the title carries one suffix.
          Text = Text.Replace(directoryReadOnlyText, "") + (allowed ? "" : directoryReadOnlyText);
        }
      });

    Shown += (_, _) =>
    {
      // The refresh task is discarded, and the callback above runs when it reports.
      _ = resourceEditBinding.RefreshAsync();
    };

    var propertyControl = new SelectorDetailsPreistabelle();

    cm.PropertyControl = propertyControl;
  }

  protected override void SaveWindowSizeOnClose(string windowSize)
  {
    Dc.ConfigMch.WsFormPreistabelle = windowSize;
  }

  protected override void CommitData()
  {
    // Rebuilds the index lookup so the Contains and index lookups below see renamed items.
    CurrentItems.UpdateIndex();

    // First pass: tables in the loaded collection whose index is missing from the edited list are
    // removed.
    foreach (var item in _prtCol)
    {
      if (CurrentItems.Contains(item.Index)) continue;

      Dc.Prt.RemovePreistabelle(_type, item);
    }

    // Second pass: items absent from the collection, or present but not equal to the stored table,
    // are updated; unchanged ones are skipped.
    foreach (var item in CurrentItems)
    {
      if (_prtCol.Contains(item) && _prtCol[item.Index].IsEqual(item)) continue;

      Dc.Prt.UpdatePreistabelle(_type, item);
    }

    Dc.Prt.TryCommitPreistabellenChanges(Ae);
  }

  protected override bool OnUpdateItem(EventArgsTypedUpdate<Preistabelle> e)
  {
    // An unchanged name needs no reload and is accepted as is.
    if (e.ExistingValue.Name == e.NewValue.Name)
    {
      return true;
    }

    // make sure the item is fully loaded before changing it
    Preistabelle prt = e.ExistingValue is PreistabelleCalc ptc
      ? new PreistabelleCalc(ptc)
      : new PreistabelleEst((PreistabelleEst)e.ExistingValue);

    // A table that is not loaded is loaded first; if that fails, the loader's errors are copied
    // and the rename is rejected.
    if (!prt.IsLoaded && !Dc.Prt.LoadPreistabelle(prt))
    {
      Ae.InsertErrorsFromAe(Dc.Prt.Ae);
      return false;
    }

    prt.Name = e.NewValue.Name;
    // The loaded copy replaces the entry at the same index, leaving the existing value untouched.
    CurrentItems[prt.Index] = prt;

    return true;
  }

  protected override Preistabelle CreateItem()
  {
    // New tables get an empty name and are marked loaded because there is nothing on disk to read
    // yet.
    return _type switch
    {
      Preistabelle.Type.KalkuliertePreise => new PreistabelleCalc(Dc.ConfigSys.PathPrices, "") { IsLoaded = true },
      Preistabelle.Type.Schaetzpreise => new PreistabelleEst(Dc.ConfigSys.PathPrices, "") { IsLoaded = true },
      _ => null
    };
  }

  protected override Preistabelle CopyItem(Preistabelle ptr)
  {
    // The source is loaded first so the copy constructor has its data to copy.
    Dc.Prt.LoadPreistabelle(ptr);
    return _type switch
    {
      Preistabelle.Type.KalkuliertePreise => new PreistabelleCalc(ptr as PreistabelleCalc),
      Preistabelle.Type.Schaetzpreise => new PreistabelleEst(ptr as PreistabelleEst),
      _ => null
    };
  }
}
