namespace DalneTra.Core
{
    /// <summary>
    /// Base type factory; CreateType returns null for every name unless overridden.
    /// </summary>
    public class IfcTypeFactory
    {
        public virtual IfcType CreateType(string name, string content)
        {
            return null;
        }
    }
}
