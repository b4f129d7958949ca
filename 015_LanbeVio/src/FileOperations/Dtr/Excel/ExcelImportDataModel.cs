/*
 * Holds one saved Excel import profile: the import type, the mapping in Map from definition
 * columns to ColInDgv columns, the row count in IgnorierteZeilen, second-language settings, and
 * the catalogue metadata and price origin used on import. A profile starts from defaults and can
 * be overwritten by the two Bozen presets and by InitBozenKdFromFileName. It is then validated by
 * one of the CheckRequiredItems methods, which append messages to the passed AvaError and return
 * its success state. The copy constructor gives a copy its own objects, and the collection uses it
 * for copies.
 */
using System.Text;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Preis;

namespace LanbeVio.FileOperations.Dtr.Excel
{
  [Serializable]
  public class ExcelImportDataModel : IAvaCollectionItem
  {
    public string ProfileName;
    public ExcelImportType Type;
    public bool CreateLv;
    public string SelectedLbNumber;
    public ColMapCollection Map;
    public int IgnorierteZeilen;
    public List<string> SelectedIndexes = new List<string>();
    public bool UsePreisIndexFormTable;
    public Language SecondLanguage;
    public bool UseSecondLanguage;

    public string Bezeichnung;
    public string Kennung;
    public int Versionsnummer;
    public AvaDateTime Datum;
    public string Herausgeber;
    public bool NewLbPosIsStandardPos;
    public bool UserDefinedStructure;
    public LbStructure Structure;

    public string PreisOriginProject;
    public string PreisOriginLv;
    public string PreisOriginBieter;

    /// <summary>
    /// Derived only from which price-share columns are mapped. Shares 1 and 2 both mapped give two
    /// shares, or three if share 3 is also mapped. Any other combination, such as share 3 alone or
    /// share 1 alone, gives none.
    /// </summary>
    public PreisanteileMode PaMode
    {
      get
      {
        if (Map.Contains(ExcelImportIndexes.Preisanteil1) && Map.Contains(ExcelImportIndexes.Preisanteil2))
        {
          if (Map.Contains(ExcelImportIndexes.Preisanteil3))
          {
            return PreisanteileMode.DreiPreisanteile;
          }
          else
          {
            return PreisanteileMode.ZweiPreisanteile;
          }
        }
        else
        {
          return PreisanteileMode.KeinePreisanteile;
        }
      }
    }

    public string Index
    {
      get { return ProfileName; }
    }

    /// <summary>
    /// Compares every setting except ProfileName, so two profiles with different names but the same
    /// settings count as equal. SelectedIndexes must also match in the same order.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
      var source = item as ExcelImportDataModel;
      if (source == null) { return false; }

      return Type == source.Type && CreateLv == source.CreateLv && Map.IsEqual(source.Map) && IgnorierteZeilen == source.IgnorierteZeilen
        && UsePreisIndexFormTable == source.UsePreisIndexFormTable && UseSecondLanguage == source.UseSecondLanguage && SecondLanguage.IsEqual(source.SecondLanguage)
        && Bezeichnung == source.Bezeichnung && Kennung == source.Kennung && Versionsnummer == source.Versionsnummer && Herausgeber == source.Herausgeber
        && Datum.IsEqual(source.Datum, false) && SelectedLbNumber == source.SelectedLbNumber && NewLbPosIsStandardPos == source.NewLbPosIsStandardPos
        && UserDefinedStructure == source.UserDefinedStructure && Structure.IsEqual(source.Structure) && PreisOriginProject == source.PreisOriginProject
        && PreisOriginLv == source.PreisOriginLv && PreisOriginBieter == source.PreisOriginBieter && SelectedIndexes.SequenceEqual(source.SelectedIndexes);
    }

    /// <summary>
    /// A profile created without a type defaults to an LV import.
    /// </summary>
    public ExcelImportDataModel() : this(ExcelImportType.Lv) { }

