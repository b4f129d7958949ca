using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Collections.Generic;
using System.Xml.Serialization;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    //
    // Standort-Block besteht aus Auftraggeber- und Bausitelokation
    // cnstsite und notifsite sind neu
    //
    public class Site
    {
        /// <summary>
        /// Either site kind may be null.
        /// </summary>
        public CnstSite cnstsite;
        public NotifSite notifsite;
    }

    /// <summary>
    /// Award block of an exchange file; each sub-block may be null when absent.
    /// </summary>
    public class Award
    {
        // Direktion, Liefer- bzw. Baustellenlocation, Typ 6360 (V081)
        public DP dp;

        // Vergabe-Info-Block
        public AwardInfo awardinfo;

        // Einzelvertrag-Info-Block, Typ 105 (V081)
        public IndivAgrInfo indivagrinfo;

        // Anschrift des Auftraggebers
        public OWN own;

        // typ 102, Anschrift des Datenberechtigten, Iterierbar = 0...n-mal
        public List<Requester> listRequester;

        // Anschrift des Auftragnehmers
        public CTR ctr;

        // Standorte
        public List<Site> listSite;

        // Zusaetzlicher Vernetzungstext, Typ 3775
        public List<AddText> listAddtext;

        // LV-Block
        public BoQ boq;

        // Angebotsaenderung
        public WgChange wgchange;
    }
}
