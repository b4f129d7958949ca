/*
 * Defines the BmType categories; None is the zero value, so an unset BmType reads as None.
 */
namespace AVAKalkulation.DataTypes
{
    public enum BmType
    {
        None,
        Lohn,
        Material,
        Geraet,
        Nachunternehmer
    }
}
