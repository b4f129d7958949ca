/*
 * Holds one position text as a main content plus numbered alternative contents, on top of the
 * text-index fields it inherits. Every getter and setter goes through GetContentObject, which maps
 * alternative id 0 to the main content. Getters fall back to the main content for an unknown id,
 * while setters first create a missing alternative as a copy of the main content. Translated
 * values are read from a content's Translations by language id, and an empty id means the
 * untranslated value. The copy constructor and the Update methods copy index fields, contents and
 * change log from another instance, while IncreasePosTyp and GetBasePosition fill or clear the
 * index fields level by level.
 */
using LanbeVio.DataTypes.Localization.PosTranslation;
namespace LanbeVio.DataTypes.Pos;

/// <summary>
///     Class to combine functionality and data of the LB's and LV's
/// </summary>
public class Positionstext : Text.TextIndexClass
{
    /// <summary>
    /// Main content, the one returned for alternative id 0.
    /// </summary>
    private Text.PositionstextContent _content;
    /// <summary>
    /// Alternative contents looked up by their Id. Each constructor fills this field and _content,
    /// either through InitializeDefaultValues or through UpdatePositionstextAttributes.
    /// </summary>
    private Text.PositionstextContentCollection _altContent;
    public Text.TextChangeLog PositionChangeLog;
    /// <summary>
    /// Starts at 0, the main content's id, and is carried over by
    /// UpdatePositionstextPerPositionstext.
    /// </summary>
    public int RecentSelectedContentId;

    public Positionstext()
        => InitializeDefaultValues();

    public Positionstext(Text.TextIndexClass ti) : base(ti)
        => InitializeDefaultValues();

    /// <summary>
    /// Sets every index level from the arguments. The chained parameterless constructor has already
    /// created the empty contents and the change log.
    /// </summary>
    public Positionstext(Lb.Leistungsbuch? leistungsbuch,
        string? leistungsgruppe,
        string? unterleistungsgruppe,
        string? uUnterleistungsgruppe,
        string? uuUnterleistungsgruppe,
        string? uuuUnterleistungsgruppe,
        string? grundpositionsnummer,
        string? folgepositionsnummer,
        bool ungeteiltePosition = false) : this()
    {
        Leistungsbuch = leistungsbuch;
        Leistungsgruppe = leistungsgruppe;
        Unterleistungsgruppe = unterleistungsgruppe;
        UUnterleistungsgruppe = uUnterleistungsgruppe;
        UuUnterleistungsgruppe = uuUnterleistungsgruppe;
        UuuUnterleistungsgruppe = uuuUnterleistungsgruppe;
        Grundpositionsnummer = grundpositionsnummer;
        Folgepositionsnummer = folgepositionsnummer;
        UngeteiltePosition = ungeteiltePosition;
        InitializeDefaultValues();
    }

    /// <summary>
    /// True when this text equals the default text that LogicItemLoad.InitializeDefaultPt builds
    /// for it, compared by IsEqual below: index fields, main content and alternatives.
    /// </summary>
    public bool IsDefaultPosition => Logics.LogicItemLoad.InitializeDefaultPt(this).IsEqual(this);

    /// <summary>
    /// With i = 0 the lowest free id from 1 to 998 is used and returned; e.g. with ids 1 and 2
    /// taken, ptc is stored under 3 and 3 is returned. If all of 1 to 998 are taken, the loop ends
    /// and 999 is returned with nothing added. With a given i, ptc is added only if that id is
    /// free, and i is returned either way.
    /// </summary>
    public int AddAlternativeText(Text.PositionstextContent ptc, int i = 0)
    {
        if (i == 0)
        {
            i = 1;
            while (i < 999)
            {
                if (!_altContent.Contains(i))
                {
                    _altContent.Add(i, ptc);
                    return i;
                }

                i++;
            }
        }
        else
        {
            if (!_altContent.Contains(i))
            {
                _altContent.Add(i, ptc);
            }
        }
        return i;
    }

    /// <summary>
    /// Removes the alternative with the given id. Removing id 0 instead promotes the first
    /// remaining alternative to be the main content.
    /// </summary>
    public void RemoveAlternativeText(int id, Project.ILvManagement lvm)
    {
        _altContent.Remove(id);

        // remove link from Position
        if (id == 0)
        {
            // The new main id is read before _content is replaced; the promoted alternative is
            // then taken out of the collection.
            var newPrimeId = _altContent.FirstOrDefault()?.Id ?? 0;
            _content = _altContent.First();
            _altContent.Remove(newPrimeId);
            // Positions in lvm with this text index that pointed at the promoted alternative now
            // point at id 0, where that text now lives.
            var positions = lvm.Positions.Where(pos => pos.TextIndex == TextIndex && newPrimeId == pos.ContentId);
            foreach (var p in positions)
            {
                p.ContentId = 0;
            }
        }
    }

