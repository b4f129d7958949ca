/*
 * Data holders for invoices and quantity determinations. RechnungA2063 takes its RechnungsartA2063
 * in the constructor, and each concrete subclass passes its own kind. NurMengenErmittlung derives
 * directly from RechnungA2063 and so has no header or body; the other invoice kinds inherit hd and
 * ri from RechnungA2063MitBody. The body, RechnungsInhaltA2063, records its structure in
 * gliederung, and each subclass holds the matching nested lists: Hg holds Og, Og holds Lg, Lg
 * holds Ulg, and Ulg holds positions. AMBLA2063 groups calculation rows, each row type tagged by
 * its constructor.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def.Export;
using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    /// <summary>
    /// Holds a number, a start date and a list of Leistungsteil entries, each with its own number
    /// and two percentages.
    /// </summary>
    public class PPA2063
    {
        public int nr;
        public DatumA2063 beginndatum;
        public List<Leistungsteil> leistungsteile;
        public class Leistungsteil
        {
            public int nr;
            /// <summary>
            /// Allocated with exactly two slots for every Leistungsteil; the slots hold their
            /// default value until filled.
            /// </summary>
            public ProzentA2063[] up = new ProzentA2063[2];
        }
    }
    public class AMBLA2063
    {
        public string nr;
        public string bezeichnung;
        public SortedDictionary<string, GrafikElementA2063> grafiktabelle;  // key = Guid.ToString()
        public List<Zeile> hilfsberechnungen;
        public List<P_Zeile> p_zeilen;
        /// <summary>
        /// Row base class. The protected constructor lets only derived classes create rows, and
        /// each nested subclass stamps its own letter, so type matches the subclass: k for Zeile_k,
        /// a for Zeile_a, and so on.
        /// </summary>
        public class Zeile
        {
            public enum Type { k, a, t, h }
            public Type type;
            /// <summary>
            /// abrechnungsid and korrekturart appear on every row and again on P_Zeile.
            /// </summary>
            public Guid abrechnungsid;
            public KorrekturartA2063 korrekturart;
            protected Zeile(Type tp) { type = tp; }
        }
        public class Zeile_k : Zeile
        {
            /// <summary>
            /// Like every row type, this holds an original and a corrected value. Unlike Zeile_a,
            /// Zeile_t and Zeile_h, it has no separate corrected result quantity.
            /// </summary>
            public MbA2063Kommentar k, k_korrigiert;
            public Zeile_k() : base(Type.k) { }
        }
        public class Zeile_a : Zeile
        {
            public MbA2063FormelErgebnis a, a_korrigiert;
            public BMengeA2063 a_ergebniskorrigiert;
            public Zeile_a() : base(Type.a) { }
        }
        public class Zeile_t : Zeile
        {
            public MbA2063TeilErgebnis t, t_korrigiert;
            public BMengeA2063 t_ergebniskorrigiert;
            public Zeile_t() : base(Type.t) { }
        }
        public class Zeile_h : Zeile
        {
            public MbA2063FormelErgebnis h, h_korrigiert;
            public BMengeA2063 h_ergebniskorrigiert;
            public Zeile_h() : base(Type.h) { }
        }
        public class Positionsteilergebnis
        {
            public LvPosNummerA2063 posnr;
            public StichwortA2063 stichwort;
            public EinheitA2063 einheit;
            public LeistungszeitraumA2063 lz;
            public AkzNummer akz;
            public string variable;
            public BMengeA2063 ergebnis;
        }
        /// <summary>
        /// Groups rows under one Positionsteilergebnis, with original, corrected and
        /// corrected-result fields following the same pattern as the row types.
        /// </summary>
        public class P_Zeile
        {
            public Guid abrechnungsid;
            public KorrekturartA2063 korrekturart;
            public Positionsteilergebnis p, p_korrigiert;
            public BMengeA2063 p_ergebniskorrigiert;
            /// <summary>
            /// May hold any mix of Zeile subclasses; read each row's type field to know which
            /// subclass it is.
            /// </summary>
            public List<Zeile> zeilen;
        }
    }




    // ------------- Positionsteile ---------------

    public class RechnungsHeaderA2063
    {
        public string rechnungsnummer;
        public DatumA2063 rechnungsdatum;
        public LargeStringA2063 kommentar;
        public string fremdbelegnummer;
        public List<LeistungsteilA2063> listLt;
        public List<PPA2063> listPP;
        public MbA2063Hilfsberechnung hb;
    }

    public class RechnungA2063
    {
        /// <summary>
        /// Set through the constructor, but as a public field it can be changed later.
        /// </summary>
        public RechnungsartA2063 art;

        public MetadatenA2063 md;

        public LvKenndatenA2063 kd;
        public List<AkzElementA2063> listAkz;

        public List<AMBLA2063> listAMBL;

        public RechnungA2063(RechnungsartA2063 art) { this.art = art; }

    }

    /// <summary>
    /// Adds a header and an invoice body. AbschlagsRechnungA2063, TeilschlussRechnungA2063,
    /// SchlussRechnungA2063, RegieRechnungA2063 and EinzelRechnungA2063 derive from it;
    /// NurMengenErmittlung does not.
    /// </summary>
    public class RechnungA2063MitBody : RechnungA2063
    {
        public RechnungsHeaderA2063 hd;
        public RechnungsInhaltA2063 ri;

        public RechnungA2063MitBody(RechnungsartA2063 art) : base(art) { }
    }

    public class AbschlagsRechnungA2063 : RechnungA2063MitBody
    {
        public int nr;
        public AbschlagsRechnungA2063() : base(RechnungsartA2063.AbschlagsRechnung) { }

    }

    public class TeilschlussRechnungA2063 : RechnungA2063MitBody
    {
        public int nr;
        public int arnr;
        /// <summary>
        /// Each of these three lists holds von/bis pairs of its own key type: LvPosNummerA2063,
        /// AkzNummer or LeistungszeitraumA2063.
        /// </summary>
        public List<LvPosIntervall> abgrenzungLvPos;
        public List<AkzIntervall> abgrenzungAkz;
        public List<LeistungszeitraumIntervall> abgrenzungLZ;
        public TeilschlussRechnungA2063() : base(RechnungsartA2063.TeilschlussRechnung) { }
        public class LvPosIntervall
        {
            public LvPosNummerA2063 von;
            public LvPosNummerA2063 bis;
        }
        public class AkzIntervall
        {
            public AkzNummer von;
            public AkzNummer bis;
        }
        public class LeistungszeitraumIntervall
        {
            public LeistungszeitraumA2063 von;
            public LeistungszeitraumA2063 bis;
        }
    }

    public class SchlussRechnungA2063 : RechnungA2063MitBody
    {
        public SchlussRechnungA2063() : base(RechnungsartA2063.SchlussRechnung) { }
    }

    public class RegieRechnungA2063 : RechnungA2063MitBody
    {
        public int nr;
        public RegieRechnungA2063() : base(RechnungsartA2063.RegieRechnung) { }
    }

    public class EinzelRechnungA2063 : RechnungA2063MitBody
    {
        public EinzelRechnungA2063() : base(RechnungsartA2063.EinzelRechnung) { }
    }

    public class NurMengenErmittlung : RechnungA2063
    {
        public DatumA2063 bearbeitungsstand;
        public LargeStringA2063 kommentar;
        public NurMengenErmittlung() : base(RechnungsartA2063.NurMengenErmittlung) { }
    }

    /// <summary>
    /// Shared by RechnungsOgA2063 and LgRechnungA2063, so an Lg-structured body without an Og level
    /// still carries these values.
    /// </summary>
    public class OgHeaderA2063
    {
        public LbKenndaten lb;
        public LbKenndaten elb;
        public LvPositionA2063 svb;
        public PreisErstellungsVerfahrenA2063 pv;
    }

    public class PreisUmrechnungA2063
    {
        public LeistungsteilNummerA2063 lt;
        public int pp;
        public EhPreisA2063 summe_exkl_pu;
        public EhPreisA2063 summe_inkl_pu;
    }

    /// <summary>
    /// Each quantity entry carries its own lz and akz, so one position can hold several quantities
    /// split by period and akz.
    /// </summary>
    public class RechnungsPositionA2063 : LvPositionA2063
    {
        public List<Menge> mengen;
        public class Menge
        {
            public BMengeA2063 menge;
            public LeistungszeitraumA2063 lz;
            public AkzNummer akz;
        }
        public RechnungsPositionA2063(PositionsTypA2063 ptyp) : base(ptyp) { }
    }

    public class RechnungsUlgA2063 : LvPositionA2063
    {
        public GruppenSummeTypeA2063 summe;
        public List<PreisUmrechnungA2063> preisumrechnung;
        public List<RechnungsPositionA2063> listPos;
        /// <summary>
        /// Every instance starts with TypUlg1, which is passed to the base constructor.
        /// </summary>
        public RechnungsUlgA2063() : base(PositionsTypA2063.TypUlg1) { }
    }

    public class RechnungsLgA2063 : LvPositionA2063
    {
        public GruppenSummeTypeA2063 summe;
        public List<RechnungsUlgA2063> listUlg;
        public RechnungsLgA2063() : base(PositionsTypA2063.TypLg) { }
    }

    public class RechnungsOgA2063 : LvPositionA2063
    {
        public OgHeaderA2063 hdr;
        public GruppenSummeTypeA2063 summe;
        public List<RechnungsLgA2063> listLg;
        public RechnungsOgA2063() : base(PositionsTypA2063.TypOg) { }
    }

    public class RechnungsHgA2063 : LvPositionA2063
    {
        public GruppenSummeTypeA2063 summe;
        public List<RechnungsOgA2063> listOg;
        public RechnungsHgA2063() : base(PositionsTypA2063.TypHg) { }
    }

    /// <summary>
    /// gliederung says which subclass holds the positions: Hg, Og, Lg or Frei. An instance made
    /// with the parameterless constructor has None and no position list.
    /// </summary>
    public class RechnungsInhaltA2063
    {
        public RechnungsGliederungA2063 gliederung;
        public GruppenSummeTypeA2063 gesamtleistungssumme;
        public ProzentA2063 ustsatz;
        public List<UstAnteil> ustanteile;
        public class UstAnteil
        {
            public UstKennzeichenA2063 ustkz;
            public GeldBetragA2063 netto;
            public ProzentA2063 ustsatz;
            /// <summary>
            /// Every UstAnteil gets its own new UstKennzeichenA2063 object, so entries never share
            /// one.
            /// </summary>
            public UstAnteil() { ustkz = new UstKennzeichenA2063(255); }   // neues ustkz anlegen
        }
        public RechnungsInhaltA2063(RechnungsGliederungA2063 gld)
        {
            gliederung = gld;
        }
        public RechnungsInhaltA2063() : this(RechnungsGliederungA2063.None)
        {
        }
    }

    public class HgRechnungA2063 : RechnungsInhaltA2063
    {
        public List<RechnungsHgA2063> listHg;
        public HgRechnungA2063() : base(RechnungsGliederungA2063.Hg) { }

    }

    public class OgRechnungA2063 : RechnungsInhaltA2063
    {
        public List<RechnungsOgA2063> listOg;
        public OgRechnungA2063() : base(RechnungsGliederungA2063.Og) { }
    }

    /// <summary>
    /// The only body type with its own OgHeaderA2063, since it starts below the Og level where that
    /// header otherwise sits.
    /// </summary>
    public class LgRechnungA2063 : RechnungsInhaltA2063
    {
        public OgHeaderA2063 hdr;
        public List<RechnungsLgA2063> listLg;
        public LgRechnungA2063() : base(RechnungsGliederungA2063.Lg) { }
    }

    /// <summary>
    /// Holds positions directly, with no group levels, plus a price-method value and a list of
    /// price conversions like RechnungsUlgA2063 has.
    /// </summary>
    public class PosFreiRechnungA2063 : RechnungsInhaltA2063
    {
        public PreisErstellungsVerfahrenA2063 pev;
        public List<PreisUmrechnungA2063> preisumrechnung;
        public List<RechnungsPositionA2063> listPos;
        public PosFreiRechnungA2063() : base(RechnungsGliederungA2063.Frei) { }
    }

}
