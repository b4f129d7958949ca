/*
 * Enumerates UI item kinds; implicit values run 0 to 5, so reordering renumbers them.
 */
namespace AVAUI.ImportExport;

public enum UiItemType {
    BoQCtgy,
    Item,
    PerfDescr,
    Remark,
    Markup,
    AddText,
}
