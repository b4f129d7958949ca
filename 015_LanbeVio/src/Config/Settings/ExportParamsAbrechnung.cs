/*
 * Export options for an Abrechnung project: they default the format and validator to A2063, expose
 * the project's positions and Leistungsteile, and report whether the LBs in use force a free
 * structure.
 */
using System.Linq;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.Logics.Validator;

namespace LanbeVio.Config.Settings
{
    public class ExportParamsAbrechnung : ExportParams
    {
        public FormulaVariableCollection UsedVariables;

        private readonly AbreProjectData _abreData;

        /// <summary>
        /// Reads through to the project data on every access, whereas Leistungsteile is captured
        /// once in the constructor and keeps that collection even if the project later holds a
        /// different one.
        /// </summary>
        public PositionCollection Positions { get { return _abreData.Positions; } }
        public LeistungsteilCollection Leistungsteile;

        public ReType RechnungsTyp;

        public ExportParamsAbrechnung(AbreProjectData abreData, ProgramConfig prgConfig, ProjectConfig prjConfig)
            : base(prgConfig, prjConfig)
        {
            _abreData = abreData;

            FileFormat = DataExchangeFileFormat.A2063;
            ValType = ValidatorType.A2063;

            Leistungsteile = abreData.Leistungsteile;
        }

        /// <summary>
        /// True when, for A2063, any LB used by the positions has a Structure that fails
        /// IsA2063Gliederung, or the same with IsB2063Gliederung for B2063. Any other format, or no
        /// LBs returned, gives false.
        /// </summary>
        public bool GetOeNormFreieFormRequired()
        {
            if (FileFormat == DataExchangeFileFormat.A2063)
            {
                if (Positions.GetUsedLBs().Any(lb => !lb.Structure.IsA2063Gliederung()))
                    return true;
            }
            else if (FileFormat == DataExchangeFileFormat.B2063)
            {
                if (Positions.GetUsedLBs().Any(lb => !lb.Structure.IsB2063Gliederung()))
                    return true;
            }
            else
                return false;

            return false;
        }

        public override bool IsOgZusammenVisible()
        {
            return false;
        }
    }
}
