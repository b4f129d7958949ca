using LanbeVio.DataTypes.Pos;

namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    /// <summary>
    /// Estimate result for a position or group, gathering Mittelpreis, MinPreis and spread over all
    /// added prices.
    /// </summary>
    public class SchaetzErgebnisPreis : SchaetzPreis
    {
        public Position? ParentPos;
        public int Count;
        public PreisClass? MittelPreis;
        private decimal _minPreis;
        private decimal _preisStreuung;

        /// <summary>
        ///     the Preisstreuung of this Price averaged with the amount of Positions of this Price.
        /// </summary>
        public decimal PreisStreuungResult => Count == 0 ? PreisStreuung : PreisStreuung / Count;
        /// <summary>
        ///     Minimum of Prices offered for the Position.
        /// </summary>
        public override decimal MinPreis => _minPreis;

        /// <summary>
        ///    Standarddeviation of the prices of the Positions.
        /// </summary>
        public override decimal PreisStreuung => _preisStreuung;

        public override string Index => ParentPos == null ? string.Empty : ParentPos.Index;

        public SchaetzErgebnisPreis() : this((Position?)null)
        { }
        public SchaetzErgebnisPreis(Position? parentPos)
        {
            ParentPos = parentPos;
            Count = 1;
        }


        public SchaetzErgebnisPreis(Position parentPos, SchaetzDatenPreis sdp, PreisIndex alternateIndex) : this(parentPos)
        {
            MittelPreis = sdp.GetMittelPreisGesamt(alternateIndex);
            _minPreis = sdp.GetMinPreis(alternateIndex);
            // The fields start at zero here, so this adds to nothing and equals a plain
            // assignment.
            _preisStreuung += sdp.GetPreisstreuung(alternateIndex);
        }

        public SchaetzErgebnisPreis(SchaetzErgebnisPreis spr) : base(spr)
        {
            Count = spr.Count;
            ParentPos = spr.ParentPos;
            if (spr.MittelPreis != null)
                MittelPreis = new PreisClass(spr.MittelPreis);
            _preisStreuung = spr._preisStreuung;
            _minPreis = spr._minPreis;
        }

        /// <summary>
        ///     Adds the Mittelpreis of sep multiplied with the factor menge to the existing Mittelpreis
        /// </summary>
        public virtual void AddPreis(SchaetzErgebnisPreis sep, decimal menge)
        {
            // Count rises by one per added price, whatever the quantity.
            Count++;
            var sepPreis = PreisClass.MultiplyPreis(sep.MittelPreis ?? new PreisClass(), menge, false);
            if (MittelPreis != null)
                MittelPreis.AddPreis(sepPreis, false);
            else
                MittelPreis = sepPreis;
            // The spread and MinPreis are summed weighted by quantity, e.g. MinPreis 10 at
            // quantity 3 adds 30.
            _preisStreuung += sep.PreisStreuung * menge;
            _minPreis += sep.MinPreis * menge;
        }

        /// <summary>
        ///     Multiplies the MittelPreis of this instance with the factor. Does not check if this is null.
        /// </summary>
        public SchaetzErgebnisPreis MultiplyPreis(decimal factor)
        {
            // Returns a new instance; this one keeps its values.
            var result = new SchaetzErgebnisPreis(this)
            {
                MittelPreis = PreisClass.MultiplyPreis(MittelPreis!, factor, false),
                _preisStreuung = _preisStreuung * factor,
                _minPreis = _minPreis * factor
            };
            return result;
        }
    }
}
