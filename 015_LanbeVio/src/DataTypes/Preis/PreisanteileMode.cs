/*
 * NichtGesetzt is zero; from ZweiPreisanteile on, each value equals its named count.
 */
namespace LanbeVio.DataTypes.Preis;

public enum PreisanteileMode
{
    NichtGesetzt,
    KeinePreisanteile,
    ZweiPreisanteile,
    DreiPreisanteile,
    VierPreisanteile,
    FuenfPreisanteile,
    SechsPreisanteile
}
