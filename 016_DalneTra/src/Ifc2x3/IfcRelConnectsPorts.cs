using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The IfcRelConnectsPorts defines the physical interconnectivity in terms of ports between two distribution elements which are represented by segments.
    /// </remarks>
    public class IfcRelConnectsPorts : IfcRelConnects
    {
        /// <remarks>
        /// Definition from IFC2x3: IfcPort which belongs to RelatingElement.
        /// </remarks>
        private IfcId relatingPort; //#342912(IfcPort)
        /// <remarks>
        /// Definition from IFC2x3: IfcPort which belongs to RelatedElement.
        /// </remarks>
        private IfcId relatedPort; //#316645(IfcPort)
        /// <remarks>
        /// Definition from IFC2x3: IfcElement which realizes the connection.
        /// </remarks>
        private IfcId realizingElement; //0..1

        /// <summary>
        /// The realizing element is optional and prints as empty when absent.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingPort, ref ds.firstAttrib);
            DebugIfcId(relatedPort, ref ds.firstAttrib);
            DebugIfcId(realizingElement, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSPORTS";
        }
        public IfcId RelatingPort
        {
            get { return relatingPort; }
        }
        public IfcPort GetRelatingPort()
        {
            if (relatingPort != null)
                return ifcDB.GetEntity(relatingPort.DbId) as IfcPort; //#342912(IfcPort)
            return null;
        }
        public IfcId RelatedPort
        {
            get { return relatedPort; }
        }
        public IfcPort GetRelatedPort()
        {
            if (relatedPort != null)
                return ifcDB.GetEntity(relatedPort.DbId) as IfcPort; //#316645(IfcPort)
            return null;
        }
        public IfcId RealizingElement
        {
            get { return realizingElement; }
        }
        /// <summary>
        /// The realizing element is optional, so null is the normal result when the file omits it.
        /// </summary>
        public IfcElement GetRealizingElement()
        {
            if (realizingElement != null)
                return ifcDB.GetEntity(realizingElement.DbId) as IfcElement; //IfcElement
            return null;
        }
        /// <summary>
        /// The two required ports come first; the optional realizing element is last and may carry
        /// the closing parenthesis.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingPort);
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedPort);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // An omitted value leaves realizingElement null.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref realizingElement);
        }
    }
}