    /// <summary>
    /// Copy constructor. It does not call InitializeDefaultValues because
    /// UpdatePositionstextPerPositionstext sets the contents, change log and selection id from pt.
    /// </summary>
    public Positionstext(Positionstext pt) => UpdatePositionstextPerPositionstext(pt);

    /// <summary>
    /// Returns the collection itself, so a caller's changes act on this instance. The main content
    /// is not part of it.
    /// </summary>
    public Text.PositionstextContentCollection GetContentAlternatives()
    {
        return _altContent;
    }

    /// <summary>
    /// Reads through GetContentObject, so an unknown alt yields the main content's text. An empty
    /// sprachId gives the untranslated Kurztext. A language with no translation gives an empty
    /// string rather than the untranslated text.
    /// </summary>
    public string GetKurztext(int alt = 0, string sprachId = "")
    {
        var content = GetContentObject(alt);
        if (string.IsNullOrEmpty(sprachId))
        {
            return (string)content.Kurztext;
        }

        if (content.Translations.Contains(sprachId))
        {
            return ((TranslationPostext)content.Translations[sprachId]).Kurztext;
        }
        return "";
    }

    /// <summary>
    /// When the Kurztext is empty and the flag is set, the first line of the Langtext stands in. On
    /// return the flag tells whether the Langtext was used: it is true in that case and false
    /// whenever the Kurztext itself is returned.
    /// </summary>
    public string GetKurztextDgvDisplay(int alt, string sprachId, ref bool showLangtextOnEmptyStichwort, Error.AvaError ae)
    {
        var kurztext = GetKurztext(alt, sprachId);

        if (string.IsNullOrEmpty(kurztext) & showLangtextOnEmptyStichwort)
        {
            //display stichwort = first line of langtext
            kurztext = AvaText.Global.InternalToOemMemo(GetLangtext(alt), new AvaText.ParseParams(this, ae));
            // The Langtext is read without sprachId, so the untranslated Langtext is shown even
            // when a translated Kurztext was asked for.
            var index = kurztext.IndexOfAny(['\r', '\n']);
            // The check is index > 0, not >= 0. So 'Abc\r\nDef' gives 'Abc [...]', while a text
            // that starts with a line break is returned whole.
            if (index > 0)
            {
                showLangtextOnEmptyStichwort = true;
                return kurztext[..index] + " [...]";
            }
            showLangtextOnEmptyStichwort = true;
            return kurztext;
        }
        showLangtextOnEmptyStichwort = false;
        return kurztext;
    }

    /// <summary>
    /// Id 0 for the main content comes first, then the alternatives' ids in collection order; e.g.
    /// alternatives 2 and 5 give [0, 2, 5].
    /// </summary>
    public List<int> GetContentIds()
    {
        List<int> ids = [0];
        ids.AddRange([.. _altContent.Select(ac => ac.Id)]);
        return ids;
    }

    /// <summary>
    /// Setters call GetContentObject with allowCreate. Writing to an unknown alt therefore first
    /// adds that alternative as a copy of the main content, then overwrites the one field.
    /// </summary>
    public void SetKurztext(string s, int alt = 0) => GetContentObject(alt, true).Kurztext = s;

    /// <summary>
    /// Unlike Kurztext, Langtext and Kommentar, a missing translation falls back to the
    /// untranslated Einheit instead of an empty value.
    /// </summary>
    public Attributes.EinheitClass GetEinheit(int alt = 0, string sprachId = "")
    {
        var content = GetContentObject(alt);
        if (!string.IsNullOrEmpty(sprachId) && content.Translations.Contains(sprachId))
        {
            return ((TranslationPostext)content.Translations[sprachId]).Einheit;
        }
        return content.Einheit;
    }

    public void SetEinheit(Attributes.EinheitClass eh, int alt = 0) => GetContentObject(alt, true).Einheit = eh;

