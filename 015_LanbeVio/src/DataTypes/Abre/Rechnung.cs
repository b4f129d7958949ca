/*
 * Abstract invoice base holding status, dates, numbers, settings, surcharges and the amount
 * fields; subclasses provide the type, number, titles and Copy. Index joins the parent's index,
 * the type, a three-digit id and SplitId. The copy constructor and Update rebuild dates, comment,
 * settings, surcharges, paid amount and header, but share Parent. The collection copies each item
 * through its own Copy, so every subclass duplicates itself.
 */
using System;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Enums;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Abre
{
    public abstract class Rechnung : IAvaCollectionItem
    {
        /// <summary>
        /// New invoices start as Entwurf.
        /// </summary>
        public enum Status { Entwurf, Freigegeben, Storniert, Abgeschlossen }
        public AuswertungsZeitraum Parent;
        public Status RechnungsStatus;
        public int Id;
        public string Currency;
        public AvaDateTime Rechnungsdatum;
        public AvaDateTime Rechnungseingang;
        public string RechnungsNumberInternal;
        public string RechnungsNumberExternal;
        public LargeString Kommentar;
        public RechnungSettings Settings;
        public AufschlaegeAbschlaegeCollection AufschlaegeAbschlaegeCol;
        public UmrechnungsprozentCalcMode UmrechnungCalcMode;

        public decimal Ruecklass;
        public decimal KumulierterRechnungsbetrag;
        public decimal KumulierteSteuer;
        public decimal KumuliertesEntgelt;
        public decimal Entgelt;
        public decimal Steuerbetrag;
        public decimal Rechnungsbetrag;
        public decimal Zahlungsbetrag;
        public AngewiesenerBetrag AngewiesenBetr;
        public decimal Skontobetrag;

        public HeaderTextblockInfo HeaderTextblock;

        public abstract ReType RechnungsTyp { get; }

        public abstract int RechnungsNumber { get; }

        /// <summary>
        /// No tax with a nonzero Entgelt gives 1. When Entgelt is zero, the fixed constant below is
        /// returned. Otherwise the result is Entgelt/(Entgelt+Steuerbetrag), e.g. 100 and 10 give
        /// 0.9090…. Opposite values such as 50 and -50 make the denominator zero, and decimal
        /// division throws.
        /// </summary>
        public decimal BruttoToNettoFactor
        {
            get
            {
                if (Steuerbetrag == 0 && Entgelt != 0)
                {
                    return 1;
                }
                else if (Steuerbetrag == 0 || Entgelt == 0)
                {
                    return 0.8333333333333333333333333333m;
                }
                else
                {
                    decimal bruttoToNetto = Entgelt + Steuerbetrag;
                    return Entgelt / bruttoToNetto;
                }
            }
        }
        /// <summary>
        /// Returns 0 unless the settings enable it.
        /// </summary>
        public decimal Sicherstellung => !Settings.UseSicherstellung ? 0 : Settings.SicherstellungValue;

        public static string GetIndex(AuswertungsZeitraum az, ReType t, int id, string splitId)
        {
            // A null az contributes "", so the index then starts with "|". With az.Index "Q1", id
            // 7 and SplitId "a" the result is "Q1|" + type name + "|007a".
            string indexBase = az?.Index + "|" + t.ToString() + "|" + id.ToString("000");
            return indexBase + splitId;
        }

        public string Index => GetIndex(Parent, RechnungsTyp, Id, SplitId);

        /// <summary>
        /// Computed on each access from Rechnungseingang when valid, else Rechnungsdatum, plus
        /// Settings.Zahlungsziel days.
        /// </summary>
        public AvaDateTime Faelligkeitsdatum => new AvaDateTime((Rechnungseingang.IsValid() ? new AvaDateTime(Rechnungseingang) : new AvaDateTime(Rechnungsdatum)).ToDateTime().AddDays(Settings.Zahlungsziel), false);

        /// <summary>
        /// Appended directly to the index, so "" leaves the base index unchanged.
        /// </summary>
        public string SplitId = "";

        /// <summary>
        /// Zahlungsbetrag and Skontobetrag stay 0 and AngewiesenBetr stays null; the copy paths and
        /// IsEqual accept null there.
        /// </summary>
        protected Rechnung(AuswertungsZeitraum az, SettingsRechnungStandard srs)
        {
            Parent = az;
            RechnungsStatus = Status.Entwurf;
            Id = 1;
            Currency = "EUR";
            Rechnungsdatum = new AvaDateTime();
            Rechnungseingang = new AvaDateTime();
            RechnungsNumberInternal = "";
            RechnungsNumberExternal = "";
            Kommentar = (LargeString)"";
            Settings = new RechnungSettings();
            AufschlaegeAbschlaegeCol = new AufschlaegeAbschlaegeCollection();
            UmrechnungCalcMode = UmrechnungsprozentCalcMode.LowestGroup;

            Ruecklass = 0;
            KumulierterRechnungsbetrag = 0;
            KumulierteSteuer = 0;
            KumuliertesEntgelt = 0;
            Entgelt = 0;
            Steuerbetrag = 0;
            Rechnungsbetrag = 0;

            HeaderTextblock = new HeaderTextblockInfo(srs.TextblockInfo);
        }

        // Copy constructor
        protected Rechnung(Rechnung r)
        {
            // Parent is shared, not copied, which matches IsEqual comparing Parent by reference.
            Parent = r.Parent;
            RechnungsStatus = r.RechnungsStatus;
            Id = r.Id;
            Currency = r.Currency;
            Rechnungsdatum = new AvaDateTime(r.Rechnungsdatum);
            Rechnungseingang = new AvaDateTime(r.Rechnungseingang);
            RechnungsNumberInternal = r.RechnungsNumberInternal;
            RechnungsNumberExternal = r.RechnungsNumberExternal;
            Kommentar = LargeString.Copy(r.Kommentar);
            Settings = new RechnungSettings(r.Settings);
            AufschlaegeAbschlaegeCol = (AufschlaegeAbschlaegeCollection)r.AufschlaegeAbschlaegeCol.ItemCopy();
            UmrechnungCalcMode = r.UmrechnungCalcMode;
            SplitId = r.SplitId;

            Ruecklass = r.Ruecklass;
            KumulierterRechnungsbetrag = r.KumulierterRechnungsbetrag;
            KumulierteSteuer = r.KumulierteSteuer;
            KumuliertesEntgelt = r.KumuliertesEntgelt;
            Entgelt = r.Entgelt;
            Steuerbetrag = r.Steuerbetrag;
            Rechnungsbetrag = r.Rechnungsbetrag;
            Zahlungsbetrag = r.Zahlungsbetrag;
            // A null AngewiesenBetr stays null in the copy.
            if (r.AngewiesenBetr != null)
            {
                AngewiesenBetr = new AngewiesenerBetrag(r.AngewiesenBetr);
            }
            Skontobetrag = r.Skontobetrag;
            HeaderTextblock = new HeaderTextblockInfo(r.HeaderTextblock);
        }

        public abstract Rechnung Copy();

        public virtual bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not Rechnung rechnung)
            {
                return false;
            }
            // Equal content under different parent instances is not equal. SplitId is not
            // compared, so two split parts can match.
            return ReferenceEquals(Parent, rechnung.Parent) &&
                   RechnungsTyp == rechnung.RechnungsTyp &&
                   RechnungsStatus == rechnung.RechnungsStatus &&
                   Id == rechnung.Id &&
                   Currency == rechnung.Currency &&
                   Rechnungsdatum.IsEqual(rechnung.Rechnungsdatum) &&
                   Rechnungseingang.IsEqual(rechnung.Rechnungseingang) &&
                   RechnungsNumberInternal == rechnung.RechnungsNumberInternal &&
                   RechnungsNumberExternal == rechnung.RechnungsNumberExternal &&
                   LargeString.IsEqual(Kommentar, rechnung.Kommentar, StringComparison.CurrentCulture) &&
                   Settings.IsEqual(rechnung.Settings) &&
                   AufschlaegeAbschlaegeCol.IsEqual(rechnung.AufschlaegeAbschlaegeCol) &&
                   UmrechnungCalcMode == rechnung.UmrechnungCalcMode &&
                   Ruecklass == rechnung.Ruecklass &&
                   KumulierterRechnungsbetrag == rechnung.KumulierterRechnungsbetrag &&
                   KumulierteSteuer == rechnung.KumulierteSteuer &&
                   KumuliertesEntgelt == rechnung.KumuliertesEntgelt &&
                   Entgelt == rechnung.Entgelt &&
                   Steuerbetrag == rechnung.Steuerbetrag &&
                   Rechnungsbetrag == rechnung.Rechnungsbetrag &&
                   Zahlungsbetrag == rechnung.Zahlungsbetrag &&
                   AngewiesenerBetrag.IsEqual(AngewiesenBetr, rechnung.AngewiesenBetr) &&
                   Skontobetrag == rechnung.Skontobetrag &&
                   HeaderTextblock.IsEqual(rechnung.HeaderTextblock);
        }

        public abstract string Title { get; }
        public abstract string TitleShort { get; }

        // this function overwrites everything in 'this', so be careful when applying
        public virtual void Update(Rechnung r)
        {
            // Because Parent, Id and SplitId are replaced, Index afterwards reflects r's values; a
            // collection keyed by the old index no longer matches.
            Parent = r.Parent;
            RechnungsStatus = r.RechnungsStatus;
            Id = r.Id;
            Currency = r.Currency;
            Rechnungsdatum = new AvaDateTime(r.Rechnungsdatum);
            Rechnungseingang = new AvaDateTime(r.Rechnungseingang);
            RechnungsNumberInternal = r.RechnungsNumberInternal;
            RechnungsNumberExternal = r.RechnungsNumberExternal;
            Kommentar = LargeString.Copy(r.Kommentar);
            Settings = new RechnungSettings(r.Settings);
            AufschlaegeAbschlaegeCol = (AufschlaegeAbschlaegeCollection)r.AufschlaegeAbschlaegeCol.ItemCopy();
            UmrechnungCalcMode = r.UmrechnungCalcMode;
            Ruecklass = r.Ruecklass;
            KumulierterRechnungsbetrag = r.KumulierterRechnungsbetrag;
            KumulierteSteuer = r.KumulierteSteuer;
            KumuliertesEntgelt = r.KumuliertesEntgelt;
            Entgelt = r.Entgelt;
            Steuerbetrag = r.Steuerbetrag;
            Rechnungsbetrag = r.Rechnungsbetrag;
            Zahlungsbetrag = r.Zahlungsbetrag;
            AngewiesenBetr = (r.AngewiesenBetr == null) ? null : new AngewiesenerBetrag(r.AngewiesenBetr);
            SplitId = r.SplitId;
            Skontobetrag = r.Skontobetrag;
            HeaderTextblock = new HeaderTextblockInfo(r.HeaderTextblock);
        }
    }

    public class RechnungCollection : AvaCollection<Rechnung>
    {
        protected override AvaCollection<Rechnung> GetCollectionConstructor()
        {
            return new RechnungCollection();
        }

        protected override Rechnung Copy(Rechnung item)
        {
            // Dispatches to the subclass's Copy, so each concrete type keeps its own fields.
            return item.Copy();
        }

        public RechnungCollection()
            : base(true)
        {

        }
    }
}
