/*
 * String-based value that passes its text unchanged to IfcStringType.
 */
namespace DalneTra.Core
{
    public class IfcGloballyUniqueId : IfcStringType
    {
        public IfcGloballyUniqueId(string s)
            : base(s)
        {
        }
    }
}
