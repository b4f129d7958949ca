/*
 * Checks a proposed Bauteil number against format rules and against the numbers already used in
 * the SiGe data passed to the constructor.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using System.Text.RegularExpressions;

namespace Baukoordination
{
    public class ValidatorSiGe
    {
        protected readonly DataControl Dc;
        protected readonly DataTypes.SiGeClass SiGe;
        protected AvaError Ae;

        public ValidatorSiGe()
        {

        }

        public ValidatorSiGe(DataControl dc, DataTypes.SiGeClass sige, AvaError ae)
        {
            Ae = ae;
            Dc = dc;
            SiGe = sige;
        }

        /// <summary>
        /// Checks length 2, then ASCII capitals and digits, then uniqueness, keeping the failed
        /// rule's message or an empty text when all pass; for example "A1" passes, "a1" fails the
        /// pattern and "ABC" the length.
        /// </summary>
        public ValidationError CheckBauteilNumber(DataTypes.SiGeBauteil? existingBt, string newNumber, string prefix)
        {
            string validRet = "";
            if (newNumber.Length != 2)
            {
                validRet = "BT muss 2 Stellen haben.";
            }
            else if (!Regex.IsMatch(newNumber, "^[A-Z0-9]+$"))
            {
                validRet = "Für das Bauteil sind nur Großbuchstaben (ohne Umlaute) und Ziffern erlaubt";
            }
            else
            {
                foreach (var bt in SiGe.Bauteile)
                {
                    // existingBt's own number is skipped, so keeping a Bauteil's unchanged number
                    // is no conflict.
                    if (existingBt == null || bt.Nummer != existingBt.Nummer)
                    {
                        if (bt.Nummer == newNumber)
                        {
                            validRet = "Bauteilnummer bereits vorhanden!";
                        }
                    }
                }
            }
            return new ValidationError(validRet, prefix);
        }
    }
}
