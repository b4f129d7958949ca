/*
 * Adds no attributes of its own to IfcExternalReference. It supplies its STEP type name and leaves
 * reading to the base class.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcLibraryReference : IfcExternalReference // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------
        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            // The base prints its attributes with nesting raised, so this level prints the closing
            // parenthesis when it is the outermost.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCLIBRARYREFERENCE";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base is called without raising nesting, so it reads at the caller's level and
            // handles the record's last attribute and closing delimiter itself.
            base.ReadStep(rs);

        }

    #endregion

}

}
