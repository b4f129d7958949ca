/*
 * Export options for LB data, adding only the LbIsEntwurf flag to the base.
 */
namespace LanbeVio.Config.Settings
{
    [System.Serializable]
    public class ExportParamsLb : ExportParams
    {
        public bool LbIsEntwurf;

        public ExportParamsLb(ProgramConfig prgConfig, ProjectConfig prjConfig)
            : base(prgConfig, prjConfig)
        {
        }
    }
}
