/*
 * Holds one bidder's price difference on a service position: the entered and corrected price
 * objects, their position prices and the resulting error amount. The copy constructor takes over
 * the position and price objects as the same references, not as copies.
 */
using LanbeVio.DataTypes.Pos;

namespace LanbeVio.DataTypes.Error
{
    public class PreisComparisonError
    {
        public int BieterNumber;

        public LeistungsPosition ParentLp;

        public Preis.PreisClass Entered;
        public Preis.PreisClass Corrected;

        /// <summary>
        /// Default to 0 so an instance made by the empty constructor has defined position prices.
        /// </summary>
        public decimal EnteredPp = 0;
        public decimal CorrectedPp = 0;

        public decimal Error;

        public PreisComparisonError()
        {
        }

        public PreisComparisonError(int bieterNumber, LeistungsPosition lp, Preis.PreisClass entered, Preis.PreisClass corrected, decimal enteredPp, decimal correctedPp, decimal error)
        {
            BieterNumber = bieterNumber;
            ParentLp = lp;
            Entered = entered;
            Corrected = corrected;
            EnteredPp = enteredPp;
            CorrectedPp = correctedPp;
            Error = error;
        }

        public PreisComparisonError(PreisComparisonError pce)
        {
            BieterNumber = pce.BieterNumber;
            ParentLp = pce.ParentLp;
            Entered = pce.Entered;
            Corrected = pce.Corrected;
            EnteredPp = pce.EnteredPp;
            CorrectedPp = pce.CorrectedPp;
            Error = pce.Error;
        }
    }
}