    public string GetLangtext(int alt = 0, string sprachId = "")
    {
        var content = GetContentObject(alt);
        if (string.IsNullOrEmpty(sprachId))
        {
            return (string)content.Langtext!;
        }

        if (content.Translations.Contains(sprachId))
        {
            return ((TranslationPostext)content.Translations[sprachId]).Langtext;
        }

        return "";
    }

    public void SetLangtext(Text.LargeString s, int alt = 0) => GetContentObject(alt, true).Langtext = s;

    /// <summary>
    /// The '&lt;br /&gt;' separator is added even when the Langtext is empty, so appending 'a' to
    /// '' gives '&lt;br /&gt;a'. A missing alternative is created first.
    /// </summary>
    public void AppendLangtext(Text.LargeString s, int alt = 0)
    {
        var content = GetContentObject(alt, true);
        content.Langtext = (string)content.Langtext! + "<br />" + s;
    }

    /// <summary>
    /// km picks which part of the comment is returned. A language with no translation gives an
    /// empty string.
    /// </summary>
    public string GetKommentar(Text.Kommentar.Mode km, int alt, string sprachId = "")
    {
        var content = GetContentObject(alt);
        if (string.IsNullOrEmpty(sprachId))
        {
            return content.Kommentar.GetKommentar(km);
        }

        if (content.Translations.Contains(sprachId))
        {
            return ((TranslationPostext)content.Translations[sprachId]).Kommentar.GetKommentar(km);
        }
        return "";
    }

    public void SetKommentar(Text.LargeString s, Text.Kommentar.Mode km, int alt = 0) => GetContentObject(alt, true).Kommentar.SetKommentar(s, km);

    public bool GetRegieposition(int alt) => GetContentObject(alt).IsRegieposition;

    public void SetRegieposition(bool b, int alt = 0) => GetContentObject(alt, true).IsRegieposition = b;

    /// <summary>
    /// An unknown altpos checks the main content's translations.
    /// </summary>
    public bool IsTranslationExisting(int altpos, string sprachId) => GetContentObject(altpos).Translations.Contains(sprachId);

    /// <summary>
    /// Public read access. It never creates an alternative, and it falls back to the main content
    /// for an id that is not present.
    /// </summary>
    public Text.PositionstextContent GetContentObject(int alt = 0)
        => GetContentObject(alt, false);

    /// <summary>
    /// alt 0 always gives the main content. For any other missing id, a read returns the main
    /// content; with allowCreate a new alternative with Id = alt, copied from the main content, is
    /// added and returned. E.g. with alternatives 1 and 2, reading alt 3 returns _content, while
    /// writing alt 3 adds alternative 3.
    /// </summary>
    private Text.PositionstextContent GetContentObject(int alt, bool allowCreate)
    {
        if (alt == 0 || !allowCreate && !_altContent.Contains(alt))
        {
            return _content;
        }
        if (allowCreate && !_altContent.Contains(alt))
        {
            // A new alternative starts from the main content's values, so after one set call its
            // other fields still match the main content.
            _altContent.Add(new Text.PositionstextContent(_content) { Id = alt });
        }
        return _altContent.GetItem(alt);
    }

    /// <summary>
    /// Copies field by field through the setters rather than storing ptc. The target alternative is
    /// created if missing, and its Id and Translations stay as they were. The Pre and Post comments
    /// are copied separately.
    /// </summary>
    public void SetContent(Text.PositionstextContent ptc, int alt = 0)
    {
        SetKurztext(ptc.Kurztext, alt);
        SetEinheit(ptc.Einheit, alt);
        SetRegieposition(ptc.IsRegieposition, alt);
        SetLangtext(ptc.Langtext, alt);
        SetKommentar((Text.LargeString)ptc.Kommentar.GetKommentar(Text.Kommentar.Mode.Pre), Text.Kommentar.Mode.Pre, alt);
        SetKommentar((Text.LargeString)ptc.Kommentar.GetKommentar(Text.Kommentar.Mode.Post), Text.Kommentar.Mode.Post, alt);
    }

    /// <summary>
    /// Builds a TranslationPostext whose comment is stored in Full mode and passes it to
    /// UpdateTranslation of the chosen content. The content is read without allowCreate, so an
    /// unknown altpos puts the translation on the main content.
    /// </summary>
    public void SetTranslation(Text.LargeString langtext, string kurztext, Attributes.EinheitClass einheit, Text.LargeString kommentar, int altpos, string sprachId)
    {
        var item = new Localization.PosTranslation.TranslationPostext
        {
            SprachId = sprachId,
            Langtext = langtext,
            Kurztext = kurztext,
            Einheit = einheit
        };
        var newKommentar = new Text.Kommentar();
        newKommentar.SetKommentar(kommentar, Text.Kommentar.Mode.Full);
        item.Kommentar = newKommentar;
        GetContentObject(altpos).UpdateTranslation(item);
    }

