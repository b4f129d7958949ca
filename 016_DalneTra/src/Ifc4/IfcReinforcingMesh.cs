using System;
using System.Xml.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcEntity;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// <div xmlns="">
    /// <div class="definitionContent">
    /// 
    /// <p><p>
    /// A reinforcing mesh consists of early preformed steel wires or light weight profiles which are welded to sheets. These mesh sheets have regular mesh size. Available mesh sheets are for example <a href="https://en.wikipedia.org/wiki/Reinforcing_mesh">How reinforcing meshes look like</a>.
    /// </p><p xmlns:html="http://www.w3.org/1999/xhtml">Each mesh sheet can have different mesh size and wire diameters. The physical mesh can be of plain surface or profiled look (the later being more common). In IFC, a single mesh can be specified. The mesh style is defined in a new IfcReinforcementDefinitoniProperties, which is targeted to be used at the moment in connection with DIN_4120_01 based IDMs. The ConstraintClassification and UsersInformation attribute of that property are to be defined in that target IDM.</p><ul><li xmlns:html="http://www.w3.org/1999/xhtml">Define the type name, e.g. R188 or circle mesh 12.5/15 D, optionally referencing to the ISO/DIN/... standard describing that mesh type (IDZ test confirmed that this referencing is typical, other users from bauing.design, have not seen this referencing and may comment). If further data is described in ConstraintClassification and UsersInformation then these string maybe empty.</li><li xmlns:html="http://www.w3.org/1999/xhtml">Mesh length = long (or first) edge length of mesh sheet</li><li xmlns:html="http://www.w3.org/1999/xhtml">Mesh width = short (or second) edge length of mesh sheet</li></ul><p xmlns:html="http://www.w3.org/1999/xhtml">This definition allows only orthogonal meshes. In case of circular meshes, always the minimum radius is taken: i.e. in mesh type 5.5/5.5 D, both, mesh length and mesh width are equal 5.5 if the mesh sheet is presented as a quadric mesh. Mesh width and length are not available for non-orthogonal meshes and has to be calculated after mesh creation (2* maximum distance of elements from center).</p><ul><li xmlns:html="http://www.w3.org/1999/xhtml">Longitudinal wire diameter and crosssection area belong to wires spaces in mesh length direction.</li><li xmlns:html="http://www.w3.org/1999/xhtml">Transverse wire diameter and crosssection area belong to wires spaces in mesh width direction.</li></ul><p xmlns:html="http://www.w3.org/1999/xhtml">Please note: a wire diameter in specific direction can only defined, if wire spacing in this direction is regular. Otherwise the wire diameter has to be left blank and per wire geometry should be given as IfcExtrudedAreaSolid with X=x=>Function, Y=y=>Function, Z=z=>Function. This render the ExtrudedDirection a tangent of the wire function.</p><ul><li xmlns:html="http://www.w3.org/1999/xhtml">Longitudinal wire spacing, belongs to wires placed in mesh length direction.</li><li xmlns:html="http://www.w3.org/1999/xhtml">Transverse wire spacing, belongs to wires placed in mesh width direction.</li></ul><p xmlns:html="http://www.w3.org/1999/xhtml">.</p><p xmlns:html="http://www.w3.org/1999/xhtml">EXAMPLE:</p><p>An example for the use of the IfcReinforcingMesh gives the following STEP code:
    /// </p>
    /// <pre>
    /// #40= IFCREINFORCINGMESH('2gNybEtvn6bfn_EMrj2S2J',$,'TestBewehrung10/20D',$,'Geo-Reinforcing-Mesh',$,$,$,$,5.5,5.5,0.00001839822258962161,0.00001839822258962161,0.0185,0.0185,.WELDED_MESH.);
    /// </p>
    /// 
    /// </div>
    /// </div>
    /// </summary>
    public class IfcReinforcingMesh : IfcReinforcingElement
    {
        // Attributes

            private IfcPositiveLengthMeasure meshLength;
            /// <summary>
            /// Longitudinal values refer to the mesh length direction and transverse values to the
            /// mesh width direction.
            /// </summary>
            private IfcPositiveLengthMeasure meshWidth;
            private IfcPositiveLengthMeasure longitudinalBarNominalDiameter;
            private IfcPositiveLengthMeasure transverseBarNominalDiameter;
            private IfcAreaMeasure longitudinalBarCrossSectionArea;
            private IfcAreaMeasure transverseBarCrossSectionArea;
            private IfcPositiveLengthMeasure longitudinalBarSpacing;
            private IfcPositiveLengthMeasure transverseBarSpacing;
            private IfcReinforcingMeshTypeEnum predefinedType;

        // Methods and IFC functions

        public override void DoDebug(ref DebugStruct ds)
        {
            // Inherited attributes, SteelGrade included, print before the mesh dimensions.
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            IfcType.DebugType(meshLength, ref ds.firstAttrib);
            IfcType.DebugType(meshWidth, ref ds.firstAttrib);
            IfcType.DebugType(longitudinalBarNominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(transverseBarNominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(longitudinalBarCrossSectionArea, ref ds.firstAttrib);
            IfcType.DebugType(transverseBarCrossSectionArea, ref ds.firstAttrib);
            IfcType.DebugType(longitudinalBarSpacing, ref ds.firstAttrib);
            IfcType.DebugType(transverseBarSpacing, ref ds.firstAttrib);
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCREINFORCINGMESH";
        }

        // Properties

        public IfcPositiveLengthMeasure MeshLength => meshLength;
        public IfcPositiveLengthMeasure MeshWidth => meshWidth;
        public IfcPositiveLengthMeasure LongitudinalBarNominalDiameter => longitudinalBarNominalDiameter;
        public IfcPositiveLengthMeasure TransverseBarNominalDiameter => transverseBarNominalDiameter;
        public IfcAreaMeasure LongitudinalBarCrossSectionArea => longitudinalBarCrossSectionArea;
        public IfcAreaMeasure TransverseBarCrossSectionArea => transverseBarCrossSectionArea;
        public IfcPositiveLengthMeasure LongitudinalBarSpacing => longitudinalBarSpacing;
        public IfcPositiveLengthMeasure TransverseBarSpacing => transverseBarSpacing;
        public IfcReinforcingMeshTypeEnum PredefinedType => predefinedType;
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            // Eight optional measures are read in a fixed order; a $ in the file leaves that field
            // null.
            RStepDelimiter d = RStepDelimiter.Komma;

        // A length and width of 5.5 in the record example are read as they are; no unit conversion
        // happens here.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strmeshLength)) meshLength = new IfcPositiveLengthMeasure(strmeshLength);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strmeshWidth)) meshWidth = new IfcPositiveLengthMeasure(strmeshWidth);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strlongitudinalBarNominalDiameter)) longitudinalBarNominalDiameter = new IfcPositiveLengthMeasure(strlongitudinalBarNominalDiameter);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strtransverseBarNominalDiameter)) transverseBarNominalDiameter = new IfcPositiveLengthMeasure(strtransverseBarNominalDiameter);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strlongitudinalBarCrossSectionArea)) longitudinalBarCrossSectionArea = new IfcAreaMeasure(strlongitudinalBarCrossSectionArea);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strtransverseBarCrossSectionArea)) transverseBarCrossSectionArea = new IfcAreaMeasure(strtransverseBarCrossSectionArea);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strlongitudinalBarSpacing)) longitudinalBarSpacing = new IfcPositiveLengthMeasure(strlongitudinalBarSpacing);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strtransverseBarSpacing)) transverseBarSpacing = new IfcPositiveLengthMeasure(strtransverseBarSpacing);
        // The predefined mesh type is the final attribute, so it ends the record at the outermost
        // level.
        if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
        // An unknown token such as one not in IfcReinforcingMeshTypeEnum leaves predefinedType at
        // zero.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string strpredefinedType)) Enum.TryParse(strpredefinedType, out predefinedType);
    }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // A refused EntityBegin skips the whole entity, including its attached data.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            IfcBase.TypeTransferData(ts, meshLength, "MeshLength");
            IfcBase.TypeTransferData(ts, meshWidth, "MeshWidth");
            IfcBase.TypeTransferData(ts, longitudinalBarNominalDiameter, "LongitudinalBarNominalDiameter");
            IfcBase.TypeTransferData(ts, transverseBarNominalDiameter, "TransverseBarNominalDiameter");
            IfcBase.TypeTransferData(ts, longitudinalBarCrossSectionArea, "LongitudinalBarCrossSectionArea");
            IfcBase.TypeTransferData(ts, transverseBarCrossSectionArea, "TransverseBarCrossSectionArea");
            IfcBase.TypeTransferData(ts, longitudinalBarSpacing, "LongitudinalBarSpacing");
            IfcBase.TypeTransferData(ts, transverseBarSpacing, "TransverseBarSpacing");
            // A zero predefinedType is treated as unset and is omitted when IgnoreEnumsNotSet is
            // on.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                // Attached data is written after all mesh attributes and before the entity is
                // closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
