/*
 * Abstract base for a priced position entry. It holds a keyword text that can contain a gap, kind
 * flags, an optional quantity (Menge) and unit, a list of text gaps, variables and per-calc-group
 * switch states. Quantity queries all go through Menge and yield zero while it is null. The gap
 * methods rebuild Positionsluecken from the long text parsed by LogicPos and keep values that were
 * already entered. The copy constructor and UpdatePosition duplicate most members but share the
 * same _ogUnited instance with their source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.DataTypes;

namespace LanbeVio.DataTypes.Pos
{
  [Serializable]
  public abstract class Position : PositionsIndexClass
  {
    #region -- constructor --
    
    /// <summary>
    /// Hides the base member with a MengeClass. Null means the position has no quantity; SetMenge
    /// and AddMenge create it on demand.
    /// </summary>
    public new MengeClass Menge { get; set; }
    public int ContentId;
    public string Stichwort;
    public string Stichwortluecke;
    public PosArt Art;
    
    public bool IsWesentlichePosition;
    public bool IsGarantiePosition;
    public bool IsRegiePosition;
    
    #region - Katalogbezug -
    
    public string Leistungsteil;
    public int TaxId;
    
    #region - Calculations -
    
    #endregion
    
    #region - Menge / Einheit -

    public EinheitClass Einheit { get; set; }
    
    #endregion
    
    #endregion
    
    #region - Druck - Besondere Vorkommnisse -
    
    public bool Seitenvorschub;
    
    #endregion
    
    #region - Gliederungstechnik -
    #endregion
    
    #region - Referenzen -
    #endregion
    
    #region - Namensgleiche Eigenschaften -
    
    public LargeString Notiz;
    
    #endregion
    
    #region - Positionslücken -
    
    /// <summary>
    /// Gap values in the order the parsed long text gives them; the update methods below replace
    /// the whole list.
    /// </summary>
    public PositionslueckenList Positionsluecken;
    
    #endregion
    
    #region - Variablen -
    
    public VariableCollection Variables;
    
    #endregion
    
    #region - Fachgruppen -
    #endregion
    
    #region - Textreferenzen -
    #endregion
    
    #region - Alternativupdate -
    
    /// <summary>
    /// Per calc group index switch state; an entry overrides the default rule in GetEnabled.
    /// </summary>
    public PositionAlternativeCollection AltPosInfo;
    
    #endregion
    
    #region - LV-Export-Antwort -
    #endregion
    
    #endregion
    
    #region -- public methods --

    /// <summary>
    /// Copies get a new collection holding the same element objects.
    /// </summary>
    public InsertedElementCollection ReferencedElements;
    public List<string> ReferencedElementsImport;
    /// <summary>
    /// Print quantities grouped by calc group index string; never exposed directly, only through
    /// SetOgUnitedPrintMenge and GetOgUnitedPrintMengen.
    /// </summary>
    private OgUnitedInfo _ogUnited;
    /// <summary>
    /// Wraps the single group in a one-element list, so a null group becomes a list holding null.
    /// </summary>
    public bool IsPosInCalcGroup(ICalcGroup cg)
    {
      return IsPosInCalcGroup(new List<ICalcGroup>(1) { cg });
    }
    public abstract bool IsPosInCalcGroup(List<ICalcGroup> cg);
    
    public bool IsPosInCalcGroup(MengenSelectParams msp)
    {
      return IsPosInCalcGroup(msp.CalcGroups);
    }
    public abstract Position Copy();
    public abstract bool IsOptional();

    /// <summary>
    /// Starts with empty texts, a normal position and no quantity or unit.
    /// </summary>
    protected Position()
    {
      ContentId = 0;
      Stichwort = "";
      Stichwortluecke = "";
      Art = PosArt.Normalposition;
      IsWesentlichePosition = false;
      IsGarantiePosition = false;
      IsRegiePosition = false;
      AltPosInfo = new PositionAlternativeCollection();
      
      Menge = null;
      Einheit = null;
      
      Leistungsteil = "";
      TaxId = 0;
      Seitenvorschub = false;
      
      Notiz = "";
      
      Positionsluecken = new PositionslueckenList();
      
      Variables = new VariableCollection();

      ReferencedElements = new InsertedElementCollection();
      ReferencedElementsImport = new List<string>();
      _ogUnited = new OgUnitedInfo();
    }

    /// <summary>
    /// Same defaults as the parameterless constructor; only the index data comes from p through the
    /// base constructor.
    /// </summary>
    protected Position(PositionsIndexClass p) : base(p)
    {
      ContentId = 0;
      Stichwort = "";
      Stichwortluecke = "";
      Art = PosArt.Normalposition;
      IsWesentlichePosition = false;
      IsGarantiePosition = false;
      IsRegiePosition = false;

      Menge = null;
      Einheit = null;

      Leistungsteil = "";
      TaxId = 0;
      Seitenvorschub = false;

      Notiz = "";

      Positionsluecken = new PositionslueckenList();
      
      Variables = new VariableCollection();
      AltPosInfo = new PositionAlternativeCollection();

      ReferencedElements = new InsertedElementCollection();
      ReferencedElementsImport = new List<string>();
      _ogUnited = new OgUnitedInfo();
    }

    /// <summary>
    /// Quantity, unit, note, gaps, variables and alternative info are copied through their Copy
    /// helpers.
    /// </summary>
    protected Position(Position p) : base(p)
    {
      ContentId = p.ContentId;
      Stichwort = p.Stichwort;
      Stichwortluecke = p.Stichwortluecke;
      Art = p.Art;
      IsWesentlichePosition = p.IsWesentlichePosition;
      IsGarantiePosition = p.IsGarantiePosition;
      IsRegiePosition = p.IsRegiePosition;

      Menge = MengeClass.Copy(p.Menge);
      Einheit = EinheitClass.Copy(p.Einheit);

      TaxId = p.TaxId;
      Leistungsteil = p.Leistungsteil;
      Seitenvorschub = p.Seitenvorschub;

      Notiz = LargeString.Copy(p.Notiz);

      Positionsluecken = p.Positionsluecken.Copy();
      Variables = (VariableCollection)p.Variables.ItemCopy();
      AltPosInfo = (PositionAlternativeCollection)p.AltPosInfo.ItemCopy();

      // Only the list is new: adding or removing elements on the copy leaves p's list untouched,
      // while the elements themselves are the same objects.
      var ins = new InsertedElementCollection();
      foreach (var el in p.ReferencedElements)
        ins.Add(el);
      ReferencedElements = ins;
      ReferencedElementsImport = p.ReferencedElementsImport.ToList();
      // Both positions now share one OgUnitedInfo, so print quantities added to one show up on the
      // other until InitOgUnited replaces it.
      _ogUnited = p._ogUnited;
    }
    
    #endregion

    #region -- public methods --
    
    /// <summary>
    /// Example: Stichwort "Wand * cm" with gap "24" gives "Wand 24 cm"; without '*' or without a
    /// gap value the plain Stichwort is returned.
    /// </summary>
    public string GetStichwortWithLuecke()
    {
      if (string.IsNullOrEmpty(Stichwortluecke)) return Stichwort;
      if (Stichwort.Contains('*')) return Stichwort.Replace("*", Stichwortluecke);
      return Stichwort;
    }

    /// <summary>
    /// Overwrites the same members as the copy constructor except AltPosInfo, which keeps its
    /// current entries.
    /// </summary>
    public virtual void UpdatePosition(Position p)
    {
      ContentId = p.ContentId;
      Stichwort = p.Stichwort;
      Stichwortluecke = p.Stichwortluecke;
      Art = p.Art;
      IsWesentlichePosition = p.IsWesentlichePosition;
      IsGarantiePosition = p.IsGarantiePosition;
      IsRegiePosition = p.IsRegiePosition;
      
      Menge = MengeClass.Copy(p.Menge);
      Einheit = EinheitClass.Copy(p.Einheit);
      
      TaxId = p.TaxId;
      Leistungsteil = p.Leistungsteil;
      Seitenvorschub = p.Seitenvorschub;
      
      Notiz = LargeString.Copy(p.Notiz);
      
      Positionsluecken = p.Positionsluecken.Copy();
      Variables = (VariableCollection)p.Variables.ItemCopy();
      var ins = new InsertedElementCollection();
      foreach (var el in p.ReferencedElements)
        ins.Add(el);
      ReferencedElements = ins;
      ReferencedElementsImport = p.ReferencedElementsImport.ToList();
      _ogUnited = p._ogUnited;
    }

    /// <summary>
    /// Nur bei leerer Position verwenden -> neue noch nicht leistungsbez. Position
    /// Wird z.B. für die Positionsart bei BuildingPhysics benötigt.
    /// </summary>
    /// <param name="pt"></param>
    /// <param name="contentId"></param>
    public virtual void UpdatePositionPerPositionstext(Positionstext pt, int contentId)
    {
      // ContentId is set first so that later gap methods read the long text of this content.
      ContentId = contentId;
      UpdateByTextIndex(pt);

      var ptc = pt.GetContentObject(contentId);
      Stichwort = ptc.Kurztext;
      // Keeps the current gap value only when the content declares a short-text gap, otherwise
      // clears it.
      Stichwortluecke = ptc.KurztextlueckeExists ? Stichwortluecke : null;
      IsRegiePosition = ptc.IsRegieposition;
      // With a unit the position needs a quantity object and a Leistungsteil, defaulting to "01"
      // when empty; without a unit all three are cleared.
      if (EinheitClass.IsSet(ptc.Einheit))
      {
        Einheit = ptc.Einheit;
        Menge ??= new MengeClass();
        if (string.IsNullOrEmpty(Leistungsteil)) Leistungsteil = "01";
      }
      else
      {
        Einheit = null;
        Menge = null;
        Leistungsteil = "";
      }
    }

    public void SetMenge(MType type, decimal value, ICalcGroup cg = null, IPriceGroup pg = null)
    {
      Menge ??= new MengeClass();
      Menge.SetMenge(type, value, cg, pg);
    }

    public void AddMenge(MType type, decimal value)
    {
      Menge ??= new MengeClass();
      Menge.AddMenge(type, value, null, null);
    }

    /// <summary>
    /// Does nothing while the position has no quantity.
    /// </summary>
    public void ResetTypeToZero(MType type, ICalcGroup cg = null)
    {
      Menge?.ResetTypeToZero(type, cg);
    }

    /// <summary>
    /// Wert für das Preisspiegelblatt, welches die genaue Summe ohne Post und Precalc benötigt
    /// Also die Summe mit einer 'richtigen' Rundung
    /// </summary>
    /// <param name="cg"></param>
    /// <param name="cf"></param>
    /// <param name="mType"></param>
    /// <returns></returns>
    public decimal GetSumNotRounded(ICalcGroup cg = null, IPriceGroup pg = null, ICalcFilter cf = null, MType mType = MType.None)
    {
      // Passes cg as a one-element list even when it is null.
      if (Menge == null) return decimal.Zero;
      return Menge.GetSum(new List<ICalcGroup>(1) { cg }, pg, cf, mType);
    }

    /// <summary>
    /// Rounded sum using the unit and rounding settings; for an Eventualposition a zero result
    /// falls back to GetSumDisabled.
    /// </summary>
    public decimal GetSum(SettingsMengenRounding mro, ICalcGroup cg = null, IPriceGroup pg = null, ICalcFilter cf = null, MType mType = MType.None)
    {
      var value = Menge?.GetSum(Einheit, mro, cg, pg, cf, mType) ?? decimal.Zero;
      if (Art == PosArt.Eventualposition && value == decimal.Zero)
        return Menge?.GetSumDisabled(Einheit, mro) ?? decimal.Zero;
      return value;
    }

    /// <summary>
    /// Benötigt für LV-Druck wenn nur nicht eingegebene Anteile gedruckt werden sollen (LESERLV "ma")
    /// </summary>
    /// <param name="cg"></param>
    /// <returns></returns>
    public decimal GetSumNonInput(ICalcGroup cg)
    {
      // Total minus the input share, e.g. total 10 with 4 entered by input gives 6.
      return GetSumNotRounded(cg, null, null, MType.None) - GetSumNotRounded(cg, null, null, MType.Input);
    }

    public decimal GetSum(MengenSelectParams msp)
    {
      return Menge?.GetSum(Einheit, msp) ?? decimal.Zero;
    }

    /// <summary>
    /// True only when the element share is non-zero and the input, quantity calculation and room
    /// book shares are all zero; false without a quantity.
    /// </summary>
    public bool HasOnlyElementMenge()
    {
      if (Menge == null) return false;
      var elvalue = GetSumNotRounded(null, null, null, MType.Element);
      var inputvalue = GetSumNotRounded(null, null, null, MType.Input);
      var mbvalue = GetSumNotRounded(null, null, null, MType.Mengenberechnung);
      var rbvalue = GetSumNotRounded(null, null, null, MType.Raumbuch);
      return elvalue != decimal.Zero && inputvalue == decimal.Zero && mbvalue == decimal.Zero && rbvalue == decimal.Zero;
    }

    /// <summary>
    /// An explicit AltPosInfo entry for the group wins; otherwise any non-null group counts as
    /// enabled, and with a null group only a Normalposition is.
    /// </summary>
    public bool GetEnabled(ICalcGroup cg)
    {
      if (cg != null && AltPosInfo.Contains(cg.Index))
        return AltPosInfo[cg.Index].IsTurnedOn;
      return cg != null || Art == PosArt.Normalposition; //ansonsten false für Eventualpositionen
    }

    public void SetEnabled(ICalcGroup cg, bool enabled)
    {
      // A null group is ignored, so the null-group rule in GetEnabled cannot be changed here.
      if (cg != null) AltPosInfo.SetEnabled(cg, enabled);
    }

    /// <summary>
    /// Gaps, variables, AltPosInfo and referenced elements are not part of the comparison.
    /// </summary>
    public override bool IsEqual(IAvaCollectionItem item)
    {
      if (item is not Position p) return false;
      return base.IsEqual(p) &&
             ContentId == p.ContentId &&
             Stichwort == p.Stichwort &&
             Stichwortluecke == p.Stichwortluecke &&
             Art == p.Art &&
             IsWesentlichePosition == p.IsWesentlichePosition &&
             IsGarantiePosition == p.IsGarantiePosition &&
             IsRegiePosition == p.IsRegiePosition &&
             MengeClass.IsEqual(Menge, p.Menge) &&
             EinheitClass.IsEqual(Einheit, p.Einheit) &&
             TaxId == p.TaxId &&
             Leistungsteil == p.Leistungsteil &&
             Seitenvorschub == p.Seitenvorschub &&
             LargeString.IsEqual(Notiz, p.Notiz, StringComparison.CurrentCulture);
    }
    
    /// <summary>
    /// Returns the collection's own instance at the base position's index, or null when there is no
    /// base position or the collection lacks it.
    /// </summary>
    public Position? GetBasePositionFromCollection(PosTyp targetType, PositionCollection collection)
    {
      var bp = GetBasePosition(targetType);
      if (bp != null && collection.Contains(bp.PosIndex))
        return collection[bp.PosIndex];
      return null;
    }

    public Position? GetBasePositionFromCollection(int targetLevel, PositionCollection collection)
    {
      var bp = GetBasePosition(targetLevel);
      if (bp != null && collection.Contains(bp.PosIndex)) 
        return collection[bp.PosIndex];
      return null;
    }

    /// <summary>
    /// Assigns "1" to "9", then "A" to "Z", checking PosIndex against the collection after each;
    /// after 35 failed tries it returns false with Mehrfachkennzahl left at "Z".
    /// </summary>
    public bool SetNextFreeMfv(PositionCollection positions)
    {
      for (var i = 1; i <= 9; i++)
      {
        Mehrfachkennzahl = i.ToString("0");
        if (!positions.Contains(PosIndex)) return true;
      }
      for (var c = 'A'; c <= 'Z'; c++)
      {
        Mehrfachkennzahl = c.ToString();
        if (!positions.Contains(PosIndex)) return true;
      }
      return false;
    }

    public void InitOgUnited()
    {
      _ogUnited = new OgUnitedInfo();
    }
    
    /// <summary>
    /// Does nothing when _ogUnited is null; the list for vg is created on first use.
    /// </summary>
    public void SetOgUnitedPrintMenge(PrintMenge pm, string vg)
    {
      if(_ogUnited == null) return;
      if (!_ogUnited.OgMengenPrint.ContainsKey(vg))
        _ogUnited.OgMengenPrint[vg] = new List<PrintMenge>();
        
      _ogUnited.OgMengenPrint[vg].Add(pm);
    }

    /// <summary>
    /// A null group is looked up under the key "", groups without entries add nothing, and a group
    /// listed twice adds its quantities twice.
    /// </summary>
    public List<PrintMenge> GetOgUnitedPrintMengen(List<ICalcGroup> cgList)
    {
      if(_ogUnited == null) return new List<PrintMenge>();
      var pms = new List<PrintMenge>();
      foreach (var cg in cgList)
      {
        var vg = cg?.Index ?? "";
        pms.AddRange(_ogUnited.OgMengenPrint.TryGetValue(vg, out var list) ? list : new List<PrintMenge>());
      }
        
      return pms;
    }
    
    /// <summary>
    /// Walks the Al gaps of the parsed long text in order. Each takes the existing value with the
    /// same Index, otherwise luecken[lueckeIndex]; the counter advances either way, so luecken is
    /// consumed by position. Only the Al gaps visited are kept. Example: luecken ["a","b"], three
    /// new Al gaps: the first two get "a" and "b", the third is dropped.
    /// </summary>
    public void UpdatePositionslueckenByList(Positionstext pt, List<string> luecken)
    {
      var lueckeIndex = 0;

      var pl = LogicPos.CreatePositionslueckenThroughLangtext(pt.GetLangtext(ContentId, ""));
      var excludeListAl = new PositionslueckenList();
      foreach (var l in pl)
      {
        if (lueckeIndex >= luecken.Count) break;
        if (l.Typ != LueckenType.Al) continue;
        var plp1 = l;
        var posL = Positionsluecken.FirstOrDefault(l => l.Index == plp1.Index);
        l.Text = posL != null ? posL.Text : (LargeString)luecken[lueckeIndex];
        lueckeIndex++;
        excludeListAl.Add(l);
      } 
      Positionsluecken = excludeListAl;
    }
    
    /// <summary>
    ///   Mit dieser Funktion werden Positionslücken aktualisiert, welche durch Änderungen im Lt3 aufkommen.
    ///   Für Ld Lücken wird eine Variable erstellt und die Lücke mit der Variable selber ersetzt.
    ///   Aktuell darf im Ld keine Alternativlücke vorkommen, weil hierdurch die Positionslücken nicht von LT3 anhand vorhandener Alternativlücken gesetzt werden. Ausnahme sind junktim ausgeschariebene Positionen.
    ///   Sobald im Ld eine Alternativlücke vorkommt muss die Funktion angepasst werden aus eine Permutation aus, welche die korrekten Positionslücken findet.
    /// </summary>
    public void UpdatePositionsLuecken(Positionstext pt)
    {
      //Falls ein Lj oder Ld einen Lr enthält sein so sind auch die späteren Textfolgen komplett in der Positionslückenliste einzuheften.
      var list = LogicPos.CreatePositionslueckenThroughLangtext(pt.GetLangtext(ContentId));
      var newPosLueckenCollection = new PositionslueckenList();

      //Positionsluecken in natürlicher Reihenfolge einfügen. Damit der alte Lückenwert erhalten bleibt muss die Positionslücke
      //in der von der cnt-Datei vorgegebenen Reihenfolge sein.
      for (var i = 0; i < list.Count; i++)
      {
        // Order comes from the parsed text; an existing gap with the same TypeNum replaces the new
        // one so its value survives, and gaps no longer in the text are dropped.
        var posLuecke = list[i];
        var existingLuecke = Positionsluecken.FirstOrDefault(p => p.TypeNum == posLuecke.TypeNum);
        if(existingLuecke != null)
          posLuecke = existingLuecke;

        newPosLueckenCollection.Insert(i, posLuecke);
      }

      Positionsluecken = newPosLueckenCollection;
    }
    
    /// <summary>
    /// Prüfung ob alle Lücken für eine bestimmte Lückenform gefüllt sind. 
    /// </summary>
    /// <param name="lfm"></param>
    /// <param name="ptc"></param>
    /// <param name="plList"></param>
    /// <param name="getOptional"></param>
    /// <returns></returns>
    public bool AreAllLueckenFilled(Positionsluecke.Access lfm, PositionstextContent ptc, PositionslueckenList? plList, bool getOptional = false)
    {
      // A null plList means the position's own gaps. Every selected gap needs text, and a declared
      // short-text gap needs a Stichwortluecke.
      plList = GetAvailablePositionsLuecken(plList, lfm, getOptional);
      return plList.All(pl => !LargeString.IsEmpty(pl.Text)) && (!ptc.KurztextlueckeExists || !String.IsNullOrEmpty(Stichwortluecke));
    }

    public bool ArePosLueckenAvailable(Positionsluecke.Access lfm)
    {
      // Optional bidder gaps count here; with none found, a '*' in the keyword counts as a gap
      // except for bidder access.
      var p = GetAvailablePositionsLuecken(null, lfm, true).Count > 0;
      if (!p && lfm != Positionsluecke.Access.Bieterluecken)
        return Stichwort?.Contains('*') ?? false;
      return p;
    }

    private PositionslueckenList GetAvailablePositionsLuecken(PositionslueckenList? plListExternal, Positionsluecke.Access lfm, bool getOptionalLuecken)
    {
      // Ausschreiber access selects Al, Rw and Ab; Bieter access selects Bl and Ab, plus Bo when
      // optional gaps are wanted; any other access ignores the external list and returns all own
      // gaps.
      var source = lfm switch
      {
        Positionsluecke.Access.Ausschreiberluecken => (plListExternal ?? Positionsluecken).Where(l => (l.Typ == LueckenType.Al || l.Typ == LueckenType.Rw || l.Typ == LueckenType.Ab)).ToList(),
        Positionsluecke.Access.Bieterluecken =>       (plListExternal ?? Positionsluecken).Where(l => l.Typ == LueckenType.Bl || (getOptionalLuecken && l.Typ == LueckenType.Bo) || l.Typ == LueckenType.Ab).ToList(),
        _ =>                                          Positionsluecken.ToList()
      };
      var filteredPlList = new PositionslueckenList();
      foreach (var l in source)
        filteredPlList.Add(l);
      return filteredPlList;
    }
    #endregion
    /// <summary>
    /// Replaces the quantity with an empty one only when a unit is set and clears the keyword gap
    /// value.
    /// </summary>
    public void ResetInsertContent()
    {
      if(Einheit != null) Menge = new MengeClass();
      Stichwortluecke = null;
    }
  }
}
