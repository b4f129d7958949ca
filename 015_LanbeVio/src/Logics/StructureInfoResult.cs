using LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.Logics
{
    /// <summary>
    /// Result of a structure check; Message holds text for the user.
    /// </summary>
    public class StructureInfoResult
    {
        public StructureInfoResult()
        {
        }

        public bool CanUniteOgs { get; set; }
        public PosTyp HighestType { get; set; }
        public bool UpdateRequired { get; set; }
        public string Message { get; set; }
    }
}