    /// <summary>
    /// Builds new Language, AvaDateTime and LbStructure instances from the source's values, a new
    /// list for SelectedIndexes and a map from ItemCopy, instead of taking over the source's object
    /// references.
    /// </summary>
    public ExcelImportDataModel(ExcelImportDataModel source)
    {
      ProfileName = source.ProfileName;
      Type = source.Type;
      CreateLv = source.CreateLv;
      SelectedLbNumber = source.SelectedLbNumber;
      Map = (ColMapCollection)source.Map.ItemCopy();
      IgnorierteZeilen = source.IgnorierteZeilen;
      UsePreisIndexFormTable = source.UsePreisIndexFormTable;

      SecondLanguage = new Language(source.SecondLanguage);
      UseSecondLanguage = source.UseSecondLanguage;

      Bezeichnung = source.Bezeichnung;
      Kennung = source.Kennung;
      Versionsnummer = source.Versionsnummer;
      Datum = new AvaDateTime(source.Datum);
      Herausgeber = source.Herausgeber;
      NewLbPosIsStandardPos = source.NewLbPosIsStandardPos;
      UserDefinedStructure = source.UserDefinedStructure;
      Structure = new LbStructure(source.Structure);

      PreisOriginProject = source.PreisOriginProject;
      PreisOriginLv = source.PreisOriginLv;
      PreisOriginBieter = source.PreisOriginBieter;

      SelectedIndexes = source.SelectedIndexes.ToList();
    }

    /// <summary>
    /// Defaults are applied first and Type is set afterwards, because InitDefaultValues does not
    /// touch Type.
    /// </summary>
    public ExcelImportDataModel(ExcelImportType type)
    {
      InitDefaultValues();
      Type = type;
    }

    /// <summary>
    /// Resets every setting except Type, SelectedIndexes and the three PreisOrigin fields. The
    /// Bozen presets call it first so that settings left from a previous profile are overwritten.
    /// </summary>
    private void InitDefaultValues()
    {
      ProfileName = "";
      CreateLv = false;
      SelectedLbNumber = "";
      Map = new ColMapCollection();
      // IgnorierteZeilen starts at 1; both Bozen presets raise it to 2.
      IgnorierteZeilen = 1;
      UsePreisIndexFormTable = false;

      UseSecondLanguage = false;
      SecondLanguage = new Language();

      Datum = new AvaDateTime();
      Bezeichnung = "";
      Kennung = "";
      Versionsnummer = 0;
      Herausgeber = "";
      NewLbPosIsStandardPos = false;
      UserDefinedStructure = false;
      Structure = new LbStructure();
      Structure.InitA2063Structure();
    }


