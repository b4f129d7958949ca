/*
 * Two values; Text comes first, so it is the default.
 */
#nullable disable
namespace LanbeVio.DataTypes.Pos.Text.Image;

public enum ImageReference
{
	Text,
	Seite
}