    /// <summary>
    /// Resets the contents, the change log and the selection id. Every constructor except the copy
    /// constructor reaches this method.
    /// </summary>
    private void InitializeDefaultValues()
    {
        //Initialize
        _content = new Text.PositionstextContent();
        _altContent = [];

        PositionChangeLog = new Text.TextChangeLog();
        RecentSelectedContentId = 0;
    }

    public void UpdatePositionstextPerPositionstext(Positionstext pt)
    {
        UpdatePositionstextPerTextIndex(pt);
        UpdatePositionstextAttributes(pt);
        // A new TextChangeLog is built from pt's log instead of holding pt's object.
        PositionChangeLog = new Text.TextChangeLog(pt.PositionChangeLog);
        RecentSelectedContentId = pt.RecentSelectedContentId;
    }

    public void UpdatePositionstextAttributes(Positionstext pt)
    {
        // A new main content object is built from pt's, so the two instances don't hold the same
        // main content. The alternatives come from Copy on pt's collection.
        _content = new Text.PositionstextContent(pt._content);
        _altContent = pt._altContent.Copy();
    }

    /// <summary>
    /// Copies each index level plus UngeteiltePosition and Herkunft. The contents are left as they
    /// are.
    /// </summary>
    public void UpdatePositionstextPerTextIndex(Text.TextIndexClass ti)
    {
        Leistungsbuch = ti.Leistungsbuch;
        Leistungsgruppe = ti.Leistungsgruppe;
        Unterleistungsgruppe = ti.Unterleistungsgruppe;
        UUnterleistungsgruppe = ti.UUnterleistungsgruppe;
        UuUnterleistungsgruppe = ti.UuUnterleistungsgruppe;
        UuuUnterleistungsgruppe = ti.UuuUnterleistungsgruppe;
        Grundpositionsnummer = ti.Grundpositionsnummer;
        Folgepositionsnummer = ti.Folgepositionsnummer;
        UngeteiltePosition = ti.UngeteiltePosition;
        Herkunft = ti.Herkunft;
    }

    /// <summary>
    /// Writes the index fields, Stichwort, Einheit and Regie flag of lp into the content named by
    /// lp.ContentId, creating that alternative from the main content if it is missing. Langtext and
    /// comments are not touched.
    /// </summary>
    public void UpdatePositionstextPerLeistungsposition(LeistungsPosition lp)
    {
        UpdatePositionstextPerTextIndex(lp);
        SetKurztext(lp.Stichwort, lp.ContentId);
        SetEinheit(lp.Einheit, lp.ContentId);
        SetRegieposition(lp.IsRegiePosition, lp.ContentId);
    }

