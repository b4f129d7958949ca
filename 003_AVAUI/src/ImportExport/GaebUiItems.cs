/*
 * Turns parsed GAEB data into list items for the UI and into project metadata. Each GaebUiItem
 * subtype is built from one GAEB element: an item, a remark, a performance description, a markup
 * item or a category. It converts that element's description through Import.ToInternal, once as
 * memo text for display and once as internal text, and keeps the ancestor list the caller passes
 * in, which later gives its dotted number and its level. GaebAddText converts additional texts in
 * the same way but stands on its own. GaebProjectInfo copies a GAEB object's award and project
 * sections into a ProjektInfoGaeb. CreateProjectInfoObject has to run first, because it creates
 * the PInfoGaeb object that every instance Extract method then writes into.
 */
using LanbeVio;
using LanbeVio.AvaText;
using LanbeVio.AvaText.Gaeb;
using static LanbeVio.AvaText.ImageHandler;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using System.Collections.Generic;
using System.Linq;

namespace AVAUI.ImportExport;

/// <summary>
/// Base for all UI items. The subclass constructors fill the public fields, and Index and IsEqual
/// identify an item only by its SortOrder.
/// </summary>
public class GaebUiItem : IAvaCollectionItem, IAvaSortOrder
{
    public bool? Aktiv = true;
    /// <summary>
    /// Index formats this value as six zero-padded digits, so 42 becomes "000042". Values above
    /// 999999 give more digits.
    /// </summary>
    public int SortOrder;
    public string HexId;
    public string Number;
    public string Text;
    public LargeString OutlineText;
    public LargeString DetailText;
    public UiItemType Type;

    /// <summary>
    /// When position is true, the item's depth is ignored and maxlevel is returned as it is.
    /// Otherwise the level is the number of ancestors plus one, so an item with two parents is
    /// level 3.
    /// </summary>
    public int GetLevel(bool position, int maxlevel = 0)
    {
        if (position)
            return maxlevel;

        return Parents.Count + 1;
    }

    /// <summary>
    /// Constructors replace this empty list with the one the caller passes. Its order sets the
    /// order of the prefixes in DisplayNumber, and its count sets the level.
    /// </summary>
    public LinkedList<GaebUiItem> Parents = [];
    /// <summary>
    /// With memo set, the converted text is turned into memo form as well. A null conversion result
    /// skips that step and is returned as null.
    /// </summary>
    protected static string MlTxtToString(MLText ctgyLbltx, AvaError ae, bool memo)
    {
        var p = new ParseParams(null, ae);
        var result = Import.ToInternal(ctgyLbltx, p);
        if (memo && result != null)
            return Global.InternalToOemMemo(result, p);

        return result;
    }

    /// <summary>
    /// Returns "" when there is no complete text or no outline content. The graphics container and
    /// the gap list from the conversion are thrown away, so only the text is kept.
    /// </summary>
    protected static string DescriptionOutlineTextToString(Description description, AvaError ae, bool memo)
    {
        if (description?.completetext == null)
            return "";

        var p = new ParseParams(null, ae);

        if (description.completetext.outlinetext?.outltxt?.content != null)
        {
            LargeString result = Import.ToInternal(description.completetext.outlinetext.outltxt, p,
                new GraphicsContainer(), out PositionslueckenList _);

            if (memo)
                return Global.InternalToOemMemo(result, p);

            return result;
        }

        return "";
    }


    /// <summary>
    /// Returns "" without a complete text, otherwise passes detailtxt to the converter as it is.
    /// </summary>
    protected static LargeString DescriptionDetailToString(Description description, AvaError ae)
    {
        if (description?.completetext == null)
            return "";

        var p = new ParseParams(null, ae);
        return Import.ToInternal(description.completetext.detailtxt, p, new GraphicsContainer(), out PositionslueckenList _);
    }

    /// <summary>
    /// Puts each parent's number and then the item's own number together, with dots between them.
    /// For parents "01" and "02" with Number "0010" the result is "01.02.0010".
    /// </summary>
    public virtual string DisplayNumber
    {
        get
        {
            var result = new System.Text.StringBuilder();
            if (Parents != null)
            {
                foreach (var parent in Parents)
                    result.Append(parent.Number + ".");
            }
            result.Append(Number);

            // An empty own Number would leave a trailing dot, as in "01.02." becoming "01.02".
            // Only one final dot is removed.
            if (result.Length > 0 && result[^1] == '.')
                result.Remove(result.Length - 1, 1);
            return result.ToString();
        }
    }

