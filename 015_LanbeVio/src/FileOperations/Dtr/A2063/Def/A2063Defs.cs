// ReSharper disable IdentifierTypo
using LanbeVio.FileOperations.AvaXml;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    #region A2063:: Enums
    #region Tag-NAMEN:
    // Alle Namen aus TokenTableA2063 die mit "item = ..." beginnen müssen hier enthalten sein !
    #region A2063 unvollständig (unvollständig, da die neueren für dieses API noch nicht benötigt werden)
	////////////////////////////////////////////////////////////////////////////////
	// unbedingt identisch mit AvaXmlTags.cs
	// Basierend auf axml_ava_2_03_002.xsd und dem vom Team beschlossenen Standard
	public enum A2063
	{
		/// <summary>
		/// unknown is value 0 and the default when a tag name cannot be matched.
		/// </summary>
		unknown,
		a, // Artikel
		/// <summary>
		/// Members differing only in case, such as a and A, are distinct tags; name lookups must be
		/// case-sensitive.
		/// </summary>
		A, // Angebotseinheit und Angebotseinheitspreis
		a_korrigiert,
		a_ergebniskorrigiert,
		a1, // Artikel1
		a2, // Artikel2
		a3, // Artikel3
		a4, // Artikel4
		abaenderungsangebot_lv,
		abaenderungsangebotsnummer,
		Abgelehnt,
		abgrenzung,
		abkuerzung,
		abrechnung,
		/// <summary>
		/// This is the id of the billing to which a formula's standard quantity variable is bound.
		/// </summary>
		abrechnungsid, // In dem Teil der Formel, der als Standardmengenvariable für den Abschlag dient (Qst), die Id der 
							// Abrechnung, an die die Variable gebunden ist und aus der ihr Wert ermittelt wird. Die Id folgt dem 
							// Muster 101.2=Abrechnung.abrechnungsnummer (oder "000"), wobei die Abrechnungsnummer das Attribut 
							// abrechnungsnummer aus dem LV-Element bezeichnet, für das jeweilige Ergebnis-LV
		abrechnungs_lv,
		abschlagsrechnung,
		Abstaende,
		adresse,
		aekkennung,
		aenderungsbeschreibung,
		aenderungskennzeichnungen,
		aenderungsumfang,
		AG,
		ai,
		aktiv,
		aktuellerstandabrechnungslv,
		akz,
		akzelement,
		akztabelle,
		al,
		align,
		Alpha,
		alternativangebots_lv,
		alternativangebotsnummer,
		ambl,
		angebots_lv,
		angebotsfrist,
		angebotspreis,
		anmerkung,
		arnr,
		art,
		aufhgsummen,
		auflgsummen,
		auflvsumme,              // V3.3
		aufogsummen,
		aufpreisanteile,
		aufsummen,
		auftragcode,
		auftraggeber,
		aufulgsummen,
		ausschreibungs_lv,
		auswahl,
		auswahlliste,
		auswahlwert,
		avaelementinstanz,        // V3.3
		Azimut,              // V3.3
		b,
		b2,
		bauprodukt,
		bauprodukte,
		Beantragt,
		bearbeitungsstand,
		bedingung,
		beginndatum,
		benutzerdefiniert,
		berechnetemenge,
		berechnetemengen,
		berechnung,
		beschreibung,
		Betai,
		bezeichnung,
		bezeichnungteilausgabe,
		bieter_auftragnehmer,
		bieternummer,
		bis,
		bl,
		blo,
		bn,
		border,
		bottom,
		bpekcode,
		bpelcode,
		bpelreferenz,
		br,
		Breiten,
		brutto,
		c,
		c2,
		center,
		d,
		D1,
		D2,
		d2,
		dateielement,        // V3.3
		dateilink,           // V3.3
		dateilinks,          // V3.3
		dateiname,           // V3.3
		dateitabelle ,
		daten,              // V3.3
		datum,
		datumwert,
		Deckflaeche,
		definition,
		definition_preisanteil1,
		definition_preisanteil2,
		downloadurl,        // V3.3
		ebene,
		eh,
		ehpreis,
		einheit,
		einheitswerte,
		eintrag,
		eintraege,
		einzelrechnung,
		element,
		elemente,
		elementinstanz,      // V3.3
		elementinstanzen,    // V3.3
		elementinstanznummer,   // V3.3
		elementpreis,        // V3.3
		elementwerte,        // V3.3
		email,
		entity,        // V3.3
		Entwurf,
		entwurfs_lv,
		ergebnis,
		erglb,
		erglbkenndaten,
		erglbkenndaten_vorversion,
		ersteller,
		erstelltam,
		eventualposition,
		f,
		F,
		fax,
		festpreise,
		firma,
		folgeposition,
		format,
		formel,
		freiekomponente,
		freigegeben,        // V3.3
		fremdbelegnummer,   // V3.3
		ftnr,
		fuellzeichen,       // V3.3
		funktion,
		funktionen,
		g,
		g2,
		Gamma,
		Gammai,
		garantierteangebotssumme,
		garantierteangebotssummegruppe,
		Genehmigt,
		geaendert,
		Gerade,
		geringfuegig_geaendert,
		gesamt,                    // V3.3
		gesamtleistungssumme,      // V3.3
		gesamtpreis,
		gesamtsumme,
		gliederung_hg,
		gliederung_lg,
		gliederung_og,
		gliederung_posfrei,
		gliederungssystem,
		gliederungssysteme,
		gliederungssystemzuordnung,
		gliederungssystemzuordnungen,
		grafik,              // V3.3
		grafikelement,       // V3.3
		grafiklink,          // V3.3
		grafiklinks,         // V3.3
		grafiktabelle,       // V3.3
		Grundflaeche,
		grundtext,
		grundtextnr,
		gtnr,
		h,
		H,
		h1,
		H1,
		h2,
		H2,
		h3,
		H3,
		h_ergebniskorrigiert,
		h_korrigiert,
		herausgeber,
		herkunftskennzeichen,
		hg,
		hg_eigenschaften,
		hg_liste,
		hg_summe,
		hierarchiestufen,
		hilfsberechnungen,
		historie,
		Hk,
		Hl,
		Hm,
		Hs,
		i,
		id,
		idnr,
		ifcdatei,            // V3.3
		ifcdateien,          // V3.3
		ifcelementinstanz,   // V3.3
		ifcentitiespredefinedtypes,          // V3.3
		ifcentitypredefinedtype,             // V3.3
		ifcid,               // V3.3
		ifcreferenz,         // V3.3
		ifcreferenzen,       // V3.3
		image_gif,
		image_jpeg,
		image_png,
		index,
		janein,
		janeinwert,
		jeakz,
		k,
		K,
		k_korrigiert,
		K_,
		Kanten,
		katalogkenndaten,
		katalogkennung,
		kategorie,
		kategoriekennung,
		keinepreisanteile,
		kenndaten,
		kenndaten_preisdatenbestand,
		kenndaten_vorversion,
		kenndatenbpek,
		kenndatenpreise,
		kenndatenpreise_vorversion,
		kennung,
		kennungbauproduktekatalog,
		kennungfunktionenkatalog,
		kennwert,
		kennwerte,
		Kj1,
		Kj2,
		Kj3,
		kommentar,
		kommunikation,
		komponente,
		komponenten,
		kontaktperson,
		korrektur,
		korrekturart,
		kostengruppe,
		kostengruppierung,
		kostengruppierungen,
		kostengruppierungselement,
		kostengruppierungstabelle,
		kostenkennwert,
		kostenschaetzungs_lv,
		Kreissegment,
		kwbg,
		kwbezugsgroesse,
		KZK,
		KZM,
		KZP,
		KZS,
		l,
		L,
		land,
		langtext,
		laengeid,
		lb,
		lbkenndaten,
		lbkenndaten_vorversion,
		lbkennung,
		lbversion,
		leistungsteil,
		leistungsteile,
		leistungsteiltabelle,
		left,
		lg,
		lg_eigenschaften,
		lg_liste,
		lg_summe,
		li,
		linkid,
		lokalevariable,
		lt,
		lv_summe,
		lvbezeichnung,
		lvcode,
		lversteller,
		lvkenndaten,
		lvmenge,
		lvposition,
		lz,
		M,
		m,
		maxwert,
		menge,
		mengenabhaengig,
		mengenberechnung,
		mengenermittlung,
		metadaten,
		mfv,
		middle,
		minwert,
		Multi,
		N,
		n,
		n1,
		nachkomma,
		nachlass,
		nachname,
		name,
		Neigung,
		netto,
		NG,
		nichtangeboten,
		nichtinteilausgabe,
		normalposition,
		normalposition_einer_variante,
		notiz,
		Nr,
		nr,
		nurmengenermittlung,
		objecttype,      // V3.3
		og,
		og_eigenschaften,
		og_liste,
		og_summe,
		ognr,
		ol,
		onbaek,
		onbgs,
		onbpek,
		onbpel,
		onlb,
		onlv,
		onre,
		onpr,
		optional,
		ort,
		p,
		P,
		p_ergebniskorrigiert,
		p_korrigiert,
		p_zeile,
		pa1_prozent,
		pa2_prozent,
		Parabelsegment,
		parameter,
		parameterkennung,
		parameterliste,
		parameterlisten,
		parameterlistenkennung,
		parameterset,
		person,
		Phi,
		piktogramm,
		piktogrammtabelle,
		plz,
		pos_eigenschaften,
		position,
		positionen,
		positionsergebnis,
		posnr,
		pospreis,
		pp,
		predefined,          // V3.3
		predefinedtype,          // V3.3
		preis,
		Preisangebotsverfahren,
		preisanteil1,
		preisanteil1bez,
		preisanteil2,
		preisanteil2bez,
		preisanteilbez,
		preisanteile,
		preisanteilmodell,
		Preisaufschlags_und_nachlassverfahren,
		preisbasis,
		preisbeantragt,
		preiserstellungsverfahren,
		preisgrundlagenkommentar,
		preisumrechnung,
		Prismen,
		programmsystem,
		programmversion,
		property,
		prozentvongruppe,
		Punkte,
		pzzv,
		r,
		R,
		r1,
		r2,
		rechenansatz,
		rechnungsbetraege,
		rechnungsdatum,
		rechnungsnummer,
		rechnungsteilbetrag,
		Rechtecke,
		referenzid,
		regierechnung,
		relativerpfad,
		right,
		rm,
		rn,
		rw,
		s,
		sachgebiet,
		sachgebietkennung,
		schlussrechnung,
		set,
		sortierindex,
		Stationen,
		status,
		stichwort,
		stichwort_kurz,
		stichwort_luecke,
		strasse,
		summe,
		summebilden,
		summe_des_lv,
		summe_exkl_pu,
		summe_inkl_na,
		summe_inkl_pu,
		summe_nachlaesse,
		summe_prozent,
		summenormalausfuehrung,
		summevariantenzusammenstellung,
		sub,
		sup,
		svb,
		t,
		T,
		t_korrigiert,
		t_ergebniskorrigiert,
		table,
		td,
		teilangebot,
		teilangebotskennzeichen,
		teilangebotssummen,
		teilschlussrechnung,
		teilsummenkennzeichen,
		telefon,
		terminvon,
		terminbis,
		text,
		text_einzeilig,
		text_mehrzeilig,
		textwert_einzeilig,
		textwert_mehrzeilig,
		top,
		tr,
		trennzeichen,
		tt,
		Typ,
		typ,
		type,
		u,
		ueberschrift,
		ueberschriften,
		ul,
		ulg,
		ulg_eigenschaften,
		ulg_liste,
		ulg_summe,
		umrechnungsprozentsaetze,
		ungeteilteposition,
		up,
		up_preisanteil1,
		up_preisanteil2,
		userdefined,          // V3.3
		ust,
		ustanteil,
		ustanteile,
		ustbetrag,
		ustkennzeichen,
		ustsatz,
		vaaenderung,
		vaaenderungen,
		valign,
		variable,
		variante,
		varianten,
		variantennummer,
		variantenzusammenstellung,
		variantenzusammenstellungen,
		variantenzusammenstellungstabelle,
		/// <summary>
		/// varref stays in the list even though the comment says it is not in use, so later values
		/// do not shift.
		/// </summary>
		varref,					//	Aktuell nicht verwendet 
		vergebendestelle,
		versionsdatum,
		versionsnummer,
		vertrags_lv,
		/// <summary>
		/// Both spellings are kept as members; renaming or dropping one changes the numbers of all
		/// later tags.
		/// </summary>
		vertragslv,              // <- wurde geändert von: "vertragslv"(FALSCH) in : "vertrags_lv"
		vertragsanpassungs_lv,
		vertragsanpassungslvnummer,
		verwendeteaeks,
		verwendetelb,
		verwendetelbs,
		verwendeteraek,
		von,
		vorbemerkung,
		vorbemerkungskennzeichen,
		vorhaben,
		vorherigeposition,
		vorname,
		wahlposition,
		warenkorb,
		warnung,
		wert,
		wesentlicheposition,
		width,                  // V3.3
		winkeleh,
		wkz,
		www,
		x,
		x_,
		X1,
		X2,
		X3,
		X4,
		xa,
		Xm,
		xmlns,
		y,
		y_,
		ya,
		Ym,
		z,
		z_1,
		z_2,
		z_3,
		z_s,
		z1,
		z2,
		z3,
		zaaenderung,
		zaaenderungen,
		zahl,
		zahlenwert,
		zeile,
		Zenit,
		zs,
		zugelassenenachlaesse,
		zuordnung,
		zuordnungen,
		zusatzangebot,
		zusatzangebote,
		zusatzangebots_lv,
		zusatzangebotslvinfo,
		zusatzangebotslvnummer,
		zusatzinfo,
		zz,
		zzgruppe,
		zztabelle,
		// Formeln:
		// 	Formel  = 0xxdd // Formel0xxdd
		// 	FormelCD  = 07012 // Formel07012
		// 	bekommen erstmal diesen Namen. Nach dem Parsen werden sie geändert.
		Formel,   // beim Parsen von Formel0xxdd   wird der Formelstring zu "Formel" geändert.
		/// <summary>
		/// Formula numbers have gaps, so a formula's number cannot be derived from its member
		/// value.
		/// </summary>
		Formel1,
		Formel2,
		Formel3,
		Formel4,
		Formel5,
		Formel6,
		Formel10,
		Formel11,
		Formel12,
		Formel13,
		Formel14,
		Formel15,
		Formel20,
		Formel21,
		Formel22,
		Formel23,
		Formel27,
		Formel30,
		Formel31,
		Formel32,
		Formel33,
		Formel40,
		Formel41,
		Formel42,
		Formel43,
		Formel46,
		Formel47,
		Formel48,
		Formel49,
		Formel50,
		Formel51,
		Formel52,
		Formel53,
		Formel56,
		Formel57,
		Formel58,
		Formel59,
		Formel60,
		Formel61,
		Formel62,
		Formel63,
		Formel66,
		Formel67,
		Formel68,
		Formel69,
		Formel70,
		Formel71,
		Formel72,
		Formel73,
		Formel76,
		Formel77,
		Formel78,
		Formel79,
		Formel80,
		Formel81,
		Formel82,
		Formel83,
		Formel86,
		Formel87,
		Formel88,
		Formel89,
		Formel90,
		Formel91,
		Formel92,
		Formel93,
		Formel96,
		Formel97,
		Formel98,
		Formel99,
		Formel100,
		Formel101,
		Formel102,
		Formel103,
		Formel110,
		Formel111,
		Formel112,
		Formel113,
		Formel120,
		Formel121,
		Formel122,
		Formel126,
		Formel127,
		Formel128,
		Formel129,
		Formel136,
		Formel141,
		Formel142,
		Formel143,
		Formel144,
		Formel145,
		Formel146,
		Formel150,
		Formel151,
		Formel160,
		Formel161,
		Formel170,
		Formel171,
		Formel172,
		Formel173,
		Formel174,
		Formel180,
		Formel181,
		Formel190,
		Formel191,
		Formel200,
		Formel201,
		Formel210,
		Formel211,
		Formel212,
		Formel213,
		Formel220,
		Formel221,
		Formel230,
		Formel231,
		Formel240,
		Formel241,
		Formel246,
		Formel250,
		Formel251,
		Formel260,
		Formel261,
		Formel270,
		Formel271,
		Formel280,
		Formel281,
		Formel290,
		Formel291,
		Formel293,
		Formel300,
		Formel301,
		Formel310,
		Formel311,
		Formel380,
		Formel390,
		Formel401,
		Formel402,
		Formel403,
		Formel404,
		Formel405,
		Formel411,
		Formel412,
		Formel413,
		Formel421,
		Formel431,
		Formel432,
		Formel500,
		Formel501,
		Formel502,
		Formel503,
		Formel511,
		Formel520,
		Formel530,
		Formel531,
		Formel532,
		Formel533,
		Formel536,
		Formel550,
		Formel551,
		Formel560,
		Formel561,
		Formel571,
		Formel572,
		Formel580,
		Formel581,
	}
	#endregion
    #endregion

	#region LvTypeA2063
	/// <summary>
	/// None is value 0 and marks a document type that is not set.
	/// </summary>
	public enum LvTypeA2063
	{
		None,
		Ausschreibung,
		Entwurf,
		Kostenschaetzung,
		Angebot,
		Alternativangebot,
		Abaenderungsangebot,
		Vertrag,
		Abrechnung,
		Zusatzangebot,
		Vertragsanpassung,
		Preisspiegel,
		AngebotDritter,
	}

	#endregion
	#region LvGliederungA2063
	public enum LvGliederungA2063
	{
		/// <summary>
		/// GldHg is value 0, so an unset structure reads as main-group structure.
		/// </summary>
		GldHg,
		GldOg,
		GldLg,
		GldFrei,
		/// <summary>Other names: the free structure, and the unset one that reads as GldHg.</summary>
		GldFg = GldFrei,
		GldUnbekannt = GldHg,
	}
	#endregion
	#region KorrekturartA2063
	public enum KorrekturartA2063
	{
		/// <summary>
		/// NichtGesetzt is value 0, so an unset correction kind means no correction.
		/// </summary>
		NichtGesetzt,
		Ergaenzt,
		Gestrichen,
		None = NichtGesetzt,

		// Names the billing module (010) uses.
		Korrektur,
	}
	#endregion
	#region EK_GliederungsSystemArt
	public enum EK_GliederungsSystemArt
	{
		FunktionaleStruktur,
		Bauproduktliste,
		/// <summary>
		/// Used only inside the application, not in the exchange format.
		/// </summary>
		AnderesGliederungssystem, // Javaschnittstelle, nur AVA-intern
	}
	#endregion
	#region EK_AbrechnungsStatus
	public enum EK_AbrechnungsStatus
	{
		/// <summary>
		/// Offen is value 0, the default billing state.
		/// </summary>
		Offen,
		In_Abrechnung,
		Fertig_abgerechnet,
		Auftrag_schlussgerechnet,
	}
    #endregion
    ////////////////////////////////////////////////////////////////////////////////

    #region Alles, was an die Positions-Ebene gebunden ist, also nicht an die LV-Ebene

    #region Positionsarten

    #region PositionsArtA2063
    public enum PositionsArtA2063
	{
		/// <summary>
		/// The comments give the format versions in which each kind of position is used.
		/// </summary>
		NormalPos, // V3.3, V3.3.3
		NormalPosVar, // V3.3, V3.3.3 
		WahlPos, // V3.3
		EventualPos, // V3.3
	}
	#endregion
	#region PositionsTypA2063
	/// <remarks>
	/// not used in Ava-Xml, 
	/// PositionsType is defined only in LvDocumentstructure
	/// </remarks>
	public enum PositionsTypA2063
	{
		/// <summary>
		/// TypUnbekannt is only the default value 0 and is never written to an XML file.
		/// </summary>
		TypUnbekannt, // kein echter Typ dieser Liste, sondern nur ein Default-Wert, welcher nicht in eine XML-Datei(LV oder Pl) geschrieben wird. 
		TypLg, // Normalfall ohne Berechnung, Summenbildung wie üblich
		TypUlg1, // nutzt preisanteil1
		TypUlg2, // nutzt preisanteil1 und preisanteil2
		/// <summary>
		/// TypUlg3 and TypUlg4 differ from TypUlg1 and TypUlg2 only by summebilden being 2 or 3.
		/// </summary>
		TypUlg3, // wie TypUlg1, nutzt aber das Attribut summebilden mit dem Wert 2.
		TypUlg4, // wie TypUlg2, nutzt aber das Attribut summebilden mit dem Wert 3.
		TypGpos, // Grundpos, nutzt Kind-Attribut <pospreis><gesamtpreis>
		TypFpos, // Fremdpos; Folgepos, wo im Normalfall der ersten Kind <a>, sowie den Kind <pospreis><gesamtpreis>, <pospreis><preisanteil1> und <pospreis><preisanteil2> geschrieben werden
		TypPos, // Position ohne Kind-Preise
		TypHg, // lt2: Hauptgruppe
		TypOg, // lt2: Obergruppe
		TypLb, // "langer Text"

		// Names the billing module (010) uses.
		Service,
	}
	#endregion
	#region RechnungsartA2063
	public enum RechnungsartA2063
	{
		/// <summary>
		/// AbschlagsRechnung is value 0, the default invoice kind.
		/// </summary>
		AbschlagsRechnung,
		TeilschlussRechnung,
		SchlussRechnung,
		RegieRechnung,
		EinzelRechnung,
		NurMengenErmittlung,
	}
	#endregion
    
    #endregion
    
    ////////////////////////////////////////////////////////////////////////////////
	#region PreisErstellungsVerfahrenA2063
	public enum PreisErstellungsVerfahrenA2063
	{
		/// <summary>
		/// Each procedure goes with one position kind: basic positions with the price offer
		/// procedure, external positions with the markup procedure.
		/// </summary>
		Preisangebotsverfahren,							   // Position Grundposition
		Preisaufschlagsverfahren,							   // Position Fremdposition

		// Names the billing module (010) uses: the plain price offer procedure, as the LV export writes it.
		P2006Ohne = Preisangebotsverfahren,
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region RechnungsGliederungA2063
	public enum RechnungsGliederungA2063
	{
		/// <summary>
		/// None is value 0, meaning no invoice breakdown is set.
		/// </summary>
		None,
		Hg,
		Og,
		Lg,
		Frei,
	}
    #endregion
    ////////////////////////////////////////////////////////////////////////////////

    #region Zuordn.Kz

	/// <summary>Zusammensetzung aus <see cref="PositionsArtA2063" />-, <see cref="ZuordnungKzA2063" />- und <see cref="VariantenNummerA2063" />-Wert.</summary>
	public struct PzzvA2063
	{
		/// <summary>
		/// As a struct, a copy holds all three values independently; the default has each field at
		/// its value 0.
		/// </summary>
		public PositionsArtA2063 Art;
		public ZuordnungKzA2063 Zz;
		public VariantenNummerA2063 Variante;
	}

    #endregion
    ////////////////////////////////////////////////////////////////////////////////

    #region Stichwort

    /// <summary>Beachten Sie Abschnitt "StichwortA2063 StichwortNr - indirekte zweite Sprache".</summary>
    public struct StichwortA2063
	{
		/// <summary>size = laengeid - 1</summary>
		public string Text;
		/// <summary>size = laengeid - 1</summary>
		public string Luecke;
		/// <summary>
		/// An empty Luecke cannot stand for having no gap; HasLuecke records that separately.
		/// </summary>
		public bool HasLuecke;
	}

    #endregion

    #region Akzelement
    /// <summary>Kombination aus originaler <see cref="AkzNummer"/> und
	/// Bezeichnung eines Akzelements.</summary>
	public struct AkzElementA2063
	{
		/// <summary>
		/// Default struct value has a null Bezeichnung.
		/// </summary>
		public AkzNummer Nummer;
		public string Bezeichnung;
	}

    #endregion

    #endregion
    #endregion
}
