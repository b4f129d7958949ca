/*
 * K6Data is a named set of equipment cost lines with a comment. K6Line splits each line into a
 * Lohn share and a Sonstiges share. The Av amount and its surcharge feed only the Sonstiges share,
 * while repair costs, repair surcharges and other costs exist for both shares. Each share's cost
 * gets its own total surcharge, read from the matching linked K2Line when one is set, and the
 * Gesamt properties add the two rounded shares. K6LineCol copies lines through the copy
 * constructor, and static helpers pick the first unused number or default name.
 */
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Kalkulation
{
    public class K6Data
    {
        public const string FolderName = "K6";
        public const string FileExtension = ".AK6";

        public string Bezeichnung;
        public string Kommentar;

        public K6LineCol Lines;

        /// <summary>
        /// Starts with an empty name and no lines. Kommentar is left null.
        /// </summary>
        public K6Data()
        {
            Bezeichnung = "";
            Lines = new K6LineCol();
        }

        /// <summary>
        /// Returns true if no calculation lines are saved in this data model
        /// </summary>
        public bool IsEmpty()
        {
            return Lines.Count == 0;
        }

        public override string ToString()
        {
            return Bezeichnung;
        }
    }

    public class K6Line : IAvaCollectionItem, IAvaSortOrderManagement
    {
        #region Backing Fields

        /// <summary>
        /// Raw inputs. The getters round prices with DigitsK6Preis and percentages with
        /// DigitsK6Zuschlag.
        /// </summary>
        private decimal _zeAv;
        private decimal _zfZuschlagAv;
        private decimal _zhRepLohn;
        private decimal _zhRepSonstiges;
        private decimal _ziRepZuschlagLohn;
        private decimal _ziRepZuschlagSonstiges;
        private decimal _zkAndereKostenLohn;
        private decimal _zkAndereKostenSonstiges;
        private decimal _zmGesamtzuschlagLohn;
        private decimal _zmGesamtzuschlagSonstiges;

        #endregion Backing Fields

        public int ZaNr { get; set; }
        public string ZbBezeichnung { get; set; }
        public string ZcEinheit { get; set; }

        public decimal ZeAv
        {
            get => KalkGlobals.ApplyRounding(_zeAv, KalkGlobals.DigitsK6Preis);
            set => _zeAv = value;
        }

        public decimal ZfZuschlagAv
        {
            get => KalkGlobals.ApplyRounding(_zfZuschlagAv, KalkGlobals.DigitsK6Zuschlag);
            set => _zfZuschlagAv = value;
        }

        /// <summary>
        /// Surcharge on the Av amount. For example, ZeAv 1000 at ZfZuschlagAv 10 gives 100.
        /// </summary>
        public decimal ZgZuschlagAvOnBase => KalkGlobals.ApplyRounding(ZeAv * ZfZuschlagAv / 100, KalkGlobals.DigitsK6Preis);

        public decimal ZhRepLohn
        {
            get => KalkGlobals.ApplyRounding(_zhRepLohn, KalkGlobals.DigitsK6Preis);
            set => _zhRepLohn = value;
        }

        public decimal ZhRepSonstiges
        {
            get => KalkGlobals.ApplyRounding(_zhRepSonstiges, KalkGlobals.DigitsK6Preis);
            set => _zhRepSonstiges = value;
        }

        public decimal ZiRepZuschlagLohn
        {
            get => KalkGlobals.ApplyRounding(_ziRepZuschlagLohn, KalkGlobals.DigitsK6Zuschlag);
            set => _ziRepZuschlagLohn = value;
        }

        public decimal ZiRepZuschlagSonstiges
        {
            get => KalkGlobals.ApplyRounding(_ziRepZuschlagSonstiges, KalkGlobals.DigitsK6Zuschlag);
            set => _ziRepZuschlagSonstiges = value;
        }

        /// <summary>
        /// Each repair surcharge applies only to its own share. For example, ZhRepLohn 200 at 5%
        /// gives 10.
        /// </summary>
        public decimal ZiRepZuschlagLohnOnBase => KalkGlobals.ApplyRounding(ZhRepLohn * ZiRepZuschlagLohn / 100, KalkGlobals.DigitsK6Preis);
        public decimal ZiRepZuschlagSonstigesOnBase => KalkGlobals.ApplyRounding(ZhRepSonstiges * ZiRepZuschlagSonstiges / 100, KalkGlobals.DigitsK6Preis);

        public decimal ZkAndereKostenLohn
        {
            get => KalkGlobals.ApplyRounding(_zkAndereKostenLohn, KalkGlobals.DigitsK6Preis);
            set => _zkAndereKostenLohn = value;
        }

        public decimal ZkAndereKostenSonstiges
        {
            get => KalkGlobals.ApplyRounding(_zkAndereKostenSonstiges, KalkGlobals.DigitsK6Preis);
            set => _zkAndereKostenSonstiges = value;
        }

        /// <summary>
        /// The Lohn share excludes the Av amount. For example, 200 + 10 + ZkAndereKostenLohn 30
        /// gives 240.
        /// </summary>
        public decimal ZlGeraeteKostenLohn => KalkGlobals.ApplyRounding(ZhRepLohn + ZiRepZuschlagLohnOnBase + ZkAndereKostenLohn, KalkGlobals.DigitsK6Preis);
        /// <summary>
        /// The Sonstiges share carries the Av amount and its surcharge. For example, 1000 + 100 +
        /// repair 50 + 5 (10%) + other 20 gives 1175.
        /// </summary>
        public decimal ZlGeraeteKostenSonstiges => KalkGlobals.ApplyRounding(ZeAv + ZgZuschlagAvOnBase + ZhRepSonstiges + ZiRepZuschlagSonstigesOnBase + ZkAndereKostenSonstiges, KalkGlobals.DigitsK6Preis);
        /// <summary>
        /// Sum of the two rounded shares: 240 + 1175 = 1415.
        /// </summary>
        public decimal ZlGeraeteKostenGesamt => KalkGlobals.ApplyRounding(ZlGeraeteKostenLohn + ZlGeraeteKostenSonstiges, KalkGlobals.DigitsK6Preis);

        /// <summary>
        /// Optional links, one per share. When set, they supply ZmGesamtzuschlagLohn and
        /// ZmGesamtzuschlagSonstiges.
        /// </summary>
        public K2Line K2RefLohn { get; set; }
        public K2Line K2RefSonstiges { get; set; }

        public decimal ZmGesamtzuschlagLohn
        {
            // The linked K2Line overrides the stored value. A stored value becomes visible again
            // once K2RefLohn is null.
            get => KalkGlobals.ApplyRounding(K2RefLohn != null ? K2RefLohn.RGesamtzuschlag : _zmGesamtzuschlagLohn, KalkGlobals.DigitsK6Zuschlag);
            set => _zmGesamtzuschlagLohn = value;
        }

        public decimal ZmGesamtzuschlagSonstiges
        {
            get => KalkGlobals.ApplyRounding(K2RefSonstiges != null ? K2RefSonstiges.RGesamtzuschlag : _zmGesamtzuschlagSonstiges, KalkGlobals.DigitsK6Zuschlag);
            set => _zmGesamtzuschlagSonstiges = value;
        }

        /// <summary>
        /// Applies the share's total surcharge to its cost. For example, 240 at 20% gives 288.
        /// </summary>
        public decimal ZnGeraetepreisLohn => KalkGlobals.ApplyRounding(ZlGeraeteKostenLohn + (ZlGeraeteKostenLohn * ZmGesamtzuschlagLohn / 100), KalkGlobals.DigitsK6Preis);
        public decimal ZnGeraetepreisSonstiges => KalkGlobals.ApplyRounding(ZlGeraeteKostenSonstiges + (ZlGeraeteKostenSonstiges * ZmGesamtzuschlagSonstiges / 100), KalkGlobals.DigitsK6Preis);
        /// <summary>
        /// Adds the two separately rounded share prices, so it can differ slightly from applying a
        /// single surcharge to ZlGeraeteKostenGesamt.
        /// </summary>
        public decimal ZnGeraetepreisGesamt => KalkGlobals.ApplyRounding(ZnGeraetepreisLohn + ZnGeraetepreisSonstiges, KalkGlobals.DigitsK6Preis);

        public string Index => ZbBezeichnung;

        public int Id
        {
            get => ZaNr;
            set => ZaNr = value;
        }

        public int LineExtender { get; set; }

        /// <summary>
        /// Compares inputs, derived costs and prices, and both K2 links, but not ZaNr.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K6Line newLine)
                return false;

            return ZbBezeichnung == newLine.ZbBezeichnung &&
                ZcEinheit == newLine.ZcEinheit &&
                ZeAv == newLine.ZeAv &&
                ZfZuschlagAv == newLine.ZfZuschlagAv &&
                ZhRepLohn == newLine.ZhRepLohn &&
                ZhRepSonstiges == newLine.ZhRepSonstiges &&
                ZiRepZuschlagLohn == newLine.ZiRepZuschlagLohn &&
                ZiRepZuschlagSonstiges == newLine.ZiRepZuschlagSonstiges &&
                ZkAndereKostenLohn == newLine.ZkAndereKostenLohn &&
                ZkAndereKostenSonstiges == newLine.ZkAndereKostenSonstiges &&
                ZlGeraeteKostenLohn == newLine.ZlGeraeteKostenLohn &&
                ZlGeraeteKostenSonstiges == newLine.ZlGeraeteKostenSonstiges &&
                ZmGesamtzuschlagLohn == newLine.ZmGesamtzuschlagLohn &&
                ZmGesamtzuschlagSonstiges == newLine.ZmGesamtzuschlagSonstiges &&
                K2RefLohn == newLine.K2RefLohn &&
                K2RefSonstiges == newLine.K2RefSonstiges &&
                ZnGeraetepreisLohn == newLine.ZnGeraetepreisLohn &&
                ZnGeraetepreisSonstiges == newLine.ZnGeraetepreisSonstiges;
        }

        public bool IsEmpty() => string.IsNullOrEmpty(ZbBezeichnung);

        public K6Line()
        {
            ZaNr = 0;
            ZbBezeichnung = "";
            ZcEinheit = "";
        }

        /// <summary>
        /// Copies through the getters, so values arrive rounded and linked surcharges are stored as
        /// plain values. Both K2 links share the source's instances.
        /// </summary>
        public K6Line(K6Line l)
        {
            ZaNr = l.ZaNr;
            ZbBezeichnung = l.ZbBezeichnung;
            ZcEinheit = l.ZcEinheit;
            ZeAv = l.ZeAv;
            ZfZuschlagAv = l.ZfZuschlagAv;
            ZhRepLohn = l.ZhRepLohn;
            ZhRepSonstiges = l.ZhRepSonstiges;
            ZiRepZuschlagLohn = l.ZiRepZuschlagLohn;
            ZiRepZuschlagSonstiges = l.ZiRepZuschlagSonstiges;
            ZkAndereKostenLohn = l.ZkAndereKostenLohn;
            ZkAndereKostenSonstiges = l.ZkAndereKostenSonstiges;
            ZmGesamtzuschlagLohn = l.ZmGesamtzuschlagLohn;
            ZmGesamtzuschlagSonstiges = l.ZmGesamtzuschlagSonstiges;

            K2RefLohn = l.K2RefLohn;
            K2RefSonstiges = l.K2RefSonstiges;
        }

        /// <summary>
        /// Returns the lowest number from 1 to 999 that no line uses, or 0 when all are taken. An
        /// empty collection yields 1 on the first pass.
        /// </summary>
        public static int GetNextFreeNumber(K6LineCol k6Lines)
        {
            for (int i = 1; i < 1000; i++)
            {
                if (k6Lines.All(k => k.ZaNr != i))
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Tries the resource prefix plus 1 to 999 and returns the first name no line has. Returns
        /// null if every one is taken.
        /// </summary>
        public static string GetDefaultName(K6LineCol k6Lines)
        {
            for (int i = 1; i < 1000; i++)
            {
                if (k6Lines.All(k => k.ZbBezeichnung != LanbeVio.Properties.Resources.K6DefaultLineName + i.ToString()))
                    return LanbeVio.Properties.Resources.K6DefaultLineName + i.ToString();
            }
            return null;
        }

        public override string ToString()
        {
            return ZaNr.ToString() + " - " + ZbBezeichnung;
        }
    }

    /// <summary>
    /// Supplies a new K6LineCol and a K6Line copy so that base collection operations produce K6
    /// types.
    /// </summary>
    public class K6LineCol : AvaCollection<K6Line>
    {
        protected override AvaCollection<K6Line> GetCollectionConstructor() => new K6LineCol();

        protected override K6Line Copy(K6Line item) => new K6Line(item);

        public K6LineCol() : base(true)
        {
        }
    }
}
