/*
 * Adds an optional object-type label to object definitions. It reads the label after the inherited
 * attributes and contributes it to transfers only when called from a subclass.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcObject : IfcObjectDefinition
    {
        private IfcLabel objectType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(objectType, ref ds.firstAttrib);
            // At the outermost level this class writes " ... " instead of a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCOBJECT"; }

        public IfcLabel ObjectType { get => objectType; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string str;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                objectType = new IfcLabel(str);
        }

        /// <summary>
        /// When nesting is zero the method returns without transferring anything, because this
        /// level opens no entity of its own. Subclasses call it with nesting raised, and it then
        /// adds the inherited data followed by "ObjectType".
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
            IfcBase.TypeTransferData(ts, objectType, "ObjectType");
        }
    }
}
