/*
 * Data holders for structuring systems. Each EK_GliederungsSystem has identification data for the
 * current version and optionally the previous one, metadata describing its levels, a cost-grouping
 * table and a tree of Ueberschrift nodes. EK_GliederungsSystemZuordnung and
 * EK_ZuordnungBeimElement let elements point into such systems by kennung and heading.
 */
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def.Export;
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    // ---------------- Kenndaten des Gliederungssystems

    public class EK_GliederungsSystemMetadaten
    {
        public List<Ebene> ebenen;   //A:ek_gliedersystemmetadaten.ebene

        /// <summary>
        /// Each level is one entry in list order. The two char fields hold single characters, not
        /// strings, so a level has at most one trennzeichen and one fuellzeichen.
        /// </summary>
        public class Ebene
        {
            public int laengeid;
            public string bezeichnung;
            public char trennzeichen;
            public char fuellzeichen;
        }
    }

    public class EK_GliederungsSystemKenndaten
    {
        public string bezeichnung;
        public EK_GiederungsSystemKennung kennung;
        public KontaktA2063 herausgeber;
        public int versionsnummer;
        public DatumA2063 versionsdatum;
        public LbKenndaten.LbStatus status;
        public LargeStringA2063 beschreibung;
        public GrafikElementA2063 grafik;
        public string downloadurl;
        public string parameterlistenkennung;
    }

    public class KostenGruppierungsElement
    {
        public string abkuerzung;
        public string bezeichnung;
        public LargeStringA2063 kommentar;
    }

    public class EK_GliederungsSystem
    {
        public EK_GliederungsSystemArt art;
        public EK_GliederungsSystemKenndaten kenndaten;
        public EK_GliederungsSystemKenndaten kenndaten_vorversion;
        /// <summary>
        /// Keyed by Guid strings like the BAEK graphic table, and sorted by key.
        /// </summary>
        public SortedDictionary<string, GrafikElementA2063> grafiktabelle; // key = Guid.ToString()
        public EK_GliederungsSystemMetadaten metadaten;
        public List<KostenGruppierungsElement> kostengruppierungstabelle;
        /// <summary>
        /// Top-level headings only; each Ueberschrift nests its own children, so the whole forms a
        /// tree.
        /// </summary>
        public List<Ueberschrift> ueberschriften;
    }

    public class EK_GliederungsSystemZuordnung
    {
        public EK_GiederungsSystemKennung kennung;
        public EK_ZuordnungUeberschrift ueberschrift;
        /// <summary>
        /// Unsigned, so a sort index cannot be negative.
        /// </summary>
        public uint sortierindex;
    }

    // Zuordnung für BPEL-Elemente und BPEK-Elemente
    public class EK_ZuordnungBeimElement
    {
        /// <summary>
        /// Assignments to any number of structuring systems, kept separate from the single function
        /// and construction-product headings.
        /// </summary>
        public List<EK_GliederungsSystemZuordnung> listGSZ;
        public EK_ZuordnungUeberschrift funktion;
        public EK_ZuordnungUeberschrift bauprodukt;
    }

    //Ueberschriften in Gliederungssystemen
    public class Ueberschrift
    {
        public string idnr;
        public string abkuerzung;
        public string stichwort;
        public LargeStringA2063 langtext;
        public List<GrafikIdA2063> grafiklinks;
        public LargeStringA2063 notiz;
        public LargeStringA2063 kommentar;
        public string herkunftskennzeichen;
        /// <summary>
        /// Plain strings; nothing in these classes checks them against the system's
        /// kostengruppierungstabelle.
        /// </summary>
        public List<string> kostengruppierungen;
        public string parameterkennung;
        public string kostengruppe;
        public List<IfcEntityPredefinedType> ifcentitiespredefinedtypes;
        /// <summary>
        /// Child headings. Code walking a system has to recurse through this list, and these
        /// classes put no limit on the nesting depth.
        /// </summary>
        public List<Ueberschrift> ueberschriften;
    }

    public class IfcEntityPredefinedType   // für die Zuordnung von UBs zu IfcEntities und PreDefined Types
    {
        public const string userdefined = "USERDEFINED";

        public string entity;
        public string predefinedtype;
        public string objecttype;
    }
}
