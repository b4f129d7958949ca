/*
 * Binary value that is stored, printed and transferred exactly like IfcStringType text.
 */
namespace DalneTra.Core
{
    public class IfcBinaryType : IfcStringType
    {
        public IfcBinaryType(string s) : base(s)
        {
        }
    }
}
