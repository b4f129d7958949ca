/*
 * Price entered for a position in a bid comparison. It extends the base price with a unit price, a
 * position price, a quantity and a unit, plus three flags saying which parts the input covers:
 * shares, unit price and position price. CheckPreis tests whether the base price agrees with the
 * entered unit and position prices, and ToString prints only the parts the flags mark as editable.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;
using System;
using System.Linq;
using System.Text;

namespace LanbeVio.DataTypes.Preis.Spiegel
{
    [Serializable]
    public class InputPreis : PreisClass
    {
        public Position ReferencePos;

        public decimal Einheitspreis;
        public decimal Positionspreis;
        public decimal Menge;
        public string Einheit;

        public bool EditPreisanteile;
        public bool EditEinheitspreis;
        public bool EditPositionspreis;

        /// <summary>
        /// The default input edits the shares and the unit price but not the position price, with
        /// no reference position, quantity 0 and an empty unit.
        /// </summary>
        public InputPreis() : this(true, true, false, null, 0, "")
        {

        }

        /// <summary>
        /// Einheitspreis and Positionspreis keep their default of 0 here.
        /// </summary>
        public InputPreis(bool editPreisanteile, bool editEinheitspreis, bool editPositionspreis, Position pos, decimal menge, string einheit)
        {
            EditPreisanteile = editPreisanteile;
            EditEinheitspreis = editEinheitspreis;
            EditPositionspreis = editPositionspreis;
            ReferencePos = pos;
            Menge = menge;
            Einheit = einheit;
        }

        /// <summary>
        /// The flags, position, quantity, unit and the own price fields are taken over besides the
        /// base data.
        /// </summary>
        public InputPreis(InputPreis ip) : base(ip)
        {
            EditPreisanteile = ip.EditPreisanteile;
            EditEinheitspreis = ip.EditEinheitspreis;
            EditPositionspreis = ip.EditPositionspreis;
            ReferencePos = ip.ReferencePos;
            Menge = ip.Menge;
            Einheit = ip.Einheit;
            Einheitspreis = ip.Einheitspreis;
            Positionspreis = ip.Positionspreis;
        }

        /// <summary>
        /// Uses exact decimal comparison: the base total for quantity 1 must equal Einheitspreis,
        /// and the total for Menge must equal Positionspreis. Any rounding difference makes the
        /// result false.
        /// </summary>
        public bool CheckPreis()
        {
            return GetGesamtpreis(1, false) == Einheitspreis && GetGesamtpreis(Menge, false) == Positionspreis;
        }

        /// <summary>
        /// Without price shares, only the base unit total is printed. Otherwise the first two
        /// shares appear when they are editable and the mode has at least two shares, followed by
        /// the entered unit and position prices according to their flags, joined by ", ". With no
        /// flag set, the result is empty.
        /// </summary>
        public override string ToString(PreisanteilNames paNames, Config.Output.NumberFormatParams nfp)
        {
            if (Mode == PreisanteileMode.KeinePreisanteile)
            {
                return "Einheitspreis: " + GetGesamtpreisString(nfp, 1, 2);
            }
            StringBuilder sb = new StringBuilder();

            if (EditPreisanteile && Mode >= PreisanteileMode.ZweiPreisanteile)
            {
                sb.Append(string.Format("{0}: {1}, {2}: {3}", paNames[0], GetPreisanteilString(1, nfp, 1, 2), paNames[1], GetPreisanteilString(2, nfp, 1, 2)));
            }

            if (EditEinheitspreis)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(string.Format("Einheitspreis: {0}", ConvertUtils.DecimalToString(Einheitspreis, nfp)));
            }

            if (EditPositionspreis)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(string.Format("Positionspreis: {0}", ConvertUtils.DecimalToString(Positionspreis, nfp)));
            }
            return sb.ToString();
        }
    }
}
