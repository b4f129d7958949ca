/*
 * Plain data holders with public fields and no logic for the element-catalog document types.
 * BAEK_Header, BPEK_Header and BPEL_Header each gather identification data, price data,
 * structuring systems, parameter lists and values, and referenced LBs. EK_Element carries element
 * properties plus an ordered list of components. The components form a small hierarchy under
 * EK_Element.Komponente, in which each subclass constructor stamps its own Komponententyp, so
 * readers can switch on typ instead of testing types. Exporters such as OnBAEK walk these objects
 * in a fixed order (metadata, then header, then body) and skip some header fields when they are
 * null.
 */
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def.Export;
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    /// <summary>
    /// Identification block of a BAEK; BAEK_Header holds one for the current version and,
    /// optionally, one for the previous version.
    /// </summary>
    public class BAEK_Kenndaten
    {
        public string bezeichnung;
        public KontaktA2063 herausgeber;
        public string aekkennung;
        public int versionsnummer;
        public DatumA2063 versionsdatum;
        public LbKenndaten.LbStatus status;
        public LargeStringA2063 beschreibung;
        public GrafikElementA2063 grafik;
        public string downloadurl;
        /// <summary>
        /// These two fields name the function catalogue and the construction-product catalogue by
        /// the same key type as EK_GliederungsSystemKenndaten.kennung.
        /// </summary>
        public EK_GiederungsSystemKennung kennungfunktionenkatalog;
        public EK_GiederungsSystemKennung kennungbauproduktekatalog;
    }

    public class BAEK_Header
    {
        /// <summary>
        /// OnBAEK writes this block unconditionally, whereas the previous-version and price blocks
        /// below are written only when they are not null.
        /// </summary>
        public BAEK_Kenndaten kenndaten;
        public BAEK_Kenndaten kenndaten_vorversion;
        public EK_KenndatenPreise kenndatenpreise;
        public EK_KenndatenPreise kenndatenpreise_vorversion;
        /// <summary>
        /// A SortedDictionary enumerates by key, so entries come out in the order of their string
        /// keys, not the order they were added.
        /// </summary>
        public SortedDictionary<string, GrafikElementA2063> grafiktabelle;   // key = Guid.ToString()
        public List<DateiElement> dateitabelle;
        public List<EK_GliederungsSystem> gliederungssysteme;
        public List<Pl_Parameterliste> parameterlisten;
        public List<Pl_Parameterwert> parameterwerte;
        public List<EK_LbVerwendet> verwendetelbs;
    }

    public class BPEK_Kenndaten
    {
        public string bpekcode;
        public string vorhaben;
        public KontaktA2063 auftraggeber;
        public KontaktA2063 ersteller;
        public LargeStringA2063 beschreibung;
        public DatumA2063 bearbeitungsstand;
    }

    public class BPEK_Header
    {
        public BPEK_Kenndaten kenndaten;
        public EK_KenndatenPreise kenndatenpreise;
        /// <summary>
        /// Unlike the BAEK table, this one is keyed by GrafikIdA2063, the same type as the entries
        /// of EK_ElementEigenschaften.grafiklinks.
        /// </summary>
        public SortedDictionary<GrafikIdA2063, GrafikElementA2063> grafiktabelle;
        public List<EK_GliederungsSystem> gliederungssysteme;
        public List<Pl_Parameterliste> parameterlisten;
        public List<Pl_Parameterwert> parameterwerte;
        public List<EK_LbVerwendet> verwendetelbs;
    }

    public class BPEL_Kenndaten
    {
        public string bpelcode;
        public LargeStringA2063 beschreibung;
        public DatumA2063 bearbeitungsstand;
        public LargeStringA2063 notiz;
    }

    public class BPEL_Header
    {
        public BPEL_Kenndaten kenndaten;
        /// <summary>
        /// Carries a BPEK identification block inside the BPEL header, next to the BPEL's own
        /// kenndaten.
        /// </summary>
        public BPEK_Kenndaten kenndatenbpek;
        public EK_KenndatenPreise kenndatenpreise;
        public List<IfcDatei> ifcdateien;
        public List<EK_GliederungsSystem> gliederungssysteme;
        public List<Pl_Parameterliste> parameterlisten;
        public List<Pl_Parameterwert> parameterwerte;
        public List<EK_LbVerwendet> verwendetelbs;
    }

    public class IfcDatei
    {
        public string dateiname;
        public DatumA2063 datum;
        public string bezeichnung;
    }

    public class EK_KenndatenPreise
    {
        public PreisanteilModellA2063 preisanteilmodell;
        public string wkz;
        public DatumA2063 datum;
        /// <summary>
        /// Uses the base LargeString type rather than LargeStringA2063, so this text carries no
        /// RefItem.
        /// </summary>
        public LanbeVio.DataTypes.Pos.Text.LargeString preisgrundlagenkommentar;
    }

    ////  Element (Element Envelope)

    public class EK_Berechnungsansatz
    {
        public LanbeVio.DataTypes.Pos.Text.LargeString rechenansatz;
        public LanbeVio.DataTypes.Mb.Formel formel;
    }

    /// <summary>
    /// Adds a variable name to a calculation approach; KomponenteLokaleVariable wraps one of these.
    /// </summary>
    public class EK_LokaleVariable : EK_Berechnungsansatz
    {
        public string variable;

    }

    public class DateiElement
    {
        public Guid id;
        public string relativerpfad;
        public DatumA2063 datum;
        public string bezeichnung;
    }

    // BA-EK-Dateien können (wie auch BP-EK-Dateien) in sich Referenzen auf LB-Positionen enthalten. 
    public class EK_LbVerwendet
    {
        public LbKenndaten lb;
        public LbKenndaten erglb;
        public string ognr;
        public string ogueberschrift;
    }

    /// <summary>
    /// Bundles one used BAEK with its identification data, its graphic and file tables and its full
    /// element list; OnBPEK writes a list of these after the BPEK header.
    /// </summary>
    public class BPEK_AekVerwendet
    {
        public BAEK_Kenndaten kenndaten;
        public SortedDictionary<string, GrafikElementA2063> grafiktabelle;   // key = Guid.ToString()
        public List<DateiElement> dateitabelle;
        public List<EK_Element> elemente;
    }

    /// BPEK Defs
    public class EK_ElementEigenschaften   // type of element element header
    {
        public string stichwort;
        public LargeStringA2063 langtext;
        public List<GrafikIdA2063> grafiklinks;
        public List<Guid> dateilinks;
        public LargeStringA2063 notiz;
        public LargeStringA2063 kommentar;
        public string herkunftskennzeichen;
        public EinheitA2063 einheit;

        // neu für Parameterlisten (Muster -  Varianten)
        public string parameterlistenkennung;
        public string parameterkennung;

        public List<Pl_Parameterwert> kennwerte;  // [optional] | kennungen von Parameterwerten
        public EK_ZuordnungBeimElement zuordnungen;  // null wenn nicht angegeben
    }

    public class EK_Element
    {
        public string idnr; // Systemzeit in Ticks (hexadezimal); danach kollisionsverfolgung

        public EK_ElementEigenschaften eigenschaften;
        public List<Komponente> komponenten;

        /// <summary>
        /// One value per concrete component class; KomponentePosition is the only subclass whose
        /// final tag differs from the one its base constructor sets.
        /// </summary>
        public enum Komponententyp { text, warnung, lokalevariable, vorbemerkung, position, freiekomponente, element }
        /// <summary>
        /// Base of all components. Its protected constructor means only derived classes create
        /// instances, and each nested subclass passes its own tag, so typ identifies the subclass.
        /// bedingung and aktiv apply to every component kind.
        /// </summary>
        public class Komponente
        {
            //protected: nur durch abgeleitete Klassen instanzierbar
            protected Komponente(Komponententyp t) { typ = t; }

            /// <summary>
            /// This is a public field, so it can be changed after construction; KomponentePosition
            /// relies on that to replace the vorbemerkung tag.
            /// </summary>
            public Komponententyp typ;
            public LanbeVio.DataTypes.Pos.Text.LargeString bedingung; // [optional] | Parameterbedingungsfunktionen
            public bool aktiv;
        }

        public class KomponenteText : Komponente
        {
            public enum Art { UE1, UE2, UE3, Text };
            public KomponenteText() : base(Komponententyp.text) { }
            public Art type;
            public string stichwort;
        }

        public class KomponenteWarnung : Komponente
        {
            public KomponenteWarnung() : base(Komponententyp.warnung) { }
            public string warnung;
        }

        public class KomponenteLokaleVariable : Komponente
        {
            public KomponenteLokaleVariable() : base(Komponententyp.lokalevariable) { }
            public EK_LokaleVariable lokalevariable;
        }

        public class KomponenteVorbemerkung : Komponente
        {
            public string lbkennung;
            public int lbversion;
            public PosNummerA2063 posnr;
            // null: nicht angegeben
            // ansonsten die entsprechenden werte siehe: PositionA2063.PositionsHerkunft
            public PositionA2063.PositionsHerkunft? herkunftskennzeichen;
            public StichwortA2063 stichwort;
            public LargeStringA2063 langtext;
            public KomponenteVorbemerkung() : base(Komponententyp.vorbemerkung) { }

        }

        /// <summary>
        /// Extends KomponenteVorbemerkung with unit, quantity approach and unit price. Because of
        /// this inheritance, a test such as "is KomponenteVorbemerkung" is also true for positions,
        /// so code that tells the two apart should check typ or test the derived class first.
        /// </summary>
        public class KomponentePosition : KomponenteVorbemerkung
        {
            public EinheitA2063 einheit;
            public EK_Berechnungsansatz menge;
            public EhPreisA2063 ehpreis;
            /// <summary>
            /// The implicit base() call runs first and sets typ to vorbemerkung; this body then
            /// overwrites it, so a new instance ends with typ equal to position.
            /// </summary>
            public KomponentePosition()
            {
                typ = Komponententyp.position;
            }
        }

        /// <summary>
        /// Like a position it has a unit, a quantity approach and a unit price, but it derives
        /// straight from Komponente and carries its own kennung and nr instead of the LB fields.
        /// </summary>
        public class KomponenteFrei : Komponente
        {
            public string kennung;
            public string nr;
            public EinheitA2063 einheit;
            public EK_Berechnungsansatz menge;
            public EhPreisA2063 ehpreis;
            public StichwortA2063 stichwort;
            public LargeStringA2063 langtext;
            public KomponenteFrei() : base(Komponententyp.freiekomponente) { }
        }

        /// <summary>
        /// Points to another element through the pair aekkennung and idnr, the same pair
        /// ElementInstanz uses; menge holds the quantity approach for it.
        /// </summary>
        public class KomponenteElement : Komponente
        {
            public string aekkennung;
            public string idnr;  // Systemzeit in Ticks (hexadezimal); danach kollisionsverfolgung
            public EK_Berechnungsansatz menge;
            public StichwortA2063 stichwort;
            public LargeStringA2063 langtext;
            public KomponenteElement() : base(Komponententyp.element) { }
        }
    }

    public class IfcElementInstanz   // Datei_Instanz_Paar - für die Ausschreibung aus IFC-Dateien (Mengenermittlung etc)
    {
        public string dateiname;
        public string ifcid;
    }

    // für BPEL Header neu
    public class ElementInstanz
    {
        public string elementinstanznummer;
        public string aekkennung;
        public string idnr;  // Systemzeit in Ticks (hexadezimal); danach kollisionsverfolgung
        public List<IfcElementInstanz> ifc_instanzlinks;
        public List<EK_GliederungsSystemZuordnung> gldzuordnungen;
        public string bpelreferenz;
        public bool optional;
        public DatumA2063 terminvon;
        public DatumA2063 terminbis;
        public bool hatAbrechnung;
        /// <summary>
        /// Nullable, so a missing status stays distinct from every EK_AbrechnungsStatus value.
        /// </summary>
        public EK_AbrechnungsStatus? status;
        public LeistungszeitraumA2063 lz;
        public List<Pl_Parameterwert> ehparameterwerte;
        public EhPreisA2063 ehpreis;
        public EK_Berechnungsansatz mengenberechnung;
        /// <summary>
        /// Stored beside mengenberechnung; nothing in these classes derives one from the other or
        /// keeps them in step.
        /// </summary>
        public LanbeVio.DataTypes.Mb.BMengeA2063 menge;
        public List<Pl_Parameterwert> parameterwerte;
        public EhPreisA2063 elementpreis;
    }
}
