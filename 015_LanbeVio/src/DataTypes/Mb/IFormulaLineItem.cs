/*
 * A formula line whose variable text can be read and set, together with its line number.
 */
namespace LanbeVio.DataTypes.Mb
{
    public interface IFormulaLineItem
    {
        string GetVar(bool ignoreUpdatedLines = false);
        void SetVar(string var);
        int LineNumber { get; set; }
    }
}
