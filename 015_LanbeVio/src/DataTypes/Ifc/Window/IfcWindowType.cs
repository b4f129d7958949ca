/*
 * Window types; None comes last, so the zero default means WINDOW.
 */
namespace LanbeVio.DataTypes.Ifc.Window;

public enum IfcWindowType
{
    WINDOW,
    SKYLIGHT,
    LIGHTDOME,
    USERDEFINED,
    None
}
