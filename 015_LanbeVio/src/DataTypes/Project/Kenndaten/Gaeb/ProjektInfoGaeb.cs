/*
 * Gathers GAEB project settings in its own fields, while LvName, ProjektBezeichnung, LvBezeichnung
 * and LvBearbeitungsStand read and write through to the owning LvKenndaten. The public constructor
 * chains to the private one for defaults and then stores the parent. The copy constructor rebuilds
 * the owned parts but shares the parent. IsEmpty and IsEqual both read the forwarded properties,
 * so they need a parent to be set.
 */
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Pos.Text;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Project.Kenndaten.Gaeb
{
    /// <summary>
    /// die gesamte Projekteinstellungen == die "owttagInfo"
    /// 
    /// soll die "Projektsachen" und die ".../Projekt/*" Einstellungen vereinen
    /// </summary>
    [Serializable]
    public class ProjektInfoGaeb
    {
        public String ProjektName;

        public CommonProcurementVocabularyCollection CpvList;
        public LargeString ProjektBeschreibung;
        public VergabeinformationGaeb VergabeInfo;
        public AuftraggeberGaeb Auftraggeber;
        public BedarfstraegerGaebCollection Bedarfstraeger;
        public BieterGaeb Bieter;
        public SiteGaebCollection Ausfuehrungsorte;
        public SiteGaeb Benachrichtungsort;
        public string Currency;

        public bool EnableBieterKommentar;
        public bool EnableNebenangebot;

        public LargeString ZusatzText;

        /// <summary>
        /// The owning LvKenndaten; the four forwarding properties dereference it without a null
        /// check, and being readonly it can only be set in a constructor.
        /// </summary>
        private readonly LvKenndaten _parent;

        /// <summary>
        /// Backed by the parent's LvCode, not by a field here, so every ProjektInfoGaeb sharing
        /// that parent sees the same value.
        /// </summary>
        public string LvName
        {
            get => _parent.LvCode;
            set => _parent.LvCode = value;
        }

        public string ProjektBezeichnung
        {
            get => _parent.Vorhaben;
            set => _parent.Vorhaben = value;
        }

        public string LvBezeichnung
        {
            get => _parent.LvBezeichnung;
            set => _parent.LvBezeichnung = value;
        }

        public AvaDateTime LvBearbeitungsStand
        {
            get => _parent.BearbeitungsstandDate;
            set => _parent.BearbeitungsstandDate = value;
        }

        /// <summary>
        /// In this and the following enums None is the first member, so value 0 and a field's
        /// default both mean nothing chosen.
        /// </summary>
        public enum VergabeArtSpezial
        {
            None,
            Instandhaltung,
            Rahmenvertrag,
            RahmenvertragfuerInstandhaltung
        }

        public enum ZeitEinheitGewaehrleistung
        {
            None,
            Monate,
            Jahre
        }

        public enum Vergabeart
        {
            None,
            OffenesVerfahren,
            NichtoffenesVerfahren,
            Verhandlungsverfahren,
            OeffentlicheAusschreibung,
            BeschraenkteAusschreibung,
            FreihaendigeVergabe,
            InternationaleNatoAusschreibung,
            BeschraenkteAusschreibungNachOeffentlichenTeilnahmewettbewerb,
            VerhandlungsverfahrenMitVerbekanntmachung,
            WettbewerblicherDialog
        }

        public enum Branche
        {
            None,
            Crafts,
            Industry,
            Dealer,
            UtilityComp,
            Other
        }

        public enum ArtDerLeistung
        {
            None,
            InHouseWrk,
            DespInHouseCap,
            LackOfInHouseCap
        }

        public enum BevorzugterBewerber
        {
            None,
            DisplPers,
            Refugee,
            Persecutee,
            WrkShopForDis,
            WrkShopForBli,
            Other
        }

        /// <summary>
        /// Runs the private constructor first for the defaults, then attaches kd as parent.
        /// </summary>
        public ProjektInfoGaeb(LvKenndaten kd)
            : this()
        {
            _parent = kd;
        }

        /// <summary>
        /// Sets strings and large strings to empty, builds empty nested objects and collections,
        /// and turns both Enable flags on, so no owned member starts out null.
        /// </summary>
        private ProjektInfoGaeb()
        {
            ProjektName = "";
            CpvList = new CommonProcurementVocabularyCollection();
            ProjektBeschreibung = "";
            VergabeInfo = new VergabeinformationGaeb();
            Auftraggeber = new AuftraggeberGaeb();
            Bedarfstraeger = new BedarfstraegerGaebCollection();
            Bieter = new BieterGaeb();
            Ausfuehrungsorte = new SiteGaebCollection();
            Benachrichtungsort = new SiteGaeb();
            Currency = "";
            EnableBieterKommentar = true;
            EnableNebenangebot = true;
            ZusatzText = "";
        }

        /// <summary>
        /// Collections are copied with ItemCopy and cast back to their own types, nested objects
        /// through their copy constructors; strings and LargeString values are assigned directly.
        /// Without a parent argument the copy keeps the source's parent, so setting LvName on the
        /// copy also changes what the source returns.
        /// </summary>
        public ProjektInfoGaeb(ProjektInfoGaeb pig, LvKenndaten parent = null)
        {
            ProjektName = pig.ProjektName;
            CpvList = (CommonProcurementVocabularyCollection)pig.CpvList.ItemCopy();
            ProjektBeschreibung = pig.ProjektBeschreibung;
            VergabeInfo = new VergabeinformationGaeb(pig.VergabeInfo);
            Auftraggeber = new AuftraggeberGaeb(pig.Auftraggeber);
            Bedarfstraeger = (BedarfstraegerGaebCollection)pig.Bedarfstraeger.ItemCopy();
            Bieter = new BieterGaeb(pig.Bieter);
            Ausfuehrungsorte = (SiteGaebCollection)pig.Ausfuehrungsorte.ItemCopy();
            Benachrichtungsort = new SiteGaeb(pig.Benachrichtungsort);
            Currency = pig.Currency;
            EnableBieterKommentar = pig.EnableBieterKommentar;
            EnableNebenangebot = pig.EnableNebenangebot;
            ZusatzText = pig.ZusatzText;
            _parent = parent ?? pig._parent;
        }

        /// <summary>
        /// Empty means every text, the parent-backed ones included, is null or empty and every
        /// nested part reports empty; a collection passes with no items or only empty items.
        /// Currency and the two flags are not checked, so a freshly built instance, whose flags are
        /// true, still counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(ProjektName)
                   && string.IsNullOrEmpty(ProjektBezeichnung)
                   && string.IsNullOrEmpty(LvName)
                   && string.IsNullOrEmpty(LvBezeichnung)
                   && CpvList.All(bt => bt.IsEmpty())
                   && LargeString.IsEmpty(ProjektBeschreibung)
                   && VergabeInfo.IsEmpty()
                   && Auftraggeber.IsEmpty()
                   && Bedarfstraeger.All(bt => bt.IsEmpty())
                   && Bieter.IsEmpty()
                   && Ausfuehrungsorte.All(ao => ao.IsEmpty())
                   && Benachrichtungsort.IsEmpty()
                   && LargeString.IsEmpty(ZusatzText);
        }

        /// <summary>
        /// Unlike IsEmpty this also compares Currency and both flags; plain strings use ordinal ==,
        /// while the two LargeString values use a current-culture comparison. Forwarded properties
        /// are read through each side's own parent, so two instances sharing one parent always
        /// agree on them.
        /// </summary>
        public bool IsEqual(ProjektInfoGaeb pig)
        {
            return ProjektName == pig.ProjektName
                   && ProjektBezeichnung == pig.ProjektBezeichnung
                   && LvName == pig.LvName
                   && LvBezeichnung == pig.LvBezeichnung
                   && CpvList.IsEqual(pig.CpvList)
                   && LargeString.IsEqual(ProjektBeschreibung, pig.ProjektBeschreibung, StringComparison.CurrentCulture)
                   && VergabeInfo.IsEqual(pig.VergabeInfo)
                   && Auftraggeber.IsEqual(pig.Auftraggeber)
                   && Bedarfstraeger.IsEqual(pig.Bedarfstraeger)
                   && Bieter.IsEqual(pig.Bieter)
                   && Ausfuehrungsorte.IsEqual(pig.Ausfuehrungsorte)
                   && Benachrichtungsort.IsEqual(pig.Benachrichtungsort)
                   && Currency == pig.Currency
                   && EnableBieterKommentar == pig.EnableBieterKommentar
                   && EnableNebenangebot == pig.EnableNebenangebot
                   && LargeString.IsEqual(ZusatzText, pig.ZusatzText, StringComparison.CurrentCulture);
        }
    }
}
