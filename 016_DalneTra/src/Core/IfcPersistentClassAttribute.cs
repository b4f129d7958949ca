using System;

namespace DalneTra.Core
{
    /// <summary>
    /// Names a schema class and its full type name, so that a class can be found by that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class IfcPersistentClassAttribute : Attribute
    {
        public IfcPersistentClassAttribute(Type type, string name)
        {
            Type = type;
            Name = name;
        }

        public Type Type { get; }

        public string Name { get; }
    }
}
