using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.UiControls;

namespace AVALibrary.LbUi
{
    /// <summary>
    /// ComboBox for the standard (Norm) a text book is based on.
    /// </summary>
    public class LbNormSelector : AvaComboBox<Norm>
    {
        public LbNormSelector()
        {
            VocMap = new Dictionary<Norm, string>
            {
                { Norm.B2063, Norm.B2063.FullDisplay },
                { Norm.A2063, Norm.A2063.FullDisplay },
                { Norm.GaebXml32, Norm.GaebXml32.FullDisplay },
            };
        }
    }
}
