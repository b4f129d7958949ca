/*
 * XML shapes for standard catalog references: StLNo tags a catalog number with its catalog kind,
 * and STLBBau pairs one catalog header with a list of identifier rows.
 */
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public class StLNo
    {
        [XmlAttribute]
        public Type type;
        /// <summary>
        /// XmlEnum maps each member to its exact attribute text, so StLB is written as "STLB-Bau".
        /// </summary>
        public enum Type
        {
            [XmlEnum("STLB-Bau_BAUZ")]
            STLB_BauZ,
            [XmlEnum("STLB-Bau")]
            StLB,
            [XmlEnum("STLK-Bau")]
            StLK
        }

        [XmlAttribute("stlno")]
        public String? no;

    }

    /*
     STLB-Bau Zeile 1
     */
    public class STLBBauCtlg
    {
        public String? ctlgname;
        public YearMonth? versdate;
        public String? wctg;
        public int? group;
        public String? costgrp;
    }

    /*
     STLB-Bau Zeilen 2 - n
     */
    public class STLBBauID
    {
        public int? artchrident;
        public int? artchidx;
        public int? chvident;
        public Yes? outltextpart;
    }

    public class STLBBau
    {
        public STLBBauCtlg? stlbbauctlg;
        public List<STLBBauID>? listStlbbauid;
    }
}
