/*
 * Three public boolean switches, all false unless set, grouped into one parameter object for the
 * import.
 */
namespace LanbeVio.Logics.Ifc.Import;

public class IfcImportProtocolParams
{
    public bool ShowEntityWarnings;
    public bool ShowPropertySetWarnings;
    public bool ShowPropertyWarnings;
}
