using System;

namespace DalneTra.Core
{
    /// <summary>
    /// Base sink for transferring parsed data, holding shared state plus virtual hooks that default
    /// to doing nothing. The state is the schema name, flags for opening and filling transfer, and
    /// nesting counters, where -1 means not inside. Each Begin hook and EntityBegin answers false
    /// by default, and IgnoreEnumsNotSet answers true. Derived classes override the hooks they need
    /// and read the protected flags.
    /// </summary>
    public class IfcTransfer
    {
        /// <summary>
        /// Because this starts empty, both IsIfcSchema checks are false until SetIfcSchema is
        /// called.
        /// </summary>
        protected string ifcschema = string.Empty;
        private bool inTransferOpenings = false;
        private bool inTransferFillings = false;
        /// <summary>
        /// -1 means not inside a property definition; any value of 0 or more makes
        /// TransferPropertyDefinition return true.
        /// </summary>
        public int nestingPropertyDefinition = -1;
        /// <summary>
        /// Same convention as the field above: nestingProperty = 0 makes TransferProperty true, and
        /// -1 makes it false.
        /// </summary>
        public int nestingProperty = -1;
        public int nesting = 0;

        public void SetIfcSchema(string schema)
        {
            ifcschema = schema;
        }

        public bool IsIfcSchema4x3_2()
        {
            // Exact, case-sensitive match, so "ifc4x3_add2" or "IFC4X3" returns false.
            return ifcschema == "IFC4X3_ADD2";
        }

        public bool IsIfcSchema4()
        {
            return ifcschema == "IFC4";
        }

        /// <summary>
        /// Returning the previous value lets a caller set the flag for a nested step and then
        /// restore it with the value it got back.
        /// </summary>
        public bool SetInTransferOpenings(bool intransferopenings)
        {
            bool oldtransferopenings = inTransferOpenings ;
            inTransferOpenings = intransferopenings;
            return oldtransferopenings;
        }

        /// <summary>
        /// Same set-and-return-old pattern as SetInTransferOpenings, applied to the fillings flag.
        /// </summary>
        public bool SetInTransferFillings(bool intransferfillings)
        {
            bool oldtransferfillings = inTransferFillings;
            inTransferFillings = intransferfillings;
            return oldtransferfillings;
        }

        public bool TransferPropertyDefinition()
        {
            return nestingPropertyDefinition >= 0;
        }

        public bool TransferProperty()
        {
            return nestingProperty >= 0;
        }

        protected bool InTransferOpenings
        {
            get { return inTransferOpenings; }
        }

        protected bool InTransferFillings
        {
            get { return inTransferFillings; }
        }

        public virtual bool EntityBegin(string ifcType)
        {
            return false;
        }

        public virtual void EntityEnd()
        {
        }

        /// <summary>
        /// Default true; overrides can return false to choose a different handling of not_set
        /// enums.
        /// </summary>
        public virtual bool IgnoreEnumsNotSet()
        {
            return true;
        }

        public virtual void AddEnum(string name, string wert)
        {
        }

        public virtual void AddTypeNotSet(string name)
        {
        }

        public virtual void AddTypeString(string name, string wert, string ifcTypeString)
        {
        }

        public virtual void AddTypeReal(string name, double wert, string ifcTypeString)
        {
        }

        public virtual void AddTypeInt(string name, int wert, string ifcTypeString)
        {
        }

        public virtual void AddTypeBoolean(string name, Boolean wert, string ifcTypeString)
        {
        }

        /// <summary>
        /// Undefined is an alias, so Undefined and UNKNOWN are both 2 and compare equal.
        /// </summary>
        public enum LogicalEnum
        {
            FALSE = 0,
            TRUE = 1,
            UNKNOWN = 2,
            Undefined = UNKNOWN,
        }

        public virtual void AddTypeLogical(string name, LogicalEnum wert, string ifcTypeString)
        {
        }

        public virtual Boolean PropertyDefinitionBegin(string ifcType, string name)
        {
            return false;
        }

        public virtual void PropertyDefinitionEnd()
        {
        }

        public virtual Boolean PropertyBegin(string ifcType, string name)
        {
            return false;
        }

        public virtual void PropertyEnd()
        {
        }

        /// <summary>
        /// Empty in the base class; overrides supply any cancellation check.
        /// </summary>
        public virtual void CheckCancel()
        {
        }
    }
}
