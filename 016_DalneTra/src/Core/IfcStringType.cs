/*
 * Text value stored as given by the reader, with null standing for both a missing and an empty
 * string. DoDebug prints it in single quotes, and AddData passes it to AddTypeString.
 */
using System;

namespace DalneTra.Core
{
    public class IfcStringType : IfcType
    {
        // -----------------------------------------------------------------------------
        // Debug-Informationen
        // -----------------------------------------------------------------------------
        public override void DoDebug()
        {
            // A null value prints as '' because Console.Write formats null as empty text.
            Console.Write("'{0}'", val);
        }

        // -----------------------------------------------------------------------------
        // Konstruktoren
        // -----------------------------------------------------------------------------
        public IfcStringType(string s)
        {
            SetVal(s);
        }

        protected override void SetVal(string s)
        {
            // Null and "" are both stored as null, so Val returns "" for either while AddData
            // hands null to AddTypeString.
            if (string.IsNullOrEmpty(s))
            {
                val = null;
                return;
            }

            val = s;
        }

        // -----------------------------------------------------------------------------
        // Methoden
        // -----------------------------------------------------------------------------
        public string Val
        {
            get
            {
                if (val != null)
                    return val;

                return string.Empty;
            }
        }

        // -----------------------------------------------------------------------------
        //   Private Variables
        // -----------------------------------------------------------------------------
        private string val;

        #region Transfer
        public override void AddData(IfcTransfer ts, string name)
        {
            ts.AddTypeString(name, val);
        }
        #endregion
    }
}
