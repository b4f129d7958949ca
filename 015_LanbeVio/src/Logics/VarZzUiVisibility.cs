/*
 * Decides whether the VarZZ controls may be hidden. CanHide checks that the project contains
 * nothing that needs them, and the IsHidden overloads combine a hide setting with the
 * Ausschreibung module.
 */
using System.Linq;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Config;

namespace LanbeVio.Logics
{
    public static class VarZzUiVisibility
    {
        public static bool CanHide(LvProjectData project)
        {
            if (project == null)
                return false;
            bool hasNoZeichen = project.Zuordnungszeichen.Count == 0;
            bool noVarGroups = !project.Varianten.Any(vg => vg.VarType == VarType.VarZusammenstellung);
            // A project can hide them only if it exists, has no Zuordnungszeichen, has no variant
            // group of type VarZusammenstellung, and has no Wahlposition or LeistungsPosition
            // carrying a non-empty Zuordnungszeichen.
            bool noRelevantPositions = !project.Positions.Any(pos =>
                       pos.Art == PosArt.Wahlposition ||
                       (pos is LeistungsPosition lp && !string.IsNullOrEmpty(lp.Zuordnungszeichen))
                   );
            return hasNoZeichen && noVarGroups && noRelevantPositions;
        }

        /// <summary>
        /// A null DataControl, or a null config in the overload below, reads as not hidden; in any
        /// module other than Ausschreibung the controls always show.
        /// </summary>
        public static bool IsHidden(DataControl dc, ProgramModule module)
            => dc?.HideVarZZControls == true && module == ProgramModule.Ausschreibung;

        public static bool IsHidden(ProjectConfig config, bool canHide, ProgramModule module)
            => (config?.HideVarZZControls ?? false) && canHide && module == ProgramModule.Ausschreibung;
    }

}
