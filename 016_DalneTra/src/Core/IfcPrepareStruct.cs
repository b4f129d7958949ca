/*
 * Carries one mutable nesting counter, which starts at 0.
 */
namespace DalneTra.Core
{
    public class IfcPrepareStruct
    {
        public int nesting;
    }
}
