/*
 * Enumerates two form modes, valued 0 and 1 by declaration order.
 */
namespace AVAUI.Misc;

public enum FormMode {
    StammZPositionenKopieren,
    LeistungsbuchAustauschen
}
