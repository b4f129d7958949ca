/*
 * Seven parse modes; None comes first, so an unset value is None.
 */
namespace LanbeVio.AvaText.DevX
{
    public enum LueckenParseMode
    {
		None,
		TextField,
		PlaceHolder,
		Text,
		OnlyLueckenAll,
		OnlyLueckenAusschreiberluecken,
		OnlyLueckenBieterluecken
	};

}
