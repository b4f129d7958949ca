/*
 * Holds strings, dates, two ProjektInfoGaeb enums, decimals, a list of NachtragsInformation and
 * one InstandhaltungsInformation and Rahmenvertragsinformation as plain public fields. The default
 * constructor fills every field with an empty string, None, zero, AvaDateTime(false) or a new
 * object. The copy constructor builds a new AvaDateTime from each source date and new nested
 * objects. Summary renders a short text from a few set fields, and IsEmpty and IsEqual test the
 * fields one by one.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanbeVio.DataTypes.Project.Kenndaten.Gaeb
{
    /// <summary>
    /// kapselt die X31/X93 Vergabeinformationen
    /// </summary>
    [Serializable]
    public class VergabeinformationGaeb
    {
        public string LvGuid;
        public ProjektInfoGaeb.Vergabeart VergabeArt;
        public ProjektInfoGaeb.VergabeArtSpezial VergabeArtSpezial;
        public string Currency;
        public AvaDateTime Angebotsdatum;
        public AvaDateTime Eroeffnungstermin;
        public AvaDateTime Zuschlagsfrist;
        public string Abgabeort;
        public AvaDateTime AusfuehrungBeginn;
        public AvaDateTime AusfuehrungEnde;
        public string Auftragsnummer;
        public AvaDateTime Auftragsdatum;
        public string Abnahmeart;
        public AvaDateTime Abnahmedatum;
        public int GewaehrleistungDauer;
        public ProjektInfoGaeb.ZeitEinheitGewaehrleistung GewaehrleistungZeitEinheit;
        public AvaDateTime GewaehrleistungEnde;
        public decimal Ausfuehrungsbuergschaft;
        public decimal Abrechnungsbuergschaft;
        public decimal Skonto;
        /// <summary>
        /// A plain List rather than NachtragsInformationCollection; the copy constructor copies its
        /// items one by one with the NachtragsInformation copy constructor.
        /// </summary>
        public List<NachtragsInformation> NachtragsInfo;
        public InstandhaltungsInformation InstandhaltungsInfo;
        public Rahmenvertragsinformation RahmenvertragsInfo;

        /// <summary>
        /// Strings start empty, enums at None and numbers at 0, the values IsEmpty checks for; the
        /// list and info objects are created up front so the copy constructor and IsEqual can
        /// dereference them.
        /// </summary>
        public VergabeinformationGaeb()
        {
            LvGuid = "";
            VergabeArt = ProjektInfoGaeb.Vergabeart.None;
            VergabeArtSpezial = ProjektInfoGaeb.VergabeArtSpezial.None;
            Currency = "";
            Angebotsdatum = new AvaDateTime(false);
            Eroeffnungstermin = new AvaDateTime(false);
            Zuschlagsfrist = new AvaDateTime(false);
            Abgabeort = "";
            AusfuehrungBeginn = new AvaDateTime(false);
            AusfuehrungEnde = new AvaDateTime(false);
            Auftragsnummer = "";
            Auftragsdatum = new AvaDateTime(false);
            Abnahmeart = "";
            Abnahmedatum = new AvaDateTime(false);
            GewaehrleistungDauer = 0;
            GewaehrleistungZeitEinheit = ProjektInfoGaeb.ZeitEinheitGewaehrleistung.None;
            GewaehrleistungEnde = new AvaDateTime(false);
            Ausfuehrungsbuergschaft = 0;
            Abrechnungsbuergschaft = 0;
            Skonto = 0;
            NachtragsInfo = [];
            InstandhaltungsInfo = new InstandhaltungsInformation();
            RahmenvertragsInfo = new Rahmenvertragsinformation();
        }

        /// <summary>
        /// Strings, enums, ints and decimals are assigned directly, while each date, list entry and
        /// info member is rebuilt through its own constructor.
        /// </summary>
        public VergabeinformationGaeb(VergabeinformationGaeb vi)
        {
            LvGuid = vi.LvGuid;
            VergabeArt = vi.VergabeArt;
            VergabeArtSpezial = vi.VergabeArtSpezial;
            Currency = vi.Currency;
            Angebotsdatum = new AvaDateTime(vi.Angebotsdatum);
            Eroeffnungstermin = new AvaDateTime(vi.Eroeffnungstermin);
            Zuschlagsfrist = new AvaDateTime(vi.Zuschlagsfrist);
            Abgabeort = vi.Abgabeort;
            AusfuehrungBeginn = new AvaDateTime(vi.AusfuehrungBeginn);
            AusfuehrungEnde = new AvaDateTime(vi.AusfuehrungEnde);
            Auftragsnummer = vi.Auftragsnummer;
            Auftragsdatum = new AvaDateTime(vi.Auftragsdatum);
            Abnahmeart = vi.Abnahmeart;
            Abnahmedatum = new AvaDateTime(vi.Abnahmedatum);
            GewaehrleistungDauer = vi.GewaehrleistungDauer;
            GewaehrleistungZeitEinheit = vi.GewaehrleistungZeitEinheit;
            GewaehrleistungEnde = new AvaDateTime(vi.GewaehrleistungEnde);
            Ausfuehrungsbuergschaft = vi.Ausfuehrungsbuergschaft;
            Abrechnungsbuergschaft = vi.Abrechnungsbuergschaft;
            Skonto = vi.Skonto;
            NachtragsInfo = [];
            // The list is rebuilt entry by entry in source order, so the copy's list can grow or
            // shrink without touching the source list.
            foreach (NachtragsInformation nachInfo in vi.NachtragsInfo)
            {
                NachtragsInfo.Add(new NachtragsInformation(nachInfo));
            }

            // Maintenance and framework info are copied too, so the copy equals its source.
            InstandhaltungsInfo = new InstandhaltungsInformation(vi.InstandhaltungsInfo);
            RahmenvertragsInfo = new Rahmenvertragsinformation(vi.RahmenvertragsInfo);
        }

        /// <summary>
        /// Appends only the parts that are set: a GUID line, the VergabeArt enum name plus four
        /// spaces, the VergabeArtSpezial name, then lines for valid Eroeffnungstermin and
        /// Zuschlagsfrist. E.g. LvGuid "abc" with OffenesVerfahren and nothing else gives
        /// "GUID:abc\r\nOffenesVerfahren    "; an empty instance gives an empty string.
        /// </summary>
        public string Summary
        {
            get
            {
                StringBuilder sb = new();
                if (!String.IsNullOrEmpty(LvGuid))
                    sb.Append($"GUID:{LvGuid}\r\n");
                if (VergabeArt != ProjektInfoGaeb.Vergabeart.None)
                    sb.Append(VergabeArt + "    ");
                if (VergabeArtSpezial != ProjektInfoGaeb.VergabeArtSpezial.None)
                    sb.Append(VergabeArtSpezial);
                // This line begins with its own line break, which separates it from the enum names
                // written before, as they end without one; it uses the date-and-time form, while
                // the Zuschlag line uses the short date.
                if (Eroeffnungstermin.IsValid())
                    sb.Append($"\r\nEröffnung:{Eroeffnungstermin.ToDateTimeString()}\r\n");
                if (Zuschlagsfrist.IsValid())
                    sb.Append($"Zuschlag:{Zuschlagsfrist.ToShortDateString()}\r\n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// True only when each checked string is null or empty, both enums are None, no checked
        /// date reports IsValid, GewaehrleistungDauer is 0 and both Buergschaft values are 0.
        /// Currency, Skonto, NachtragsInfo and the two info objects are not read, so an instance
        /// with only a Currency set still counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return String.IsNullOrEmpty(LvGuid)
                && VergabeArt == ProjektInfoGaeb.Vergabeart.None
                && VergabeArtSpezial == ProjektInfoGaeb.VergabeArtSpezial.None
                && !Angebotsdatum.IsValid()
                && !Eroeffnungstermin.IsValid()
                && !Zuschlagsfrist.IsValid()
                && string.IsNullOrEmpty(Abgabeort)
                && !AusfuehrungBeginn.IsValid()
                && !AusfuehrungEnde.IsValid()
                && string.IsNullOrEmpty(Auftragsnummer)
                && !Auftragsdatum.IsValid()
                && string.IsNullOrEmpty(Abnahmeart)
                && !Abnahmedatum.IsValid()
                && GewaehrleistungDauer == 0
                && GewaehrleistungZeitEinheit == ProjektInfoGaeb.ZeitEinheitGewaehrleistung.None
                && !GewaehrleistungEnde.IsValid()
                && Abrechnungsbuergschaft == 0
                && Ausfuehrungsbuergschaft == 0;
        }

        /// <summary>
        /// Compares the fields in declaration order; dates go through AvaDateTime.IsEqual with
        /// false as second argument, and the two info objects through their own IsEqual, which each
        /// look only at Nop.
        /// </summary>
        public bool IsEqual(VergabeinformationGaeb vi)
        {
            return LvGuid == vi.LvGuid
                   && VergabeArt == vi.VergabeArt
                   && VergabeArtSpezial == vi.VergabeArtSpezial
                   && Currency == vi.Currency
                   && Angebotsdatum.IsEqual(vi.Angebotsdatum, false)
                   && Eroeffnungstermin.IsEqual(vi.Eroeffnungstermin, false)
                   && Zuschlagsfrist.IsEqual(vi.Zuschlagsfrist, false)
                   && Abgabeort == vi.Abgabeort
                   && AusfuehrungBeginn.IsEqual(vi.AusfuehrungBeginn, false)
                   && AusfuehrungEnde.IsEqual(vi.AusfuehrungEnde, false)
                   && Auftragsnummer == vi.Auftragsnummer
                   && Auftragsdatum.IsEqual(vi.Auftragsdatum, false)
                   && Abnahmeart == vi.Abnahmeart
                   && Abnahmedatum.IsEqual(vi.Abnahmedatum, false)
                   && GewaehrleistungDauer == vi.GewaehrleistungDauer
                   && GewaehrleistungZeitEinheit == vi.GewaehrleistungZeitEinheit
                   && GewaehrleistungEnde.IsEqual(vi.GewaehrleistungEnde, false)
                   && Ausfuehrungsbuergschaft == vi.Ausfuehrungsbuergschaft
                   && Abrechnungsbuergschaft == vi.Abrechnungsbuergschaft
                   && Skonto == vi.Skonto
                   && NachtragsInfo.Count == vi.NachtragsInfo.Count
                   && InstandhaltungsInfo.IsEqual(vi.InstandhaltungsInfo)
                   && RahmenvertragsInfo.IsEqual(vi.RahmenvertragsInfo);
        }
    }
}
