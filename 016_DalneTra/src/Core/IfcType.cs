/*
 * Base for single-value attributes. ReadStep reads one optional attribute and passes non-empty
 * text to SetVal, which each value subclass overrides to parse and store it. DoDebug and AddData
 * give fallback output for types that do not override them.
 */
using DalneTra.Step;
using System;

namespace DalneTra.Core
{
    public class IfcType : IfcBase
    {
        // -----------------------------------------------------------------------------
        // Debug-Informationen
        // -----------------------------------------------------------------------------
        public static void DebugType(IfcType type, ref bool firstattrib)
        {
            // Static helper for attributes typed as a plain value: it writes a comma before all
            // but the first attribute, "$" for a null value, and otherwise the value's own DoDebug
            // output.
            if (!firstattrib)
                Console.Write(", ");
            firstattrib = false;

            if (type == null)
            {
                Console.Write("$");
                return;
            }

            type.DoDebug();

        }

        public virtual void DoDebug()
        {
            Console.Write("???");
        }


        protected virtual void SetVal(string s)
        {
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            string attrmt;
            bool bfoundend = false;
            // When the attribute is missing or empty, SetVal is not called and the value set by
            // the constructor stays.
            if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrmt, ref bfoundend))
            {
                // Wert speichern
                if (!string.IsNullOrEmpty(attrmt))
                    SetVal(attrmt);
            }
        }

        #region transfer
        /// <summary>
        /// Überschreibt diese Methode in der abgeleiteten Klasse und trage diese im TransferData ein.
        /// </summary>
        /// <param name="ts"></param>
        public virtual void AddData(IfcTransfer ts, string name)
        {
            // Types without their own AddData still produce an entry: a string naming their
            // TypeString.
            ts.AddTypeString(name, "Unbekannter Typ: " + this.TypeString());
        }
        #endregion
    }
}
