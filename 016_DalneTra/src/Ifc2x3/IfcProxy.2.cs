using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// A type of IfcProduct that must be used to represent all IfcProduct objects that do not appear in other type
    /// definitions. Object definitions of this type are not typical, but can be found for special purpose proxies, such
    /// as an unidentified import or unknown export.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcProxy : IfcProduct
    {
        private IfcObjectTypeEnum proxyType;
        private IfcLabel tag;

        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Subclasses of IfcProxy raise the level the same way, so only the outermost type
            // writes the final ")".
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(proxyType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(tag, ref ds.firstAttrib);

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCPROXY";
        }

        //===============================================================
        // Properties

        public IfcObjectTypeEnum ProxyType
        { get { return proxyType; } }

        public IfcLabel Tag
        { get { return tag; } }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // ProxyType is not the last attribute, so it is always read with a plain comma, even
            // at the outermost level.
            var del = RStepDelimiter.Komma;

            string str;
            // ProxyType
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out str)) {
                // An unknown token leaves proxyType at the enum default, because TryParse resets
                // its out value on failure.
                Enum.TryParse(str, out proxyType);
            }

            // The delimiter switches only now because Tag is the last attribute and closes the
            // parameter list.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            // Tag
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out str)) {
                // Tag is optional, so when it is omitted the field keeps its previous value, null
                // for a new instance.
                tag = new IfcLabel(str);
            }
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Entity
            if (!ts.IgnoreEnumsNotSet() || (proxyType != IfcObjectTypeEnum.NOTDEFINED)) {
                ts.AddEnum("ProxyType", proxyType.ToString("G"));
            }
            // Tag is passed even when null, and TypeTransferData decides how an absent value is
            // written.
            TypeTransferData(ts, tag, "Tag");

            // Closing
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }  // End class
}  // End namespace
