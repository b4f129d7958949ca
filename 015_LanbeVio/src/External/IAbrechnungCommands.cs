using LanbeVio.DataTypes.Error;

namespace LanbeVio.External
{
	public interface IAbrechnungCommands
	{
		/// <summary>
		/// updateMd5 decides whether the stored checksum is refreshed; errors go to ae.
		/// </summary>
		bool SaveAbre(bool updateMd5, AvaError ae);

		/// <summary>
		/// Erstellt eine neue Abrechnung
		/// </summary>
		bool CreateNewAbrechnung(AvaError ae);

		/// <summary>
		/// Setzt die Bedingten Abrechnungs Felder
		/// </summary>
		void SetAbrechnungControls();

		/// <summary>
		/// True when the billing project holds no data.
		/// </summary>
		bool IsEmpty();

		/// <summary>
		/// The current (Abrechnung-)Project has unsaved changes
		/// </summary>
		bool IsDirty {get;}
	}
}