    public string Index => SortOrder.ToString("000000");
    public string AlternativeSortOrder => HexId;

    /// <summary>
    /// Only Index is compared, so two items with the same SortOrder count as equal even when their
    /// HexIds differ.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        return Index == item.Index;
    }
}

public class GaebUiItemCollection : AvaCollection<GaebUiItem>
{
    public GaebUiItemCollection() : base(true)
    {
    }

    public GaebUiItemCollection(List<GaebUiItem> list) : base(list, true)
    {
    }

    protected override AvaCollection<GaebUiItem> GetCollectionConstructor()
    {
        return new GaebUiItemCollection();
    }

    /// <summary>
    /// Returns the same instance, so a copied collection shares its items with the original.
    /// </summary>
    protected override GaebUiItem Copy(GaebUiItem item)
    {
        return item;
    }

    /// <summary>
    /// Gives the deepest tree level. Enumerable.Max over ints throws InvalidOperationException when
    /// the collection is empty.
    /// </summary>
    public int MaxLevel()
    {
        return this.Max(g => g.GetLevel(false, 0));
    }
}

/// <summary>
/// A priced position. It carries the quantity, the unit, the unit price, its three components, a
/// cost group and any sub-descriptions.
/// </summary>
public class GaebUiItemPosition : GaebUiItem
{
    public EinheitClass Einheit;
    public Kostengruppe Kostengruppe;
    /// <summary>
    /// Set only in the constructor. A missing quantity becomes 0.
    /// </summary>
    public readonly decimal Menge;
    public decimal? Up;
    public decimal? UpComp1;
    public decimal? UpComp2;
    public decimal? UpComp3;
    public List<SubDescr> SubDescrList;

    public GaebUiItemPosition(DataControl dc, Item item, AvaError ae, LinkedList<GaebUiItem> parents)
    {
        Type = UiItemType.Item;
        HexId = item.id;
        // The number part and the index are simply joined, so "0010" and "A" give "0010A".
        Number = item.rnopart + item.rnoindex;
        // Text holds the memo form for display, while OutlineText keeps the internal form of the
        // same outline.
        Text = DescriptionOutlineTextToString(item.description, ae, true);
        OutlineText = DescriptionOutlineTextToString(item.description, ae, false);
        DetailText = DescriptionDetailToString(item.description, ae);
        Menge = item.qty ?? 0;
        Einheit = new EinheitClass(item.qu ?? "");
        Parents = parents;
        Up = item.up;
        UpComp1 = item.upcomp1;
        UpComp2 = item.upcomp2;
        UpComp3 = item.upcomp3;

        // Each catalog assignment whose catalog id is "CANKDEDI" loads the Din276 file and looks
        // up its code. If there are several such assignments, the last one decides Kostengruppe.
        if (item.listCtlgassign != null)
        {
            foreach (var curr in item.listCtlgassign)
                if (curr.ctlgid?.Equals("CANKDEDI") == true)
                {
                    KostengruppenManager.LoadFile("Din276", ae);
                    Kostengruppe = KostengruppenManager.GetKostengruppe(curr.ctlgcode);
                }
        }

        // Sub-descriptions are appended only when the list has entries, and they go after the main
        // detail text.
        SubDescrList = item.listSubdescr;
        if (SubDescrList != null && SubDescrList.Count > 0)
            AddSubDescriptions(ae);
    }

    /// <summary>
    /// Adds a header line, then one outline line in memo form and one detail block for each
    /// sub-description, in list order.
    /// </summary>
    private void AddSubDescriptions(AvaError ae)
    {
        DetailText += "\nSUB DESCRIPTIONS:";

        foreach (var subDescr in SubDescrList)
            DetailText += "\n" + DescriptionOutlineTextToString(subDescr.description, ae, true) +
                          "\n" + DescriptionDetailToString(subDescr.description, ae);
    }
}

