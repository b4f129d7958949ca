/*
 * Adds the applied-load reference and the global-or-local enum to IfcProduct for structural
 * activities. appliedLoad is kept as an IfcId and resolved through ifcDB on request. Reads and
 * debug prints go base-first, with the nesting counter deciding which call ends the record.
 * Transfer output is produced only when a subclass calls in at nesting above 0, and it adds only
 * the enum.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralActivity : IfcProduct
    {
        /// <summary>
        /// A Required attribute in the record, stored as an id rather than a resolved object.
        /// </summary>
        private IfcId appliedLoad;
        private IfcGlobalOrLocalEnum globalOrLocal;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(appliedLoad, ref (ds.firstAttrib));
            DebugEnum(globalOrLocal.ToString(), ref (ds.firstAttrib));

            if (0 == ds.nesting)
            {
                // At top level the print ends with " ... " instead of a closing parenthesis.
                Console.WriteLine(" ... ");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALACTIVITY";
        }

        public IfcId AppliedLoad
        {
            get
            {
                return this.appliedLoad;
            }
        }
        /// <summary>
        /// Resolves the id on demand. It returns null when appliedLoad is null, or, through the as
        /// cast, when the entity is not an IfcStructuralLoad.
        /// </summary>
        public IfcStructuralLoad GetAppliedLoad()
        {
            if (appliedLoad != null)
            {
                return ifcDB.GetEntity(appliedLoad.DbId) as IfcStructuralLoad;
            }
            else
            {
                return null;
            }
        }
        public IfcGlobalOrLocalEnum GlobalOrLocal
        {
            get
            {
                return this.globalOrLocal;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // appliedLoad precedes globalOrLocal in the record, so it is read with Komma before
            // any switch to KommaParen.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref appliedLoad);

            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var attrib))
            {
                // A failed parse leaves globalOrLocal at its default member.
                Enum.TryParse(attrib, out globalOrLocal);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // A top-level call returns without writing anything; the attributes reach the output
            // only through a subclass whose call raised nesting.
            if (0 == ts.nesting)
            {
                return;
            }

            base.TransferData(ts);

            // The enum is skipped only when unset enums are ignored and the value equals the
            // default.
            if (!ts.IgnoreEnumsNotSet() || globalOrLocal != default(IfcGlobalOrLocalEnum))
            {
                ts.AddEnum("GlobalOrLocal", globalOrLocal.ToString());
            }
        }
    }
}
