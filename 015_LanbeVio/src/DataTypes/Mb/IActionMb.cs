/*
 * Extends the formula callbacks with one callback for each calculation item kind, and each
 * callback receives that item.
 */
#nullable disable
namespace LanbeVio.DataTypes.Mb
{
	public interface IActionMb : IActionMbFormel
	{
		void DoHilfsberechnung(MbA2063Hilfsberechnung hb);

		void DoMengenberechnung(MbA2063 mb);

		void DoFormel(MbA2063FormelErgebnis fresult);

		void DoKommentar(MbA2063Kommentar comment);

		void DoTeilErgebnis(MbA2063TeilErgebnis terg);
	}
}