/// <summary>
/// A remark or a performance description. It has no number of its own, and its displayed number is
/// a fixed label.
/// </summary>
public class GaebUiItemSupplement : GaebUiItem
{
    /// <summary>
    /// The details of all descriptions are joined with no separator. OutlineText is never set here,
    /// and DetailText stays unset when listDescription is null.
    /// </summary>
    public GaebUiItemSupplement(PerfDescr perfdescr, AvaError ae, LinkedList<GaebUiItem> parents)
    {
        Type = UiItemType.PerfDescr;
        HexId = perfdescr.id;
        Number = "";
        Text = perfdescr.perflbl;
        if (perfdescr.listDescription != null)
        {
            foreach (var d in perfdescr.listDescription)
                DetailText += DescriptionDetailToString(d, ae);
        }

        Parents = parents;
    }

    public GaebUiItemSupplement(Remark remark, AvaError ae, LinkedList<GaebUiItem> parents)
    {
        Type = UiItemType.Remark;
        HexId = remark.id;
        Number = "";
        Text = DescriptionOutlineTextToString(remark.description, ae, true);
        OutlineText = DescriptionOutlineTextToString(remark.description, ae, false);
        DetailText = DescriptionDetailToString(remark.description, ae);
        Parents = parents;
    }

    /// <summary>
    /// Ignores the parents and the Number field and picks a label by Type. Any other type gives "".
    /// </summary>
    public override string DisplayNumber
    {
        get
        {
            if (Type == UiItemType.PerfDescr)
                return "Ausführungsbeschreibung";
            if (Type == UiItemType.Remark)
                return "Hinweistext";
            return "";
        }
    }
}

/// <summary>
/// A markup item or a category heading. Both take their number from rnopart.
/// </summary>
public class GaebUiItemText : GaebUiItem
{
    public GaebUiItemText(MarkupItem mrkp, AvaError ae, LinkedList<GaebUiItem> parents)
    {
        Type = UiItemType.Markup;
        HexId = mrkp.id;
        Number = mrkp.rnopart;
        Text = DescriptionOutlineTextToString(mrkp.description, ae, true);
        OutlineText = DescriptionOutlineTextToString(mrkp.description, ae, false);
        DetailText = DescriptionDetailToString(mrkp.description, ae);
        Parents = parents;
    }

    /// <summary>
    /// Only the label is converted, so a category has no DetailText.
    /// </summary>
    public GaebUiItemText(BoQCtgy ctgy, AvaError ae, LinkedList<GaebUiItem> parents)
    {
        Type = UiItemType.BoQCtgy;
        HexId = ctgy.id;
        Number = ctgy.rnopart;
        Text = MlTxtToString(ctgy.lbltx, ae, true);
        OutlineText = MlTxtToString(ctgy.lbltx, ae, false);
        Parents = parents;
    }
}

/// <summary>
/// Holds one converted additional text. It does not derive from GaebUiItem, and its constructor
/// leaves Id unset.
/// </summary>
public class GaebAddText
{
    public string Id;
    public string Number;
    public string Text;
    public LargeString OutlineText;
    public LargeString DetailText;
    public UiItemType Type;

    /// <summary>
    /// Text is the plain-text form of the outline, while OutlineText keeps the internal form.
    /// </summary>
    public GaebAddText(AddText addText, AvaError ae)
    {
        Number = "";
        Text = Global.InternalToPlainText(MlTxtToString(addText.outline, ae), new ParseParams(null, ae));
        OutlineText = MlTxtToString(addText.outline, ae);
        DetailText = FTxtToString(addText.detail, ae);
        Type = UiItemType.AddText;
    }

    protected static string FTxtToString(FText ftext, AvaError ae)
    {
        var p = new ParseParams(null, ae);
        var ic = new GraphicsContainer();
        return Import.ToInternal(ftext, p, ic);
    }

    protected static string MlTxtToString(MLText ctgyLbltx, AvaError ae)
    {
        var p = new ParseParams(null, ae);
        return Import.ToInternal(ctgyLbltx, p);
    }
}

/// <summary>
/// Reads one GAEB document into a project-info object that starts from the given LV key data.
/// </summary>
internal class GaebProjectInfo(GAEB gaeb, LvKenndaten kenndaten)
{
    private GAEB _gaeb = gaeb;
    private LvKenndaten _kenndaten = kenndaten;

    public ProjektInfoGaeb PInfoGaeb;

    public void CreateProjectInfoObject()
    {
        PInfoGaeb = new ProjektInfoGaeb(_kenndaten);
        ExtractProjectInfo();
        ExtractVergabeInfo();
        ExtractAuftraggeber();
        ExtractRequester();
        ExtractBieter();
        ExtractConstructionAndNotificationSite();
    }

