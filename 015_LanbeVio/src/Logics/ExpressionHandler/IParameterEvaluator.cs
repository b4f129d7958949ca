namespace LanbeVio.Logics.ExpressionHandler
{
    /// <summary>
    /// IParameterEvaluator
    /// </summary>
    public interface IParameterEvaluator
    {


        /// <summary>
        /// Parameter ist bekannt?
        /// </summary>
        /// <param name="parameter">Parametername</param>
        /// <returns>bekannt?</returns>
        bool Exists(string parameter);

        /// <summary>
        /// Parameter ist in Variablenliste bekannt?
        /// </summary>
        /// <param name="parameter">Parametername</param>
        /// <returns>in Liste vorhanden?</returns>
        bool ExistsInList(string parameter);

        /// <summary>
        /// Liefert den Wert eines Parameters
        /// </summary>
        /// <param name="parameter">Parametername</param>
        /// <returns>Wert</returns>
        object ParameterValue(string parameter);

        /// <summary>
        /// Liefert den Wert eines Langtextes
        /// </summary>
        /// <param name="lineNr">Textlinie</param>
        /// <param name="value">Wert</param>
        /// <returns>erfolgreich?</returns>
        bool LineReference(int lineNr, out decimal value);

        /// <summary>
        /// IgnoreNewLine
        /// </summary>
        bool IgnoreNewLine { get; set; }
    }
}
