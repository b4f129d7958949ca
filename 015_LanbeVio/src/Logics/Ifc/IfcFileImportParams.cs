/*
 * Carries the options for importing one IFC file: the path and rule file, both set by the
 * constructor, and three flags that stay false unless set.
 */
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.Logics.Ifc;

public class IfcFileImportParams
{
    public string FilePath;
    public AvaRuleFile AvaRul;
    public bool AllowLoadSameFile;
    public bool ForceReload;
    public bool TransferInFillings;

    public IfcFileImportParams(
        string filePath,
        AvaRuleFile avaRul
        )
    {
        FilePath = filePath;
        AvaRul = avaRul;
    }
}
