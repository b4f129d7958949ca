/*
 * Exception subclass with only a parameterless and a message constructor, adding no members.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public class GaebException : Exception
    {
        public GaebException()
        {
        }

        public GaebException(string message) : base(message)
        {
        }

    }
}