    /// <summary>
    /// A missing Positionsnummer or Einheit is an error, while a missing Kurztext (checked only
    /// when importLv) or Menge is a warning. Einheit and Menge are both satisfied by the combined
    /// MengeEinheit column. With importBieter, any one of Einheitspreis or price shares 1 to 3
    /// counts as a price. The result is ae.IsSuccessful(), so AvaError decides how warnings and
    /// earlier messages affect it.
    /// </summary>
    public bool CheckRequiredItemsForLvImport(bool importLv, bool importBieter, AvaError ae)
    {
      if (!Map.Contains(ExcelImportIndexes.Positionsnummer)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Positionsnummer nicht zugeordnet"); }
      if (importLv && !Map.Contains(ExcelImportIndexes.Kurztext)) { ae.OnError("Spaltenzuordnung", ErrorType.Warning, "Kurztext nicht zugeordnet"); }
      if (!Map.Contains(ExcelImportIndexes.Einheit) && !Map.Contains(ExcelImportIndexes.MengeEinheit)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Einheit nicht zugeordnet"); }
      if (!Map.Contains(ExcelImportIndexes.Menge) && !Map.Contains(ExcelImportIndexes.MengeEinheit)) { ae.OnError("Spaltenzuordnung", ErrorType.Warning, "Menge nicht zugeordnet"); }
      if (importBieter && !Map.Contains(ExcelImportIndexes.EinheitsPreis) && !Map.Contains(ExcelImportIndexes.Preisanteil1) && !Map.Contains(ExcelImportIndexes.Preisanteil2) && !Map.Contains(ExcelImportIndexes.Preisanteil3)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Preis nicht zugeordnet"); }

      return ae.IsSuccessful();
    }

    public bool CheckRequiredItemsForFindLbStructure(AvaError ae)
    {
      if (!Map.Contains(ExcelImportIndexes.Positionsnummer)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Positionsnummer nicht zugeordnet"); }

      return ae.IsSuccessful();
    }

    /// <summary>
    /// This check is stricter than the LV check. Kurztext and Einheit are both errors when missing,
    /// and MengeEinheit is not accepted in place of Einheit; Langtext is only a warning.
    /// Second-language columns are checked only when UseSecondLanguage is set and SecondLanguage is
    /// not null, and their messages include SecondLanguage.Id.
    /// </summary>
    public bool CheckRequiredItemsForLbImport(AvaError ae)
    {
      if (!Map.Contains(ExcelImportIndexes.Positionsnummer)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Positionsnummer nicht zugeordnet"); }
      if (!Map.Contains(ExcelImportIndexes.Kurztext)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Kurztext nicht zugeordnet"); }
      if (!Map.Contains(ExcelImportIndexes.Einheit)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Einheit nicht zugeordnet"); }
      if (!Map.Contains(ExcelImportIndexes.Langtext)) { ae.OnError("Spaltenzuordnung", ErrorType.Warning, "Langtext nicht zugeordnet"); }

      if (UseSecondLanguage && SecondLanguage != null)
      {
        if (!Map.Contains(ExcelImportIndexes.KurztextZweiteSprache)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Kurztext {0} nicht zugeordnet", SecondLanguage.Id); }
        if (!Map.Contains(ExcelImportIndexes.LangtextZweiteSprache)) { ae.OnError("Spaltenzuordnung", ErrorType.Warning, "Langtext {0} nicht zugeordnet", SecondLanguage.Id); }
      }

      return ae.IsSuccessful();
    }

    public bool CheckRequiredItemsForStructureCheck(AvaError ae)
    {
      if (!Map.Contains(ExcelImportIndexes.Positionsnummer)) { ae.OnError("Spaltenzuordnung", ErrorType.Error, "Positionsnummer nicht zugeordnet"); }
      return ae.IsSuccessful();
    }

    /// <summary>
    /// Pairs a definition column number, an ExcelImportIndexes value as int, with a ColInDgv
    /// column. Index is the definition number as text, and that is the key under which SetItem
    /// stores the entry.
    /// </summary>
    [Serializable]
    public class ColMap : IAvaCollectionItem
    {
      public int ColInDefintion;
      public int ColInDgv;

      public ColMap() { }

      public ColMap(ColMap source)
      {
        ColInDefintion = source.ColInDefintion;
        ColInDgv = source.ColInDgv;
      }

      public string Index
      {
        get { return ColInDefintion.ToString(); }
      }

      public bool IsEqual(IAvaCollectionItem item)
      {
        ColMap source = item as ColMap;
        if (source == null) { return false; }

        return this.ColInDgv == source.ColInDgv;
      }
    }

    [Serializable]
    public class ColMapCollection : AvaCollection<ColMap>
    {
      /// <summary>
      /// Both indexers turn the key into its decimal text, so map[ExcelImportIndexes.Kurztext] and
      /// map[(int)ExcelImportIndexes.Kurztext] address the same entry. The getters read the entry
      /// without a check, so callers test Contains first.
      /// </summary>
      public int this[int key]
      {
        get { return Dictionary[key.ToString()].ColInDgv; }
        set { SetItem(key, value); }
      }

      protected override AvaCollection<ColMap> GetCollectionConstructor()
      {
        return new ColMapCollection();
      }

      protected override ColMap Copy(ColMap item)
      {
        return new ColMap(item);
      }

      public int this[ExcelImportIndexes eii]
      {
        get { return Dictionary[((int)eii).ToString()].ColInDgv; }
        set { SetItem((int)eii, value); }
      }

      /// <summary>
      /// Updates ColInDgv in place when the key exists, otherwise adds a new ColMap under its
      /// Index. For example, map[5] = 3 on an empty map creates entry "5" with value 3, and a later
      /// map[5] = 4 changes that entry to 4.
      /// </summary>
      private void SetItem(int col, int value)
      {
        if (Dictionary.ContainsKey(col.ToString()))
        {
          Dictionary[col.ToString()].ColInDgv = value;
        }
        else
        {
          var cm = new ColMap() { ColInDgv = value, ColInDefintion = col };
          Dictionary.Add(cm.Index, cm);
        }
      }

      /// <summary>
      /// Unlike the indexer setters, this goes through the collection's own Add rather than writing
      /// to Dictionary directly.
      /// </summary>
      public void Add(int col, int colInDgv)
      {
        var cm = new ColMap() { ColInDefintion = col, ColInDgv = colInDgv };
        Add(cm);
      }

      /// <summary>
      /// Looks up the enum's numeric value as text, which matches how ColMap.Index keys its
      /// entries.
      /// </summary>
      public bool Contains(ExcelImportIndexes eii)
      {
        return (this.Contains(((int)eii).ToString()));
      }

      public ColMapCollection() : base(true) { }
    }

    /// <summary>
    /// Preset for the Bozen text import: an Lb import with the Bozen structure, new positions as
    /// standard positions, IgnorierteZeilen 2 and the second language switched on. SecondLanguage
    /// itself stays the default Language from InitDefaultValues. The map assigns fixed definition
    /// numbers to ColInDgv columns 0 to 6, 8 and 9; column 7 is not used here and is mapped by the
    /// price preset.
    /// </summary>
    public void InitBozenImportProfileText()
    {
      InitDefaultValues();

      NewLbPosIsStandardPos = true;
      UserDefinedStructure = true;
      // Replaces the structure that InitDefaultValues had just set up, so its default setup is
      // discarded.
      Structure = new LbStructure();
      Structure.InitBozenRichtpreisStructure();

      IgnorierteZeilen = 2;

      UseSecondLanguage = true;

      Type = ExcelImportType.Lb;
      // The collection initializer calls Add for each ColMap, so each entry goes through the
      // collection's normal add path.
      Map = new ExcelImportDataModel.ColMapCollection
        {
          new ExcelImportDataModel.ColMap { ColInDefintion = 0, ColInDgv = 0 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 1, ColInDgv = 1 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 101, ColInDgv = 2 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 2, ColInDgv = 3 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 102, ColInDgv = 4 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 10, ColInDgv = 5 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 110, ColInDgv = 6 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 3, ColInDgv = 8 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 103, ColInDgv = 9 }
        };
    }

    /// <summary>
    /// Shares the base settings of the text preset but is a Preis import without a second language.
    /// It maps only definition 0 to column 0 and definition 30 to column 7.
    /// </summary>
    public void InitBozenImportProfilePreis()
    {
      InitDefaultValues();

      NewLbPosIsStandardPos = true;
      UserDefinedStructure = true;
      Structure = new LbStructure();
      Structure.InitBozenRichtpreisStructure();

      IgnorierteZeilen = 2;

      Type = ExcelImportType.Preis;
      Map = new ExcelImportDataModel.ColMapCollection
        {
          new ExcelImportDataModel.ColMap { ColInDefintion = 0, ColInDgv = 0 },
          new ExcelImportDataModel.ColMap { ColInDefintion = 30, ColInDgv = 7 }
        };
    }

    /// <summary>
    /// Fills metadata from a Bozen file name. The known suffixes are removed first so they do not
    /// form extra segments. For example, a first underscore segment "HB0512" gives Kennung "HB05",
    /// Versionsnummer 12 and the Hochbau Bezeichnung. Herausgeber is set before the try block, so
    /// it is kept even when parsing fails.
    /// </summary>
    public void InitBozenKdFromFileName(string fileName, AvaError ae)
    {
      Herausgeber = "Autonome Provinz Bozen Südtirol";

      try
      {
        var strippedFileName = new StringBuilder(System.IO.Path.GetFileNameWithoutExtension(fileName));
        strippedFileName.Replace("_Definitivo", "");
        strippedFileName.Replace("_OpereNonEdili", "");
        strippedFileName.Replace("-OpereNonEdili", "");
        strippedFileName.Replace("_OpereEdili", "");
        strippedFileName.Replace("-OpereEdili", "");

        var name = strippedFileName.ToString().Split('_');

        // A first segment shorter than four characters makes Substring throw, and the outer catch
        // reports that as fatal. Exactly four characters leave an empty version text, which
        // TryParse rejects with an error.
        Kennung = name.First().Substring(0, 4);
        if (!int.TryParse(name.First().Substring(4), out Versionsnummer))
        {
          ae.OnError(fileName, ErrorType.Error, "Versionsnummer konnte nicht aus Dateinamen bestimmt werden!");
        }

        // Any other prefix leaves Bezeichnung unchanged, and PreisOriginLv takes over that
        // unchanged value.
        if (Kennung.StartsWith("TB")) Bezeichnung = "Richtpreisverzeichnis Tiefbauarbeiten";
        if (Kennung.StartsWith("HB")) Bezeichnung = "Richtpreisverzeichnis Hochbauarbeiten";

        PreisOriginProject = Herausgeber;
        PreisOriginLv = Bezeichnung;
        PreisOriginBieter = "Richtpreis";

        try
        {
          // The date comes from the last segment; with only one segment, that is the same segment
          // that supplied Kennung.
          string firstcomponent = name.Last();
          // Any text that is not exactly eight characters is replaced by eight zeros before being
          // cut into parts of 4, 2 and 2 characters.
          if (firstcomponent.Length != 8) firstcomponent = "00000000";

          Datum = new AvaDateTime(firstcomponent.Substring(0, 4), firstcomponent.Substring(4, 2), firstcomponent.Substring(6, 2));
          if (!Datum.IsValid())
          {
            ae.OnErrorFile(fileName, ErrorType.Error, "Datum {0} ungültig", firstcomponent);
          }
        }
        catch
        {
          // A failure while building the date is absorbed here and leaves a new empty AvaDateTime
          // without adding an error message.
          Datum = new AvaDateTime();
        }
      }
      catch
      {
        ae.OnErrorFile(fileName, ErrorType.Fatal, "Die Datei konnte nicht verarbeitet werden! Mit dieser Funktion werden alle *.xls Dokumente der Richtpreisverzeichnisse Hoch- und Tiefbau der Provinz Bozen ab 2014 unterstützt! Andere Excel-Dokumente müssen über die allgemeine Funktion eingelesen werden");
      }
    }
  }

  [Serializable]
  public class ExcelImportDataModelCollection : AvaCollection<ExcelImportDataModel>
  {
    protected override AvaCollection<ExcelImportDataModel> GetCollectionConstructor()
    {
      return new ExcelImportDataModelCollection();
    }

    /// <summary>
    /// Copies go through the copy constructor, so a copied profile gets its own map, language,
    /// date, structure and index list.
    /// </summary>
    protected override ExcelImportDataModel Copy(ExcelImportDataModel item)
    {
      return new ExcelImportDataModel(item);
    }

    /// <summary>
    /// Matches on Type, not on ProfileName, so adding a profile removes the first existing profile
    /// of the same type whatever its name.
    /// </summary>
    public void AddOrReplace(ExcelImportDataModel item)
    {
      var toDelete = this.FirstOrDefault(x => x.Type == item.Type);
      if (toDelete != null) Remove(toDelete);
      Add(item);
    }

    public ExcelImportDataModelCollection() : base(true) { }
  }
}
