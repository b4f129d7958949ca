/*
 * Models one line of the K6 sheet for equipment. It stores input amounts and percentages and
 * derives costs and prices from them on every read. Stored inputs keep full precision, and getters
 * round them with KalkGlobals.ApplyRounding, using DigitsK6Preis for amounts and DigitsK6Zuschlag
 * for percentages. Derived values are built from those rounded inputs and rounded again. Costs are
 * split into a Lohn branch and a Sonstiges branch. A linked K2 line, when present, supplies the
 * total surcharge for its branch. K6LineCol keys lines by their name.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.Logics;
using System;
using System.Linq;

namespace AVAKalkulation.DataTypes
{
    public class K6Line : IAvaCollectionItem, IAvaSortOrderManagement
    {   
        /// <summary>
        /// Holds the unrounded value. Only the getter rounds, so reading and writing back a value
        /// can change it.
        /// </summary>
        private decimal _zeAv = 0;
        public decimal ZeAv 
        { 
            get => KalkGlobals.ApplyRounding(_zeAv, KalkGlobals.DigitsK6Preis);
            set => _zeAv = value;
        }

        private decimal _zfZuschlagAv = 0;
        public decimal ZfZuschlagAv 
        {
            get => KalkGlobals.ApplyRounding(_zfZuschlagAv, KalkGlobals.DigitsK6Zuschlag);
            set => _zfZuschlagAv = value;
        }

        /// <summary>
        /// Surcharge amount on ZeAv. For example, 1000 at 5 percent gives 1000 * 5 / 100 = 50.
        /// </summary>
        public decimal ZgZuschlagAvOnBase => KalkGlobals.ApplyRounding(ZeAv * ZfZuschlagAv / 100, KalkGlobals.DigitsK6Preis);

        private decimal _zhRepLohn = 0;
        public decimal ZhRepLohn
        {
            get => KalkGlobals.ApplyRounding(_zhRepLohn, KalkGlobals.DigitsK6Preis);
            set => _zhRepLohn = value;
        }

        private decimal _zhRepSonstiges = 0;
        public decimal ZhRepSonstiges 
        { 
            get => KalkGlobals.ApplyRounding(_zhRepSonstiges, KalkGlobals.DigitsK6Preis);
            set => _zhRepSonstiges = value;
        }

        private decimal _ziRepZuschlagLohn = 0;
        public decimal ZiRepZuschlagLohn 
        { 
            get => KalkGlobals.ApplyRounding(_ziRepZuschlagLohn, KalkGlobals.DigitsK6Zuschlag);
            set => _ziRepZuschlagLohn = value;
        }

        private decimal _ziRepZuschlagSonstiges = 0;
        public decimal ZiRepZuschlagSonstiges 
        { 
            get => KalkGlobals.ApplyRounding(_ziRepZuschlagSonstiges, KalkGlobals.DigitsK6Zuschlag);
            set => _ziRepZuschlagSonstiges = value;
        }

        /// <summary>
        /// Both repair surcharges are percentages of their own base, computed like
        /// ZgZuschlagAvOnBase.
        /// </summary>
        public decimal ZiRepZuschlagLohnOnBase => KalkGlobals.ApplyRounding((ZhRepLohn * ZiRepZuschlagLohn / 100), KalkGlobals.DigitsK6Preis);
        public decimal ZiRepZuschlagSonstigesOnBase => KalkGlobals.ApplyRounding((ZhRepSonstiges * ZiRepZuschlagSonstiges / 100), KalkGlobals.DigitsK6Preis);

        private decimal _zkAndereKostenLohn = 0;
        public decimal ZkAndereKostenLohn 
        { 
            get => KalkGlobals.ApplyRounding(_zkAndereKostenLohn, KalkGlobals.DigitsK6Preis);
            set => _zkAndereKostenLohn = value;
        }

        private decimal _zkAndereKostenSonstiges = 0;
        public decimal ZkAndereKostenSonstiges
        {
            get => KalkGlobals.ApplyRounding(_zkAndereKostenSonstiges, KalkGlobals.DigitsK6Preis);
            set => _zkAndereKostenSonstiges = value;
        }

        /// <summary>
        /// Lohn cost is the Lohn repair amount plus its surcharge plus other Lohn costs. For
        /// example, 200 + 200 * 10 / 100 + 30 = 250.
        /// </summary>
        public decimal ZlGeraeteKostenLohn =>  KalkGlobals.ApplyRounding(ZhRepLohn + ZiRepZuschlagLohnOnBase + ZkAndereKostenLohn, KalkGlobals.DigitsK6Preis);
        /// <summary>
        /// ZeAv and its surcharge appear only in the Sonstiges branch, never in the Lohn branch.
        /// </summary>
        public decimal ZlGeraeteKostenSonstiges => KalkGlobals.ApplyRounding(ZeAv + ZgZuschlagAvOnBase + ZhRepSonstiges + ZiRepZuschlagSonstigesOnBase + ZkAndereKostenSonstiges, KalkGlobals.DigitsK6Preis);
        public decimal ZlGeraeteKostenGesamt => KalkGlobals.ApplyRounding(ZlGeraeteKostenLohn + ZlGeraeteKostenSonstiges, KalkGlobals.DigitsK6Preis);

        public int ZaNr { get; set; }
        public string ZbBezeichnung { get; set; }
        public string ZcEinheit { get; set; }

        /// <summary>
        /// When set, these links replace the stored total surcharge of their branch.
        /// </summary>
        public K2Line K2RefLohn { get; set; } = null;
        public K2Line K2RefSonstiges { get; set; } = null;

        private decimal _zmGesamtzuschlagLohn = 0;
        public decimal ZmGesamtzuschlagLohn 
        { 
            // A linked K2 line's RGesamtzuschlag takes precedence; the stored value is used only
            // while K2RefLohn is null.
            get => K2RefLohn != null ? KalkGlobals.ApplyRounding(K2RefLohn.RGesamtzuschlag, KalkGlobals.DigitsK6Zuschlag) : KalkGlobals.ApplyRounding(_zmGesamtzuschlagLohn, KalkGlobals.DigitsK6Zuschlag);
            set => _zmGesamtzuschlagLohn = value; 
        }

        private decimal _zmGesamtzuschlagSonstiges = 0;
        public decimal ZmGesamtzuschlagSonstiges
        {
            get => K2RefSonstiges != null ? KalkGlobals.ApplyRounding(K2RefSonstiges.RGesamtzuschlag, KalkGlobals.DigitsK6Zuschlag) : KalkGlobals.ApplyRounding(_zmGesamtzuschlagSonstiges, KalkGlobals.DigitsK6Zuschlag); 
            set => _zmGesamtzuschlagSonstiges = value; 
        }

        /// <summary>
        /// Price equals cost times (1 + surcharge / 100). For example, a cost of 250 with 20
        /// percent gives 250 + 50 = 300.
        /// </summary>
        public decimal ZnGeraetepreisLohn => KalkGlobals.ApplyRounding(ZlGeraeteKostenLohn + ((ZlGeraeteKostenLohn) * ZmGesamtzuschlagLohn / 100), KalkGlobals.DigitsK6Preis);
        public decimal ZnGeraetepreisSonstiges => KalkGlobals.ApplyRounding(ZlGeraeteKostenSonstiges + ((ZlGeraeteKostenSonstiges) * ZmGesamtzuschlagSonstiges / 100), KalkGlobals.DigitsK6Preis);
        public decimal ZnGeraetepreisGesamt => KalkGlobals.ApplyRounding(ZnGeraetepreisLohn + ZnGeraetepreisSonstiges, KalkGlobals.DigitsK6Preis);

        /// <summary>
        /// The name is the key. BmData restores K6 references by this value, so two lines with the
        /// same name cannot be told apart.
        /// </summary>
        public string Index => ZbBezeichnung;

        /// <summary>
        /// Maps the collection's numeric Id onto the line number ZaNr.
        /// </summary>
        public int Id 
        {
            get => ZaNr;
            set => ZaNr = value;
        }

        public int LineExtender { get; set; } = 0;

        /// <summary>
        /// Compares name, unit, rounded inputs, derived values and both K2 links by reference. ZaNr
        /// and LineExtender are not compared, so renumbered lines can still be equal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (!(item is K6Line rhs)) return false;

            return (
                ZbBezeichnung == rhs.ZbBezeichnung &&
                ZcEinheit == rhs.ZcEinheit &&
                ZeAv == rhs.ZeAv &&
                ZfZuschlagAv == rhs.ZfZuschlagAv &&
                ZhRepLohn == rhs.ZhRepLohn &&
                ZhRepSonstiges == rhs.ZhRepSonstiges &&
                ZiRepZuschlagLohn == rhs.ZiRepZuschlagLohn &&
                ZiRepZuschlagSonstiges == rhs.ZiRepZuschlagSonstiges &&
                ZkAndereKostenLohn == rhs.ZkAndereKostenLohn &&
                ZkAndereKostenSonstiges == rhs.ZkAndereKostenSonstiges &&
                ZlGeraeteKostenLohn == rhs.ZlGeraeteKostenLohn &&
                ZlGeraeteKostenSonstiges == rhs.ZlGeraeteKostenSonstiges &&
                ZmGesamtzuschlagLohn == rhs.ZmGesamtzuschlagLohn &&
                ZmGesamtzuschlagSonstiges == rhs.ZmGesamtzuschlagSonstiges &&
                K2RefLohn == rhs.K2RefLohn &&
                K2RefSonstiges == rhs.K2RefSonstiges &&
                ZnGeraetepreisLohn == rhs.ZnGeraetepreisLohn &&
                ZnGeraetepreisSonstiges == rhs.ZnGeraetepreisSonstiges
            );
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(ZbBezeichnung);
        }

        /// <summary>
        /// Numeric inputs start at 0 and both K2 links start as null.
        /// </summary>
        public K6Line()
        {
            ZaNr = 0;
            ZbBezeichnung = "";
            ZcEinheit = "";
        }

        /// <summary>
        /// Copy - Constructor
        /// </summary>
        public K6Line(K6Line l)
        {
            // Copies through the getters, so the copy stores rounded values. The total surcharges
            // copied are the effective ones, possibly taken from the linked K2 line. The K2 links
            // themselves are shared, not duplicated, and LineExtender is not copied.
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
        /// Returns the lowest ZaNr from 1 to 999 not yet used. For example, with numbers 1, 2 and 4
        /// it returns 3. Returns 0 when all are taken. Each candidate scans the whole collection.
        /// </summary>
        public static int GetNextFreeNumber(K6LineCol k6Lines)
        {
            for (var i = 1; i < 1000; i++)
            {
                if (k6Lines.All(k => k.ZaNr != i))
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Appends the lowest free number from 1 to 999 to the resource's default name and returns
        /// null when all are taken.
        /// </summary>
        public static string GetDefaultName(K6LineCol k6Lines)
        {
            for (var i = 1; i < 1000; i++)
            {
                if (k6Lines.All(k => k.ZbBezeichnung != Properties.Resources.K6DefaultLineName + i))
                {
                    return (Properties.Resources.K6DefaultLineName + i);
                }
            }
            return null;
        }

        /// <summary>
        /// Shows number and name, as in "3 - " followed by ZbBezeichnung.
        /// </summary>
        public override string ToString()
        {
            return ZaNr + " - " + ZbBezeichnung;
        }
    }

    /// <summary>
    /// Collection of K6 lines. Its overrides let the base class create empty K6LineCol instances
    /// and copy lines through the copy constructor.
    /// </summary>
    public class K6LineCol : AvaCollection<K6Line>
    {
        protected override AvaCollection<K6Line> GetCollectionConstructor()
        {
            return new K6LineCol();
        }

        protected override K6Line Copy(K6Line item)
        {
            return new K6Line(item);
        }

        public K6LineCol() : base(true)
        {
        }
    }
}
