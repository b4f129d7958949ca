/*
 * Lists the modes of a form element, each with an explicit integer value.
 */
namespace AVAUI.Elemente;

public enum FormElementMode {
    NewGlobal = 0,
    EditGlobal = 1,
    EditProject = 2,
    Copy = 3,
    NewFromIfc = 5,
    NewProject = 6,
}
