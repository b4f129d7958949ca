/*
 * Enum-like type with two modes, input and validation, each with a name plus long and short German
 * labels; every read of Input or Validation builds a fresh instance.
 */
using LanbeVio.DataTypes.Abre.Mb;

namespace LanbeVio.DataTypes.Abre
{
    [Serializable]
    public class AmBlEditMode : AvaEnumType
    {
        public AmBlEditMode()
        {
        }

        private AmBlEditMode(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay)
        {
        }

        public override List<AvaEnumType> AllTypes => [Input, Validation];

        public static AmBlEditMode Input => new("Input", "Eingabe", "E");
        public static AmBlEditMode Validation => new("Validation", "Prüfung", "P");
    }
}
