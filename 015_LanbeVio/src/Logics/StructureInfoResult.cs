/*
 * Carries the outcome of a structure check and remembers which project it belongs to, so it can
 * flag itself outdated.
 */
using LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.Logics
{
    public class StructureInfoResult
    {
        public StructureInfoResult()
        {
        }

        public bool CanUniteOgs { get; set; }
        public PosTyp HighestType { get; set; }
        public bool UpdateRequired { get; set; }
        public string Message { get; set; }

        private LanbeVio.DataTypes.Project.LvProjectData _project;

        /// <summary>
        /// Another project than the one set last makes the structure info outdated.
        /// </summary>
        public void SetProject(LanbeVio.DataTypes.Project.LvProjectData project, LanbeVio.Config.ProjectConfig config)
        {
            // The comparison is by reference, so a different object with equal data still sets
            // UpdateRequired; SetProject only ever sets the flag and never clears it.
            if (!ReferenceEquals(_project, project))
                UpdateRequired = true;
            _project = project;
        }
    }
}