    /// <summary>
    /// Each site adds its construction site to the list. The notification site is overwritten on
    /// every pass, so only the last site's one remains, and a site without notifsite leaves an
    /// empty SiteGaeb.
    /// </summary>
    public void ExtractConstructionAndNotificationSite()
    {
        if (_gaeb.award?.listSite == null)
            return;
        PInfoGaeb.Ausfuehrungsorte = new SiteGaebCollection();
        PInfoGaeb.Benachrichtungsort = new SiteGaeb();

        foreach (var site in _gaeb.award.listSite)
        {
            PInfoGaeb.Ausfuehrungsorte.Add(ExtractConstructionSite(site.cnstsite));
            PInfoGaeb.Benachrichtungsort = ExtractNotificationSite(site.notifsite);
        }
    }

    /// <summary>
    /// A null site gives an empty SiteGaeb instead of null. ExtractNotificationSite below follows
    /// the same pattern.
    /// </summary>
    public static SiteGaeb ExtractConstructionSite(CnstSite cSite)
    {
        var bauort = new SiteGaeb();
        if (cSite == null)
            return bauort;

        bauort.Adressdaten = ExtractAddress(cSite.address);
        bauort.FirmenName = cSite.address?.name1;
        bauort.SiteId = cSite.cnstsiteidno;
        bauort.SiteName = cSite.cnstsitename;
        return bauort;
    }

    public static SiteGaeb ExtractNotificationSite(NotifSite nSite)
    {
        var result = new SiteGaeb();
        if (nSite == null)
            return result;

        result.Adressdaten = ExtractAddress(nSite.address);
        result.FirmenName = nSite.address?.name1;
        result.SiteId = nSite.notifsiteidno;
        result.SiteName = nSite.notifsitename;
        return result;
    }

    /// <summary>
    /// Leaves Bieter unchanged when the award has no contractor. The firm name is set only when an
    /// address exists.
    /// </summary>
    public void ExtractBieter()
    {
        if (_gaeb.award?.ctr == null)
            return;
        BieterGaeb ctr = new()
        {
            Adressdaten = ExtractAddress(_gaeb.award.ctr.address)
        };
        if (_gaeb.award.ctr.address != null)
            ctr.FirmenName = _gaeb.award.ctr.address.name1;
        ctr.DvNumber = _gaeb.award.ctr.dpno;
        ctr.BieterNumber = _gaeb.award.ctr.bidderno;
        if (_gaeb.award.ctr.sctype != null)
            ctr.ArtDerLeistung = (ProjektInfoGaeb.ArtDerLeistung)(int)(_gaeb.award.ctr.sctype.Value + 1);
        ctr.VergabeNumber = _gaeb.award.ctr.awardno;
        ctr.Berufsgenossenschaft = InsasToBerufsgenossenschaft(_gaeb.award.ctr.insas);
        PInfoGaeb.Bieter = ctr;
    }

    /// <summary>
    /// A missing insurance block gives an empty Berufsgenossenschaft, not null.
    /// </summary>
    public static Berufsgenossenschaft InsasToBerufsgenossenschaft(InsAs bgInfo)
    {
        var result = new Berufsgenossenschaft();
        if (bgInfo == null)
            return result;
        result.Bezeichnung = bgInfo.insasname;
        result.Mitgliedsnummer = bgInfo.insasno;
        // The membership date is set only when insasdate is present.
        if (bgInfo.insasdate != null)
            result.MitgliedSince = new AvaDateTime(bgInfo.insasdate.dt, false);
        return result;
    }

    /// <summary>
    /// Bedarfstraeger stays unset when there is no requester list. Otherwise it gets one entry per
    /// requester, in order.
    /// </summary>
    public void ExtractRequester()
    {
        if (_gaeb.award?.listRequester == null)
            return;
        PInfoGaeb.Bedarfstraeger = new BedarfstraegerGaebCollection();
        foreach (var req in _gaeb.award.listRequester)
        {
            var result = new BedarfstraegerGaeb
            {
                Adressdaten = ExtractAddress(req.address),
                BedarfstraegerName = req.requestname,
                BedarfstraegerId = req.requestidno
            };
            PInfoGaeb.Bedarfstraeger.Add(result);
        }
    }