    /// <summary>
    /// Equal only when the base index fields match, the main contents match, and item i of this
    /// text's alternatives matches item i of pt's for each i below pt's count. Having fewer
    /// alternatives than pt gives false.
    /// </summary>
    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not Positionstext pt || !base.IsEqual(pt))
        {
            return false;
        }

        if (!_content.IsEqual(pt._content, this))
        {
            return false;
        }

        for (var i = 0; i < pt._altContent.Count; i++)
        {
            if (_altContent.Count > i)
            {
                if (!_altContent[i].IsEqual(pt._altContent[i], this))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Searches this text's contents for ptNew's main content. It returns 0 when the main content
    /// matches, the Id of the first matching alternative otherwise, and -1 if none matches. ptNew's
    /// own alternatives are never examined.
    /// </summary>
    public int IsPositionstextEqual(Positionstext ptNew, bool ignoreLt = false, bool ignoreComment = false)
    {
        if (_content.IsEqual(ptNew._content, this, ignoreLt, ignoreComment))
        {
            return 0;
        }
        foreach (var pc in GetContentAlternatives())
        {
            if (pc.IsEqual(ptNew._content, this, ignoreLt, ignoreComment))
            {
                return pc.Id;
            }
        }
        return -1;
    }

    /// <summary>
    /// Compares this text's chosen content with ptNew's main content. An unknown currentAlt
    /// compares the main content instead.
    /// </summary>
    public bool IsKurztextEqual(Positionstext ptNew, int currentAlt = 0) => GetContentObject(currentAlt).IsKurztextEqual(ptNew.GetContentObject(0));

    public bool IsLangtextEqual(Positionstext ptNew, int currentAlt = 0, bool ignoreImages = false, bool ignoreLueckenContent = false) => GetContentObject(currentAlt).IsLangtextEqual(ptNew.GetContentObject(0), this, ignoreImages, ignoreLueckenContent);

    public bool IsEinheitEqual(Positionstext ptNew, int currentAlt) => GetContentObject(currentAlt).IsEinheitEqual(ptNew.GetContentObject(0));

    /// <summary>
    /// Writes the structure default into the first level below the current Typ whose length in the
    /// Leistungsbuch structure is non-zero, then stops. E.g. for Typ Ulg (rank 2), Lg and Ulg are
    /// passed over because their rank is not above 2. If UUlg has length 0 it is skipped too, and
    /// UuUlg gets the default if its length is set.
    /// </summary>
    public void IncreasePosTyp()
    {
        //If posTyp is lower then folgeposition, the level of the pt should be increased
        if (Typ == Enums.PosTyp.Folgeposition ||
            Typ == Enums.PosTyp.UngeteiltePosition)
        {
            return;
        }
        // Ranks in index order, from None at 0 to Folgeposition at 7. Grundposition and
        // UngeteiltePosition share rank 6.
        Dictionary<Enums.PosTyp, int> posTypValueMapping = new() {
            { Enums.PosTyp.None, 0 },
            { Enums.PosTyp.Lg, 1 },
            { Enums.PosTyp.Ulg, 2 },
            { Enums.PosTyp.UUlg, 3 },
            { Enums.PosTyp.UuUlg, 4 },
            { Enums.PosTyp.UuuUlg, 5 },
            { Enums.PosTyp.Grundposition, 6 },
            { Enums.PosTyp.UngeteiltePosition, 6 },
            { Enums.PosTyp.Folgeposition, 7 },
        };

        var startId = posTypValueMapping[Typ];

        if (ProcessStructureItem(ref Leistungsgruppe!, startId, posTypValueMapping[Enums.PosTyp.Lg], Leistungsbuch!.Structure.GetItem(Enums.PosTyp.Lg)))
        {
            return;
        }
        if (ProcessStructureItem(ref Unterleistungsgruppe, startId, posTypValueMapping[Enums.PosTyp.Ulg], Leistungsbuch!.Structure.GetItem(Enums.PosTyp.Ulg)))
        {
            return;
        }
        if (ProcessStructureItem(ref UUnterleistungsgruppe, startId, posTypValueMapping[Enums.PosTyp.UUlg], Leistungsbuch!.Structure.GetItem(Enums.PosTyp.UUlg)))
        {
            return;
        }
        if (ProcessStructureItem(ref UuUnterleistungsgruppe, startId, posTypValueMapping[Enums.PosTyp.UuUlg], Leistungsbuch!.Structure.GetItem(Enums.PosTyp.UuUlg)))
        {
            return;
        }
        if (ProcessStructureItem(ref UuuUnterleistungsgruppe, startId, posTypValueMapping[Enums.PosTyp.UuuUlg], Leistungsbuch!.Structure.GetItem(Enums.PosTyp.UuuUlg)))
        {
            return;
        }
        if (ProcessStructureItem(ref Grundpositionsnummer!, startId, posTypValueMapping[Enums.PosTyp.Grundposition], Leistungsbuch!.Structure.GetItem(Enums.PosTyp.Grundposition)))
        {
            return;
        }
        ProcessStructureItem(ref Folgepositionsnummer!, startId, posTypValueMapping[Enums.PosTyp.Folgeposition], Leistungsbuch!.Structure.GetItem(Enums.PosTyp.Folgeposition));
    }

    /// <summary>
    /// Returns false and leaves field unchanged when the level's rank is not above startId or its
    /// structure length is 0. Otherwise it writes the structure default into field and returns
    /// true, which ends the walk in IncreasePosTyp.
    /// </summary>
    private static bool ProcessStructureItem(ref string field, int startId, int structureId, Lb.PosNumberStructureItem? psi)
    {
        if (startId >= structureId || psi!.Length == 0)
        {
            return false;
        }
        field = psi.GetStructureDefaultValue();
        return true;
    }

    #region XmlPrint
    /// <summary>
    /// Kurztext and Langtext are passed through SecurityElement.Escape. The Langtext is escaped
    /// before InternalToOemMemo runs on it, and the Einheit is formatted for Norm A2063.
    /// </summary>
    public string GetXmlPrintContent(int alt, Error.AvaError ae)
    {
        var pp = new AvaText.ParseParams(this, ae);
        return "<u>Kurztext : </u>" + System.Security.SecurityElement.Escape(GetKurztext(alt)) + "<br />"
            + "<u>Langtext: </u>" + AvaText.Global.InternalToOemMemo(System.Security.SecurityElement.Escape(GetLangtext(alt)), pp) + "<br />"
            + "<u>Einheit: </u>" + Attributes.EinheitClass.ToString(GetEinheit(alt), Project.Enums.Norm.A2063) + "<br />";
    }

    #endregion

    #region Origin

    /// <summary>
    /// Looks up the text in this order. Unless prioritizeZusatz is set, the text from
    /// GetPositionstextStamm comes first, then GetPositionstext if that gave nothing. For origin
    /// Deleted, an entry in lvm's Zusatzpositionen trash bin wins. Otherwise a Zusatzposition with
    /// the same index replaces the result when nothing was found, when prioritizeZusatz is set or
    /// when origin is DifferentZusatz. If nothing is found at all, a default text for the index is
    /// built.
    /// </summary>
    public static Positionstext GetContentFromOrigin(Logics.PosTextManager ptm, Project.ILvManagement lvm, Text.TextIndexClass textIndex, Lb.Leistungsbuch lb, Enums.ContentOrigin origin, Error.AvaError ae, bool prioritizeZusatz = false)
    {
        // lb is set on a copy, not on the caller's textIndex.
        var ti = new Text.TextIndexClass(textIndex)
        {
            Leistungsbuch = lb
        };

        Positionstext pt = null;
        if (!prioritizeZusatz)
        {
            pt = ptm.GetPositionstextStamm(ti, ae, true);
        }
        if (pt == null)
        {
            pt = ptm.GetPositionstext(lvm, ti, ae, false);
        }

        if (origin == Enums.ContentOrigin.Deleted)
        {
            pt = lvm.ZusatzpositionenTrashBin.Contains(ti.TextIndex) ? lvm.ZusatzpositionenTrashBin[ti.TextIndex] : pt;
        }
        else if (lvm.Zusatzpositionen.Contains(ti.TextIndex))
        {
            if (pt == null || prioritizeZusatz || origin == Enums.ContentOrigin.DifferentZusatz)
            {
                pt = lvm.Zusatzpositionen[ti.TextIndex];
            }
        }

        return pt ?? Logics.LogicItemLoad.InitializeDefaultPt(ti);
    }
    #endregion

    /// <summary>
    /// Cuts this text's index down to targetLevel and returns the collection's entry for the
    /// resulting TextIndex. It returns null when no such index can be formed or the collection has
    /// no entry for it.
    /// </summary>
    public Positionstext? GetBasePositionFromCollection(int targetLevel, PositionstextCollection collection)
    {
        var basePos = this.GetBasePosition(targetLevel);
        return basePos != null && collection.Contains(basePos.TextIndex) ? collection[basePos.TextIndex] : null;
    }

    /// <summary>
    /// Works on a copy, clearing index fields from Folgepositionsnummer upward and checking
    /// GetLevel after each step. The copy is returned as soon as its level equals targetLevel. A
    /// target above the current level, or one still not reached after Leistungsgruppe is cleared,
    /// gives null.
    /// </summary>
    private Text.TextIndexClass? GetBasePosition(int targetLevel)
    {
        var tiCopy = new Text.TextIndexClass(this);
        if (targetLevel > tiCopy.GetLevel())
        {
            return null;
        }
        if(targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        tiCopy.Folgepositionsnummer = "";
        if (targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        tiCopy.Grundpositionsnummer = "";
        if (targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        tiCopy.UuuUnterleistungsgruppe = "";
        if (targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        tiCopy.UuUnterleistungsgruppe = "";
        if (targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        tiCopy.UUnterleistungsgruppe = "";
        if (targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        tiCopy.Unterleistungsgruppe = "";
        if (targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        tiCopy.Leistungsgruppe = "";
        if (targetLevel == tiCopy.GetLevel())
        {
            return tiCopy;
        }
        return null;
    }
}
