/*
 * Typed value wrappers and plain data classes for an LV, an LB, a price list and a parameter list,
 * covering positions, numbering, sums, VAT shares, contacts, graphics and parameter values. Most
 * wrappers are readonly structs with a single primary-constructor field, a conversion operator to
 * read it back, and sometimes a static IsEmpty that defines what counts as unset. The data classes
 * expose mutable public fields, and most reference-type fields stay null until other code assigns
 * them. The one real processing path is GrafikElementA2063.GetDaten, which reads the image at
 * TmpPath and returns bytes, re-encoding BMP to JPEG and fitting JPEG output into 64 KiB by
 * searching over encoder quality.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.AvaText;
using LanbeVio.DataTypes.Mb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using LanbeVio.Logics.Parser;


namespace LanbeVio.FileOperations.Dtr.A2063.Def;

	/// <summary>
	/// Wraps a calendar date; reading it back is an implicit conversion to DateTime.
	/// </summary>
	public readonly struct DatumA2063(DateTime v)
	{
		private readonly DateTime _value = v;

		public static implicit operator DateTime(DatumA2063 o) => o._value;

		/// <summary>
		/// A default-constructed struct holds default(DateTime), whose Year is 1, so an unassigned
		/// date counts as empty without any separate flag.
		/// </summary>
		public static bool IsEmpty(DatumA2063 d) => d._value.Year <= 1;
	}

	/// <summary>
	/// Same as DatumA2063 but meant for a date with a time of day; emptiness uses the same Year
	/// &lt;= 1 rule.
	/// </summary>
	public readonly struct DatumZeitA2063(DateTime v)
	{
		private readonly DateTime _value = v;

		public static implicit operator DateTime(DatumZeitA2063 o) => o._value;

		public static bool IsEmpty(DatumZeitA2063 d) => d._value.Year <= 1;
	}

	/// <summary>
	/// Quantity wrapper; the decimal is returned unchanged by the implicit conversion.
	/// </summary>
	public readonly struct MengeA2063(decimal v)
	{
		private readonly decimal _value = v;

		static public implicit operator decimal(MengeA2063 o) => o._value;
	}

	/// <summary>
	/// Money amount wrapper, read back as decimal with no rounding applied.
	/// </summary>
	public readonly struct GeldBetragA2063(decimal v)
	{
		private readonly decimal _value = v;

		static public implicit operator decimal(GeldBetragA2063 o) => o._value;
	}

	/// <summary>
	/// Percentage wrapper; the code applies no scaling, so whether 19 or 0.19 is stored is up to
	/// the writer.
	/// </summary>
	public readonly struct ProzentA2063(decimal v)
	{
		private readonly decimal _value = v;

		static public implicit operator decimal(ProzentA2063 o) => o._value;
	}

	// Langtext, Positionslisten usw.
	public struct LangtextMitLuecken
	{
		/// <summary>
		/// Builds the text from a bare LargeStringA2063: it has no gap list, so ListLuecken is
		/// null, and the filter is set to show all gaps.
		/// </summary>
		public LangtextMitLuecken(LargeStringA2063 text)
		{
			Langtext = text;
			ListLuecken = null;
			LueckenAlsText = LueckenFilter.AllLuecken;
			RefItem = text.RefItem;  // wir übernehmen nur die RefItems des LargeStrings, die Luecken haben ihre eigene RefItems
		}

		/// <summary>
		/// wir zwingen den User ein Ref mit zu geben, sonst geht die Färberei nicht !
		/// </summary>
		public LangtextMitLuecken(PositionA2063 pos, IRefItem refItem)
		{
			// Copies Langtext, the gap list and the filter from the position; the struct then
			// shares the same list object, so editing ListLuecken here also changes the position.
			Langtext = pos.Langtext;
			ListLuecken = pos.ListLuecken;
			LueckenAlsText = pos.LueckenAlsText;
			RefItem = refItem;
		}
	
		public LargeStringA2063 Langtext;
		public PositionslueckenList ListLuecken;
		public LueckenFilter LueckenAlsText;
		public IRefItem RefItem;
	}

	/// <summary>
	/// Base for LV and LB positions, holding the text, its gaps and graphic links that both kinds
	/// share.
	/// </summary>
	public class PositionA2063
    {
		public List<GrafikIdA2063> GrafikLinks; // die Grafiken wie erkannt, .Id kann noch IDs enthalten, die es nicht gibt; mal schauen
		public LargeStringA2063 Langtext;
		public PositionslueckenList ListLuecken;
		public LueckenFilter LueckenAlsText;
		/// <summary>
		/// Nested enum reused by LvPositionA2063 and LbPositionA2063 for their Herkunft fields.
		/// </summary>
		public enum PositionsHerkunft
        {
            Lb, Elb, Frei
        }
    }
	/// <summary>
	/// Four-part position number; parts are plain strings and any of them may be null.
	/// </summary>
	public struct PosNummerA2063
	{
		public string Lg, Ulg, Gtnr, Ftnr;

		/// <summary>
		/// Empty only when all four parts are null or empty; a number with just Ftnr set is not
		/// empty.
		/// </summary>
		public static bool IsEmpty(PosNummerA2063 pos) => string.IsNullOrEmpty(pos.Lg) && string.IsNullOrEmpty(pos.Ulg) && string.IsNullOrEmpty(pos.Gtnr) && string.IsNullOrEmpty(pos.Ftnr);

		/// <summary>
		/// Joins the parts with a single dot after Lg, placed only when a later part exists, e.g.
		/// Lg "01", Ulg "02", Gtnr "03" gives "01.0203", while Lg "01" alone gives "01".
		/// </summary>
		public override readonly string ToString()
		{
			StringBuilder sb = new();

			sb.Append(Lg);
			// The dot is added before Ulg even when only Gtnr or Ftnr is set, so Lg "01", Gtnr
			// "03" gives "01.03".
			if (!string.IsNullOrEmpty(Ulg) || !string.IsNullOrEmpty(Gtnr) || !string.IsNullOrEmpty(Ftnr))
				sb.Append('.');
			sb.Append(Ulg);
			sb.Append(Gtnr);
			sb.Append(Ftnr);

			return sb.ToString();
		}
	}

	/// <summary>
	/// Unit of measure as text.
	/// </summary>
	public readonly struct EinheitA2063(string v)
	{
		private readonly string _value = v;

        /// <summary>
        /// A default struct has a null _value; the conversion turns that into an empty string so
        /// callers never get null.
        /// </summary>
        public static implicit operator string(EinheitA2063 o) => o._value ?? string.Empty;

		public static bool IsEmpty(EinheitA2063 eh) => string.IsNullOrEmpty(eh._value);
	}

	/// <summary>
	/// VAT flag as a short; the values are also used as array indexes in
	/// GesamtSummeA2063.SetUstAnteil.
	/// </summary>
	public readonly struct UstKennzeichenA2063(short b)
	{
		private readonly short _value = b;     // 0: ohneUst, 1 : mitUst, 255: nicht definiert

		public static explicit operator short(UstKennzeichenA2063 o)  => o._value;

		/// <summary>
		/// Only 255 counts as empty; a default struct holds 0, which reads as "without VAT", not as
		/// unset.
		/// </summary>
		public static bool IsEmpty( UstKennzeichenA2063 ust) => ust._value == (short) 255;
	}

	/// <summary>
	/// Service period as year and month.
	/// </summary>
	public struct LeistungszeitraumA2063
    {
		public short Jahr, Monat;

        /// <summary>
        /// Both parts must be 0; a month with year 0 is not empty.
        /// </summary>
        public static bool IsEmpty(LeistungszeitraumA2063 lz) => lz.Jahr == 0 && lz.Monat == 0;

        /// <summary>
        /// Unpadded form, e.g. Jahr 12, Monat 5 gives "12-5".
        /// </summary>
        public override readonly string ToString() => $"{Jahr}-{Monat}";
		
		/// <summary>
		/// Zero-padded fixed form, e.g. Jahr 12, Monat 5 gives "001205"; values over four or two
		/// digits are not truncated and lengthen the string.
		/// </summary>
		public readonly string ToString6() => $"{Jahr:0000}{Monat:00}";
    }

	public readonly struct AkzNummer( string v)
	{
		private readonly string _value = v;        // nicht weiter typisiert

        public static implicit operator string(AkzNummer o) => o._value;
    }


	/// <summary>
	/// Service part number; 0 means no part.
	/// </summary>
	public readonly struct LeistungsteilNummerA2063(short v)
	{
		private readonly short _value = v;

		// z.B. in Parametern braucht man die Leistungsteilnummer als String
		public static explicit operator short(LeistungsteilNummerA2063 o) => o._value;

		public override string ToString()
		{
			// Number 0 is written as an empty string, other values with at least two digits, e.g.
			// 5 gives "05" and 123 gives "123".
			if (_value == 0)
				return string.Empty;
			return _value.ToString("00");
		}
	}


	/// <summary>
	/// A service part with its name, number and two index-basket assignments.
	/// </summary>
	public class LeistungsteilA2063
	{
		public string Bezeichnung;
		public LeistungsteilNummerA2063 Nummer;
		/// <summary>
		/// Fixed two-slot array created with default entries; code writing here must stay within
		/// indexes 0 and 1.
		/// </summary>
		public IndexWarenkorbZuordnungA2063[] Iwz = new IndexWarenkorbZuordnungA2063[2];
	}

	public readonly struct PreisperiodeA2063(int v)
	{
		private readonly int _value = v;     // 0 (manuell)

		public static explicit operator int(PreisperiodeA2063 o) => o._value;
	}

	/// <summary>
	/// LV position number made of Hg, Og, the LB parts, an Mfv and an optional free-form text that
	/// overrides all of them when printed.
	/// </summary>
	public struct LvPosNummerA2063
	{
		public string Hg, Og;
		public MfvA2063 Mfv;
		public string Lg, Ulg, Gtnr, Ftnr;
		public string Frei;

		public static bool IsEmpty(PosNummerA2063 pos) => string.IsNullOrEmpty(pos.Lg) && string.IsNullOrEmpty(pos.Ulg) && string.IsNullOrEmpty(pos.Gtnr) && string.IsNullOrEmpty(pos.Ftnr);

		public void SetFrei(string s) => Frei = s;

		public readonly string GetFrei() => Frei;

        /// <summary>
        /// With Frei empty, the parts are concatenated without separators, null parts contributing
        /// nothing, e.g. Hg "1", Og "2", Lg "03", Mfv "A" gives "1203A"; with Frei set, only Frei
        /// is returned.
        /// </summary>
        public override string ToString()
        {
			if (string.IsNullOrEmpty(Frei))
				return Hg + Og + Lg + Ulg + Gtnr + Ftnr + Mfv.ToString();
			else
				return Frei;
        }
    }

	/// <summary>
	/// Wrapper for the Mfv text of an LV number.
	/// </summary>
	public readonly struct MfvA2063(string v)
	{
		private readonly string _value = v ?? "";	// leerer MFV ist möglich ! a la DTR (GAEB setzt den Wert auf space)

		/// <summary>
		/// The primary constructor maps null to "", but a default struct bypasses it, so this
		/// conversion can still return null.
		/// </summary>
		public static explicit operator string(MfvA2063 o) => o._value;

		public static bool IsEmpty(MfvA2063 mfv) => string.IsNullOrEmpty(mfv._value);

		/// <summary>
		/// The extra null check covers the default struct, so ToString always yields a string.
		/// </summary>
		public override string ToString() => _value ?? "";
	}

	public readonly struct ZuordnungKzA2063(string v)
	{
		private readonly string _value = v;

		public static implicit operator string(ZuordnungKzA2063 o) => o._value;

		public static bool IsEmpty(ZuordnungKzA2063 zz) => string.IsNullOrEmpty(zz._value);
	}

	/// <summary>
	/// Variant number as a byte, printed in decimal without padding.
	/// </summary>
	public readonly struct VariantenNummerA2063(byte v)
	{
		private readonly byte _value = v;

		public static explicit operator byte(VariantenNummerA2063 o) => o._value;
            
        public override string ToString() => _value.ToString();
    }

	/// <summary>
	/// Variant combination number held as one char.
	/// </summary>
	public readonly struct VariantenZusammenstellungsNummerA2063(char v)
	{
		private readonly char _value = v;   // nur Buchstaben

		public static explicit operator char(VariantenZusammenstellungsNummerA2063 o) => o._value;

        public override string ToString() => _value.ToString();
    }

	public readonly struct TeilangebotsKennzeichenA2063(short v)
	{
		private readonly short _value = v;

		public static explicit operator short(TeilangebotsKennzeichenA2063 o) => o._value;

		// 0: nicht angeboten, 1: Angebot wird auf diesem Tlav abgegeben
		// 2: nicht angeboten wird im anderen Tlav angeboten, aber vom AN auszufüllen

		public static bool IsEmpty(TeilangebotsKennzeichenA2063 tk) => tk._value == 0;
	}

	public readonly struct TeilsummenKennzeichenA2063(short v)
	{
		private readonly short _value = v;

		// 0: nicht angeboten, 1: Angebot ohne Einfluß auf Summenbildung, 2: nicht angeboten, wird im anderen Tlav im Sinne von 1 angeboten, aber vom AN auszufüllen

		public static explicit operator short(TeilsummenKennzeichenA2063 o) => o._value;

		/// <summary>
		/// Value 0 (not offered) counts as empty.
		/// </summary>
		public static bool IsEmpty(TeilsummenKennzeichenA2063 tk) => tk._value == 0;
	}

	/// <summary>
	/// Additional-offer record with its numbers, approval status, quantity and prices.
	/// </summary>
	public class ZusatzangebotsInfoA2063
    {
		public enum ZaiStatus
        {
			Beantragt,
			Genehmigt,
			Abgelehnt
		}

		public short Zusatzangebotsnr, Vertragsanpassungsnr;
		public ZaiStatus Status;
		public bool Geaendert;
		public MengeA2063 LvMenge;
		public EhPreisA2063 Preis;		// Preise des ZA
	}

	public class EhPreisA2063	// 0: mit Ust, 1: ohne wird so nummeriert.
    {
		public GeldBetragA2063 Gesamt;
		/// <summary>
		/// Two-slot price array indexed by the VAT scheme noted on the class.
		/// </summary>
		public GeldBetragA2063[] Preis = new GeldBetragA2063[2];
	}

	public class PreisAngebotenA2063
    {
		public GeldBetragA2063 Pospreis;
		public EhPreisA2063 Preis = new EhPreisA2063();
		public UstKennzeichenA2063 UstKennzeichen;
	}

	/// <summary>
	/// LV position adding quantity, unit, price, flags, numbering, parameter values and history to
	/// the shared position text.
	/// </summary>
	public class LvPositionA2063 : PositionA2063
    {
		public MengeA2063 LvMenge;
		public BerechneteMengeCollection Bm;
		public EinheitA2063 Eh;
		public bool FlagGarantierteAngebotsumme, FlagVorbemerkung, FlagWesentlich;
		public byte GarantierteAngebotsummeGruppe;
		/// <summary>
		/// Declares its own Herkunft of the enum nested in PositionA2063.
		/// </summary>
		public PositionsHerkunft Herkunft;
		public LeistungsteilNummerA2063 Leistungsteil;
		public LargeStringA2063 Notiz;
		public LvPosNummerA2063 Nummer;
		public PreisAngebotenA2063 Pa;
		public PzzvA2063 Pzzv;
		public StichwortA2063 Stw;
		public List<Pl_Parameterwert>? ListKw;
		public TeilangebotsKennzeichenA2063 Teilangebotskennzeichen;
		public TeilsummenKennzeichenA2063 Teilsummenkennzeichen;
		public PositionsTypA2063 Typ;
		public ZusatzangebotsInfoA2063 Zai;
		public HistorieA2063 Hist;

        /// <summary>
        /// The position type must be given at creation; every other field starts at its default.
        /// </summary>
        public LvPositionA2063(PositionsTypA2063 tp)
        {Typ = tp;}
	}
	
	/// <summary>
	/// Controls how an allowed discount is applied and on which grouping levels.
	/// </summary>
	public class ZugelasseneNachlaesseA2063
    {
		public enum ZnArt
        {
            /// <summary>
            /// AufSummen and AufPreisAnteile are the only distinct values; the two names below are
            /// aliases of them.
            /// </summary>
            AufSummen,
			AufPreisAnteile,
			/// <summary>
			/// A discount that is one equal percentage on every price share goes on the sums;
			/// any other goes on the price shares.
			/// </summary>
			relativ = AufSummen,
			/// <summary>
			/// Because relativ equals AufSummen and absolut equals AufPreisAnteile, comparisons and
			/// switches cannot tell an alias from its target.
			/// </summary>
			absolut = AufPreisAnteile
		}

		/// <summary>
		/// The default application is on price shares, which is the same value as absolut, and all
		/// five levels are enabled.
		/// </summary>
		public ZnArt Art = ZnArt.AufPreisAnteile;
		public bool AufHg = true, AufLg = true, AufLv = true, AufOg = true, AufUlg = true;
	}

	public class NachlassTypeA2063
    {
		public EhPreisA2063 Ergebnis;
		public ProzentA2063 Summe;
		public ProzentA2063[] Anteil = new ProzentA2063[2];	// 0:mitUmsatzsteuer, 1:ausUmsatzsteuer
	}

	public class GruppenSummeTypeA2063
    {
		public bool HasNachlass;
		public NachlassTypeA2063 Nachlass;
		public EhPreisA2063 Summe, SummeInklNa;
	}
	/// <summary>
	/// Totals for an LV or a variant, with per-slot VAT amounts, flags, gross, net and rates.
	/// </summary>
	public class GesamtSummeA2063
    {
		public GeldBetragA2063 Angebotspreis;	// 'Angebotspreis', 'angebotener Preis', 'Endpreis',  Gesamtsumme (vor Aufrechnung)
		public GeldBetragA2063 SummeGesamt;		// Gesamtsumme mit Aufrechnung
		public GeldBetragA2063 SummeLv;
		public GeldBetragA2063 SummeNl;
		/// <summary>
		/// Default 1; its comment ties this to keeping the VAT amount at index 0, which SetUst
		/// fills.
		/// </summary>
		public int IdxUst = 1;					// wenn 1 dann haben wir Ust Als betrag im Idx 0
		
		/// <summary>
		/// All five per-slot arrays have 10 entries and are addressed by the same index.
		/// </summary>
		public GeldBetragA2063[] UstBetrag = new GeldBetragA2063[10];		// UST je Satzart; von AA nach aktuellem Regel berechnet
		public UstKennzeichenA2063[] Ustkz = new UstKennzeichenA2063[10];			// entspricht Ausschreibungsungsdatenmodell
		public GeldBetragA2063[] Brutto = new GeldBetragA2063[10];				// 0: brutto neg , 1: brutto pos
		public GeldBetragA2063[] Netto = new GeldBetragA2063[10];				// 0: netto neg / 1: netto pos
		public ProzentA2063[] Ustsatz = new ProzentA2063[10];			// Ermäßigter Satz, früher GAEB_Anzahl_Ust_Typen 2, 10 ist der anbieterspezifische Satz extra zusätzlich  

        /// <summary>
        /// Writes only slot 0 of Ustsatz and UstBetrag, leaving the other arrays untouched.
        /// </summary>
        public void SetUst(ProzentA2063 ustsatz, GeldBetragA2063 ustbetrag)
		{
            Ustsatz[0] = ustsatz;
			UstBetrag[0] = ustbetrag;
        }

		/// <summary>
		/// Stores one VAT share in every array at the index given by the flag's numeric value, e.g.
		/// flag 1 fills slot 1 of Ustkz, Netto, Ustsatz, UstBetrag and Brutto.
		/// </summary>
		public void SetUstAnteil(UstKennzeichenA2063 ustkz, GeldBetragA2063 netto, ProzentA2063 ustsatz, GeldBetragA2063 ustbetrag, GeldBetragA2063 brutto)
		{
			// The flag value must be between 0 and 9; the empty value 255 would throw
			// IndexOutOfRangeException on the first array write.
			short b = (short)ustkz;
			Ustkz[b] = ustkz;
			Netto[b] = netto;
			Ustsatz[b] = ustsatz;
			UstBetrag[b] = ustbetrag;
			Brutto[b] = brutto;
        }
	}

	public class AdresseA2063
    {
		public string Land;
		public string Ort;
		public string Plz;
		public string Strasse;

		/// <summary>
		/// Since &amp;&amp; binds tighter than ||, this is true for null or when all four fields
		/// are null or empty.
		/// </summary>
		public static bool IsEmpty(AdresseA2063 adr) => adr == null || string.IsNullOrEmpty(adr.Strasse) && string.IsNullOrEmpty(adr.Ort) && string.IsNullOrEmpty(adr.Plz) && string.IsNullOrEmpty(adr.Land);
	}

	public class KommunikationA2063
    {
		public AdresseA2063 Adresse;
		public string Email;
		public string Fax;
		public string Telefon;
		public string Www;
		public string Zusatzinfo;

		/// <summary>
		/// Empty needs null, or every text field empty and the address empty too, where a null
		/// address already counts as empty.
		/// </summary>
		public static bool IsEmpty(KommunikationA2063 k) => k == null || string.IsNullOrEmpty(k.Telefon) && string.IsNullOrEmpty(k.Fax) && string.IsNullOrEmpty(k.Email) && string.IsNullOrEmpty(k.Www) && string.IsNullOrEmpty(k.Zusatzinfo) && AdresseA2063.IsEmpty(k.Adresse);
	}

	public class PersonA2063
	{
		public KommunikationA2063 Kommunikation;
		public string Nachname, Vorname;

		/// <summary>
		/// Only the last name decides; a person with just a first name or contact data is empty.
		/// </summary>
		public static bool IsEmpty(PersonA2063 p)	=> p == null || string.IsNullOrEmpty(p.Nachname);
	}

	/// <summary>
	/// IstFirma below returns false only when Name is empty and a contact person is set; an
	/// entirely empty contact counts as a company.
	/// </summary>
	public class KontaktA2063
    {
		public KommunikationA2063 Kommunikation;
		public PersonA2063 Kontaktperson;
		public string Name;

		/// <summary>
		/// A contact is empty only when its name, its communication data and its contact person are
		/// all empty or null.
		/// </summary>
		static public bool IsEmpty(KontaktA2063 k) => k == null || (string.IsNullOrEmpty(k.Name) && KommunikationA2063.IsEmpty(k.Kommunikation) && PersonA2063.IsEmpty(k.Kontaktperson));

		// solange das Kontakte nicht modelliert sind, so lange machen wir es so einfach
		public bool IstFirma() => !string.IsNullOrEmpty(Name) || Kontaktperson == null;
    }

    /// <summary>
    /// Price share model with a count and two names.
    /// </summary>
    public class PreisanteilModellA2063
    {
		/// <summary>
		/// The count is stored as given; nothing here checks it against the two-slot Bezeichnung
		/// array.
		/// </summary>
		public int AnzahlPreisanteil;
		public string[] Bezeichnung = new string[2];
		// Hinweis: Wenn AP_ANZAHL = 0, dann wird das LB agebaut, so als ob kein Preisanteilsmodell definiert ist!
		// Ich fürchte, dass es trotzdem Programme gibt, bei denen das bereits definierte
		// Preisanteilmodell nun fehlt, wenn man eine AP_ANZAHL = 0 definiert ist.
		// Also fürchte ich Chaos.
	}

	/// <summary>
	/// Header data of an LV: offer numbers, codes, deadlines, the four parties, additional offers,
	/// price share model and LV type.
	/// </summary>
	public class LvKenndatenA2063
    {
		public short Abaenderungsangebotsnummer, Alternativangebotsnummer, Bieternummer, Vertragsanpassungsnummer, Zusatzangebotsnummer;
		public string Auftragcode, Lvbezeichnung, LvCode, Vorhaben, Wkz;
		public DatumZeitA2063 Angebotsfrist;
		public DatumA2063 Bearbeitungsstand, Preisbasis;
		public KontaktA2063 Auftraggeber, BieterAuftragnehmer, LvErsteller, Vergebendestelle;
		public List<ZusatzAngebotA2063> ZaList;	// früher war das mal 100
		public PreisanteilModellA2063 Preisanteilmodell;
		public LvTypeA2063 Type;

	}

	public class MetadatenA2063
    {
		public DatumZeitA2063 ErstelltAm;
		public string DateiName, Programmsystem, Programmversion;
	}

	/// <summary>
	/// Graphic id wrapper around a Guid; comparable so lists of ids can be sorted or searched in
	/// Guid order.
	/// </summary>
	public struct GrafikIdA2063(Guid v) : IComparable<GrafikIdA2063>
	{
		private Guid _value = v;

		public static implicit operator Guid(GrafikIdA2063 o) => o._value;

		/// <summary>
		/// A default struct holds Guid.Empty, so an unassigned id is empty.
		/// </summary>
		public readonly bool IsEmpty() => _value == Guid.Empty;

        public override string ToString() => _value.ToString();

		/// <summary>
		/// Ordering is delegated to Guid.CompareTo, so two ids compare equal exactly when their
		/// Guids are equal.
		/// </summary>
		public int CompareTo(GrafikIdA2063 other) => _value.CompareTo(other._value);
    }

	/// <summary>
	/// A graphic with its id, format, size and file paths; its bytes come from the file at TmpPath.
	/// </summary>
	public class GrafikElementA2063
    {
        public string Bezeichnung;
		/// <summary>
		/// Nothing in this class fills Daten; GetDaten returns fresh bytes and leaves this field
		/// unchanged.
		/// </summary>
		public byte[] Daten;	// wird erst bei speicherung aufgebaut
		public string Path;
		public string TmpPath;

		public GrafikIdA2063 Id;
		public enum GrafikFormat
		{
			None, Bmp, Jpeg, Gif, Png
		};
		public GrafikFormat Format;
		public int Width;
		public int Height;

		/// <summary>
		/// Picks a loader by Format; None and any unmatched value return null, and the BMP path
		/// drops errors silently while the others report them to ae.
		/// </summary>
		public byte[] GetDaten(AvaError ae)
        {
			byte[] b = null;
            switch (Format)
			{
				case GrafikFormat.Bmp:
					// erstmal 8-Bit grau-Bitmap auf 24Bit-Jpeg skalieren. Die Größe geben wir generell schon in der Liste mit !
					b = ConvertBmp(TmpPath);
					break;
				case GrafikFormat.Jpeg:
				case GrafikFormat.Gif:
				case GrafikFormat.Png:
					b = LoadGrafik(TmpPath, Width, Height, Format, ae);
					break;
				case GrafikFormat.None:
					break;
			}
			return b;
		}

		#region Convert 
		/// <summary>
		/// Re-encodes any image the file can be read as into JPEG at its original size, with no
		/// encoder parameters.
		/// </summary>
		public static byte[] ConvertBmp(string path)
		{
			byte[] b = null;
			try
			{
				using FileStream f = new(path, FileMode.Open, FileAccess.Read);
				// Any failure from opening or decoding is caught below, so the result is null
				// rather than an exception.
				System.Drawing.Image t = System.Drawing.Image.FromStream(f);

				using MemoryStream ms = new();
				t.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
				b = ms.ToArray();
			}
			catch
			{
			}
			// Null here means the file was missing, unreadable or not an image.
			return b;
		}

		/// <summary>
		/// Reads the image at path and returns encoded bytes: GIF and PNG are re-encoded in their
		/// own format, everything else as JPEG sized to at most 65536 bytes when that can be
		/// reached.
		/// </summary>
		public static byte[] LoadGrafik(string path, int width, int height, GrafikFormat format, AvaError ae)
		{
			byte[] b = null;
			try
			{
				using FileStream f = new(path, FileMode.Open, FileAccess.Read);

				// Local helper that encodes once at a given quality; the one EncoderParameters
				// object is reused, its single slot overwritten on every call.
				static byte[] EncodeJpeg(
					System.Drawing.Image img,
					System.Drawing.Imaging.ImageCodecInfo codec,
					System.Drawing.Imaging.EncoderParameters y,
					int quality)
				{
					using var ms = new MemoryStream();
					// Setting Param[0] each time is what makes the same parameter object usable
					// for every quality in the search.
					y.Param[0] = new System.Drawing.Imaging.EncoderParameter(
						System.Drawing.Imaging.Encoder.Quality, quality);
					img.Save(ms, codec, y);
					return ms.ToArray();
				}

				// GIF und PNG liefern wir so, wie der Anwender es formatiert hat.
				// So einfach kann das ganze bleiben.
				// Beim Sichern wird aber die MIME-Art angepasst.

				using Image image = Image.FromStream(f);

				// The codec is chosen by MIME type; any format other than GIF and PNG uses the
				// JPEG encoder, so the variable's name fits only that case.
				var jpgEncodier = format switch
				{
					GrafikFormat.Gif => GetEncoderInfo("image/gif"),
					GrafikFormat.Png => GetEncoderInfo("image/png"),
					_ => GetEncoderInfo("image/jpeg")
				};

				// An image is resized when either side exceeds 800 pixels, e.g. 1200 by 600
				// triggers it but 800 by 800 does not.
				const int maxLangeKante = 800;      // Pixel
				const int maxBytesJpeg = 65536;     // Gesamtgröße in Bytes

				// bmp starts as the decoded image, which the using declaration above disposes;
				// only a replacement bitmap is disposed in the finally block.
				Image bmp = image;                  // ggf. ersetzt
				bool bmpIsResized = false;

				// The target size comes from the width and height arguments, not from the 800
				// limit, so the caller must already pass the scaled size.
				if (image.Height > maxLangeKante || image.Width > maxLangeKante)
				{
					// Bitmap throws for a zero or negative size; the outer catch then reports the
					// error and returns null.
					bmp = new Bitmap(width, height);
					bmpIsResized = true;
					using Graphics g = Graphics.FromImage(bmp);
					g.DrawImage(image, 0, 0, width, height);
				}

				// The finally block also runs on the early returns below, so a resized bitmap is
				// disposed on every path.
				try
				{

				// Bisher ging die Logik bei Png und Gif von vornherein auf
				// die minimale Ausgabegröße von 1% der Qualität.
				// Wir liefern jetzt aber die Größe so, wie angegeben.
				// Das Sichern geschieht in Pdfa erst, wenn sie zu grob sind.

				if (format is GrafikFormat.Png or GrafikFormat.Gif)
				{
					// GIF/PNG: immer in Originalgröße speichern
					using var msG = new MemoryStream();
					// GIF and PNG get no quality parameters and no byte limit; their size depends
					// only on the pixel data.
					bmp.Save(msG, jpgEncodier, null);
					b = msG.ToArray();
				}
				else
				{
					// JPEG: Qualitätsoptimierung

					using var enc = new System.Drawing.Imaging.EncoderParameters(1);

					// 1) maximale JPEG-Qualität
					byte[] data = EncodeJpeg(bmp, jpgEncodier, enc, 92);
					// First try at quality 92; if that fits, it is used without any search.
					if (data.Length <= maxBytesJpeg)
					{
						b = data;
						return b; // schon kleiner als 64kb
					}

					// 2) absolute Minimalqualität
					byte[] minQualityData = EncodeJpeg(bmp, jpgEncodier, enc, 1);
					// If even quality 1 exceeds the limit, that smallest attempt is returned
					// although it is over 65536 bytes.
					if (minQualityData.Length > maxBytesJpeg)
					{
						b = minQualityData; // kaum Änderung möglich
						return b;
					}

					// 3) Binäre Suche nach bester Qualität innerhalb der Grenze
					int lo = 1;
					// The search range is 1 to 92, with the quality-1 result as the fallback,
					// since it is known to fit.
					int hi = 92;
					byte[] best = minQualityData;

					// Binary search for the highest quality whose output fits, e.g. if 92 is too
					// big and 1 fits, mid 46 is tried; if it fits, lo becomes 47, otherwise hi
					// becomes 45, until the range is empty.
					while (lo <= hi)
					{
						// Written this way so that lo + hi is never summed directly; for 1 and 92
						// it gives 46.
						int mid = lo + (hi - lo) / 2;
						byte[] test = EncodeJpeg(bmp, jpgEncodier, enc, mid);

						// A fitting result is kept as the best so far, and the search moves to
						// higher qualities.
						if (test.Length <= maxBytesJpeg)
						{
							best = test;
							lo = mid + 1; // versuchen noch höhere Qualität
						}
						else
						{
							hi = mid - 1; // Qualität reduzieren
						}
					}

					// best holds the largest fitting result found; it is the quality-1 result only
					// when no higher quality fitted.
					b = best;
				}
				}
				finally
				{
					// Only a bitmap created by the resize is disposed here; the original image
					// belongs to its own using.
					if (bmpIsResized)
						bmp.Dispose();
				}						
			}
			catch (Exception e)
			{
				// Errors from reading, decoding or encoding are reported against the file path
				// with no extra arguments, and b stays null unless it was already set before the
				// failure.
				ae.OnErrorFile(path, ErrorType.Error, e.Message, []);
			}
			return b;
		}

		/// <summary>
		/// Linear search over the installed GDI+ encoders for an exact, case-sensitive MIME type
		/// match.
		/// </summary>
		static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int j;
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for (j = 0; j < encoders.Length; ++j)
			{
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			// Null when no encoder matches; callers pass it on to Image.Save without checking.
			return null;
		}
		#endregion Convert
	}


		/// <summary>
		/// A variant combination with its sum and a list pairing each assignment code with the
		/// chosen variant number.
		/// </summary>
		public class VarianteA2063
	    {
	        public string Bezeichnung;
			public VariantenZusammenstellungsNummerA2063 Nr;
			public GesamtSummeA2063 Summe;
			public List<VarZz> ListVarZz;

			public class VarZz
            {
                public ZuordnungKzA2063 Zz;
                public VariantenNummerA2063 Variante;
            }
		}

		/// <summary>
		/// A partial offer with its flag, normal sum and one sum per variant combination.
		/// </summary>
		public class TeilAngebotA2063
	    {
	        public bool Angeboten;
	        public string Bezeichnung;
	        public TeilangebotsKennzeichenA2063 Kennzeichen;
			public GesamtSummeA2063 Normal;
			public List<VarSumme> ListVarSum;

			public class VarSumme
            {
                public VariantenZusammenstellungsNummerA2063 Variante;
                public GesamtSummeA2063 Summe;
            }
		}


		/// <summary>
		/// A group of alternatives under one assignment code, listing each variant number with its
		/// name.
		/// </summary>
		public class ZzGruppeA2063
	    {
	        public string Bezeichnung;
	        public ZuordnungKzA2063 Zz;
			public List<VarBez> ListVar;

            public class VarBez
            {
                public VariantenNummerA2063 Nummer;
                public string Bezeichnung;
            }
		}

		/// <summary>
		/// Change record for an LB position: kind of change, description, LB version and the number
		/// it had before.
		/// </summary>
		public class Aenderung
		{
			public enum Geaendert
			{
				Nein, Ja, Gering
			};
			public Geaendert Art;
			public LargeStringA2063 Beschreibung;
			public int Lbversion;
			public PosNummerA2063 Vorher;
		}

	    /// <summary>
	    /// Header data of an LB with its status, publisher and version.
	    /// </summary>
	    public class LbKenndaten
	    {
	        public enum LbStatus
	        {
	            Entwurf, Freigegeben
	        };

	        public string Bezeichnung, Bezeichnungteilausgabe, Downloadurl, Lbkennung;
			public KontaktA2063 Herausgeber;
	        public LbStatus Status;
	        public DatumA2063 Versionsdatum;
	        public int Versionsnummer;
	    }


	    /// <summary>
	    /// Header data of a price list, including its own price share model.
	    /// </summary>
	    public class PreisKenndaten
	    {
	        public string Bezeichnung, Wkz;
	        public KontaktA2063 Herausgeber;
	        public LargeStringA2063 Kommentar;
	        public DatumA2063 Datum;
			public PreisanteilModellA2063 Preisanteilmodell;
		}


	    /// <summary>
	    /// LB position: the shared position text plus unit, change record, numbering, keyword and
	    /// type.
	    /// </summary>
	    public class LbPositionA2063 : PositionA2063
        {
			public Aenderung Aenderung;
			public EinheitA2063 Eh;
			public bool FlagNichtinteilausgabe;
			public PositionsHerkunft Herkunft;
			public LargeStringA2063 Kommentar;
	        public PosNummerA2063 Nummer;
	        public StichwortA2063 Stw;
	        public PositionsTypA2063 Type;

	        public LbPositionA2063(PositionsTypA2063 tp)
	        {Type = tp;}
	    }


		/// <summary>
		/// Price list entry with unit, parameter values, number, price, keyword and type, which the
		/// constructor requires.
		/// </summary>
		public class PreisPositionA2063
	    {
			public EinheitA2063 Eh;
	        public List<Pl_Parameterwert> ListKw;
	        public PosNummerA2063 Nummer;
	        public EhPreisA2063 PreisA2063;
			public StichwortA2063 Stw;
	        public PositionsTypA2063 Typ;

	        public PreisPositionA2063(PositionsTypA2063 tp)
	        {Typ = tp;}
		}

	    #region neu für Parameterliste: 



	    // Hilfsklassen --------------------------------------  -------------------------------

	    public class EK_GiederungsSystemKennung
	    {
	        public string kennung;

			/// <summary>
			/// The parameterless constructor leaves kennung null.
			/// </summary>
			public EK_GiederungsSystemKennung() {}
			public EK_GiederungsSystemKennung(string k)
	        {kennung = k;}
	    }

	    public class EK_ZuordnungUeberschrift
	    {
	        public string ueberschrift;

	        public EK_ZuordnungUeberschrift() {}
	        public EK_ZuordnungUeberschrift(string u)
	        {ueberschrift = u;}
	    }


	    #region Parameter

	    /// <summary>
	    /// Base of the parameter definitions; each subclass returns a fixed Kategorie so callers
	    /// can branch without type tests.
	    /// </summary>
	    public abstract class Pl_Parameter
	    {
	        public enum Kategorie
	        {
	            Einzeilig, Mehrzeilig, Janein, Zahl, Datum
	        }

	        public string parameterkennung;
	        public string bezeichnung;
	        public LargeStringA2063 kommentar;
	        public GrafikIdA2063 piktogramm;
	        public List<Pl_Parameterliste.IfcPropertyReferenz> ifcreferenzen;

	        /// <summary>
	        /// The returned value is a constant per subclass, not stored data.
	        /// </summary>
	        public abstract Kategorie GetKategorie();
	    }

	    public class Pl_Parameter_Einzeilig : Pl_Parameter
	    {
	        public class Auswahl
	        {
	            public string eintrag;
	            public string bezeichnung;
	        }

	        public List<Auswahl> auswahl;
	        public bool benutzerdefinierterlaubt;

	        public override Kategorie GetKategorie()
	        {return Kategorie.Einzeilig;}

	        public bool IstAuswahlParameter() => auswahl != null && auswahl.Count > 0 && !benutzerdefinierterlaubt;  // wenn Auswahlliste gefüllt, aber nicht benutzerdefinert erlaubt ist, sind wir in der Lage, die Gesamtliste/Objektliste oben bereit zu stellen
		}

	    public class Pl_Parameter_Mehrzeilig : Pl_Parameter
	    {
	        public override Kategorie GetKategorie()
	        {return Kategorie.Mehrzeilig;}
	    }

	    public class Pl_Parameter_JaNein : Pl_Parameter
	    {
	        public override Kategorie GetKategorie()
	        {return Kategorie.Janein;}
	    }

	    /// <summary>
	    /// Numeric parameter with unit, decimal places, range, choices and a calculation text.
	    /// </summary>
	    public class Pl_Parameter_Zahl : Pl_Parameter
	    {
	        public string einheit;
	        public int nachkomma = 2;
	        /// <summary>
	        /// The range starts inverted, Maxwert at the lowest and Minwert at the highest decimal,
	        /// and nothing in this class changes them.
	        /// </summary>
	        public decimal Maxwert = decimal.MinValue;
	        public decimal Minwert = decimal.MaxValue;
	        public bool summebilden;
	        public bool mengenabhaengig;
	        public List<decimal> auswahl;
	        public bool benutzerdefinierterlaubt;

	        public LargeStringA2063 Rechenansatz; // "=" + Math... (engl.) ?  so ähnlich wie IFC Qto_Berechnungsvorschrift_Ki, 

	        public override Kategorie GetKategorie()
	        {return Kategorie.Zahl;}
	    }

	    public class Pl_Parameter_Datum : Pl_Parameter
	    {
	        public override Kategorie GetKategorie()
	        {return Kategorie.Datum;}
	    }

	    #endregion Parameter


	    #region Parameterlisten
	    public class Pl_Ueberschrift
	    {
	        public string bezeichnung;
	        public LargeStringA2063 kommentar;
	    }

	    /// <summary>
	    /// A parameter list: header data, pictograms and the parameter sets that hold the entries.
	    /// </summary>
	    public class Pl_Parameterliste
	    {
	        public Kenndaten kenndaten;
	        public List<Piktogramm> piktogramme;
	        public List<Parameterset> parametersets;

	        public class Kenndaten
	        {
	            public string bezeichnung;
	            public string kennung;
	            public KontaktA2063 herausgeber;
	            public int versionsnummer;
	            public DatumA2063 versionsdatum;
	            public LbKenndaten.LbStatus status;
	            public LargeStringA2063 beschreibung;
	            public GrafikElementA2063 grafik;
	            public string downloadurl;
	            public EK_GiederungsSystemKennung KennungFunktionenKatalog;
	            public EK_GiederungsSystemKennung KennungBauprodukteKatalog;
	        }

	        // IFC-Ref ist nur für Parameter möglich
	        public class IfcPropertyReferenz
	        {
	            public string entity;
	            public string set;
	            public string property;
	        }

	        public class SvgDaten
	        {
	            public string daten;
	        }

	        public class Piktogramm
	        {
	            public GrafikIdA2063 id;
	            public string bezeichnung;
	            public SvgDaten daten;
	        };

	        public class Parameterset
	        {
	            public string bezeichnung;
	            public LargeStringA2063 kommentar;
	            public List<EK_ZuordnungUeberschrift> Funktion;
	            public List<EK_ZuordnungUeberschrift> Bauprodukt;

	            /// <summary>
	            /// Untyped list, so every reader must check each element's type before casting.
	            /// </summary>
	            public System.Collections.ArrayList eintraege; // Parameter oder Pl_Ueberschrift, die Interfaces (IFC/BootPart) sime oben in der Liste

	        }
	    }
	    #endregion Parameterlisten

	    #region Parameterwerte für AVA Datentypen (nicht identisch mit A2063 Datentypen)


	    /// <summary>
	    /// Base for a stored parameter value, tied to its list and parameter by the two
	    /// identifiers.
	    /// </summary>
	    public abstract class Pl_Parameterwert
	    {
	        public string parameterlistenkennung;
	        public string parameterkennung;
	        public string anmerkung;

	        /// <summary>
	        /// Subclasses report the category of the parameter they belong to, matching
	        /// Pl_Parameter.GetKategorie.
	        /// </summary>
	        public abstract Pl_Parameter.Kategorie GetKategorie();

	    }

	    public class Pl_Parameterwert_Einzeilig : Pl_Parameterwert
	    {
	        public string wert;
	        public bool istListenwert;
	        public bool istAuswahlparameter;
            public override Pl_Parameter.Kategorie GetKategorie()
	        {return Pl_Parameter.Kategorie.Einzeilig;}
	    }

	    public class Pl_Parameterwert_Mehrzeilig : Pl_Parameterwert
	    {
	        public LargeStringA2063 wert;
	        public override Pl_Parameter.Kategorie GetKategorie()
	        {return Pl_Parameter.Kategorie.Mehrzeilig;}
	    }
		#endregion

		#endregion