    /// <summary>
    /// Auftraggeber is always assigned. Without an owner section it is an empty AuftraggeberGaeb.
    /// </summary>
    public void ExtractAuftraggeber()
    {
        AuftraggeberGaeb result = new();

        if (_gaeb.award?.own != null)
        {
            result.DvNumber = _gaeb.award.own.dpno;
            result.DebitorenNumber = _gaeb.award.own.acctrecno;
            result.FirmenName = _gaeb.award.own.address?.name1;
            result.Adressdaten = ExtractAddress(_gaeb.award.own.address);
            result.VergabeNumber = _gaeb.award.own.awardno;
        }

        PInfoGaeb.Auftraggeber = result;
    }

    /// <summary>
    /// Copies only the postal and contact fields. name1 is not copied here, so each caller sets
    /// FirmenName itself.
    /// </summary>
    public static LanbeVio.DataTypes.Contact.Address ExtractAddress(LanbeVio.FileOperations.Dtr.Gaeb.Def.Address address)
    {
        var result = new LanbeVio.DataTypes.Contact.Address();

        if (address == null)
            return result;

        result.Strasse = address.street;
        result.Postleitzahl = address.pcode;
        result.Ort = address.city;
        result.Land = address.country;
        result.EmailAdresse = address.email;
        result.TelefonNummer = address.phone;
        result.FaxNummer = address.fax;

        return result;
    }

    public void ExtractProjectInfo()
    {
        // The LV's code and designation, which the export writes as the BoQ's name and label.
        PInfoGaeb.LvName = _gaeb.award?.boq?.boqinfo?.name ?? PInfoGaeb.LvName;
        PInfoGaeb.LvBezeichnung = _gaeb.award?.boq?.boqinfo?.lblboq ?? PInfoGaeb.LvBezeichnung;
        // The LV name and designation keep their earlier values when the BoQ lacks them. Without
        // prjinfo the project fields are left untouched.
        if (_gaeb.prjinfo == null)
            return;

        PInfoGaeb.ProjektName = _gaeb.prjinfo.nameprj;
        PInfoGaeb.ProjektBezeichnung = _gaeb.prjinfo.lblprj;
        PInfoGaeb.Currency = _gaeb.prjinfo.cur;
    }

    /// <summary>
    /// VergabeInfo is always replaced, and it is empty when the award has no award info. Only the
    /// opening date, which carries a time, passes true to AvaDateTime.
    /// </summary>
    public void ExtractVergabeInfo()
    {
        VergabeinformationGaeb result = new();
        var awardinfo = _gaeb.award;
        if (awardinfo?.awardinfo != null)
        {
            if (_gaeb.award.awardinfo.cnststart != null)
                result.AusfuehrungBeginn = new AvaDateTime(_gaeb.award.awardinfo.cnststart.dt, false);
            if (_gaeb.award.awardinfo.cnstend != null)
                result.AusfuehrungEnde = new AvaDateTime(_gaeb.award.awardinfo.cnstend.dt, false);
            if (_gaeb.award.awardinfo.evalend != null)
                result.Zuschlagsfrist = new AvaDateTime(_gaeb.award.awardinfo.evalend.dt, false);
            if (_gaeb.award.awardinfo.opendate != null)
            {
                // The time of day comes from opentime, and a missing opentime gives midnight. Date
                // parts and time parts are combined, so a 2024-05-03 date with 10:30 opentime gives
                // 10:30 on that day.
                System.DateTime a = _gaeb.award.awardinfo.opendate.dt.Date + (_gaeb.award.awardinfo.opentime?.dt.TimeOfDay ?? System.TimeSpan.Zero);
                result.Eroeffnungstermin = new AvaDateTime(a, true);
            }

            result.Abgabeort = _gaeb.award.awardinfo.submloc;
            if (_gaeb.award.awardinfo.cat != null)
                result.VergabeArt = (ProjektInfoGaeb.Vergabeart)(int)(_gaeb.award.awardinfo.cat.Value + 1);
            result.Auftragsnummer = _gaeb.award.awardinfo.contrno;
            if (_gaeb.award.awardinfo.contrdate != null)
                result.Auftragsdatum = new AvaDateTime(_gaeb.award.awardinfo.contrdate.dt, false);
        }

        PInfoGaeb.VergabeInfo = result;
    }
}
