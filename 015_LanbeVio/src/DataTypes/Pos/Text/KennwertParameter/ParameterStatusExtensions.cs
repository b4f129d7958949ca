/*
 * Turns a ParameterStatus into its German display text, writing Zurueckgezogen with an umlaut. Any
 * other value falls back to the enum's own name.
 */
namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter
{
    public static class ParameterStatusExtensions
    {
        public static string ToDisplayString(this ParameterStatus status)
        {
            return status switch
            {
                ParameterStatus.Entwurf => "Entwurf",
                ParameterStatus.Freigegeben => "Freigegeben",
                ParameterStatus.Zurueckgezogen => "Zurückgezogen",
                ParameterStatus.Abgelehnt => "Abgelehnt",
                _ => status.ToString()
            };
        }
    }
}
