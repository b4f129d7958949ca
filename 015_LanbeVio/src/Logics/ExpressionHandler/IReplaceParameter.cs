using LanbeVio.DataTypes.Mb;

namespace LanbeVio.Logics.ExpressionHandler
{
    /// <summary>
    /// Interface ReplaceParameter
    /// </summary>
    public interface IReplaceParameter
    {
        /// <summary>
        /// Liefert den Wert einer Variable als String
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <returns>Wert als String</returns>
        string ReplaceParameter(string parameter);

        /// <summary>
        /// Liefert den Wert eines Langtextes als String 
        /// </summary>
        /// <param name="lineNr">Langtextlinie</param>
        /// <param name="type">Werttyp</param>
        /// <returns>Textdarstellung des Werts</returns>
        string ReplaceLineRef(int lineNr, MbType type);
    }
}
