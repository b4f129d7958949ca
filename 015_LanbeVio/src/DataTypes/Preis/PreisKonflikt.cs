/*
 * Holds two position prices side by side: the one already present and the incoming one.
 */
namespace LanbeVio.DataTypes.Preis
{
	public class PreisKonflikt
	{
		public PreisKonflikt(PositionPreis existing, PositionPreis incoming)
		{
			Existing = existing;
			Incoming = incoming;
		}

		public PositionPreis Existing { get; }
		public PositionPreis Incoming { get; }
	}
}
