using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    The mesh consist of (orthogonal or non-orthogonal) arrays of bars running in the parallel to longitudinal and transverse mesh axes.
  ///    Please see main description under IfcStructuralItem.
  /// </remarks>
  public class IfcReinforcingMesh : IfcReinforcingElement
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    The longitudinal length of the mesh.
    ///    In case of non orthogonal meshes, this is defining the length in structural X direction.
    /// </summary>
    private IfcPositiveLengthMeasure meshLength;


    /// <summary>
    ///    The transverse width of the mesh.
    ///    In case of non orthogonal meshes, this is defining the length in structural Y direction.
    /// </summary>
    private IfcPositiveLengthMeasure meshWidth;


    /// <summary>
    ///    Nominal diameter of the reinforcement bar running in longitudinal direction sized Mesh Length. 
    ///    The total cross-sectional area should be given separately, since the added transverse ribbing 
    ///    of the deformed bar is already incorporated into its cross-sectional area.
    /// </summary>
    private IfcPositiveLengthMeasure longitudinalBarNominalDiameter;


    /// <summary>
    ///    Nominal diameter of the reinforcement bar running in transverse direction sized Mesh Width. 
    ///    The total cross-sectional area should be given separately, since the added longitudinal ribbing 
    ///    of the deformed bar is already incorporated into its cross-sectional area.
    /// </summary>
    private IfcPositiveLengthMeasure transverseBarNominalDiameter;


    /// <summary>
    ///    Total cross-sectional area of the reinforcement steel running in longitudinal direction sized Mesh Length. Normally, the total cross-sectional area of the reinforcement should be given separately, since the added transverse ribbing of the deformed bar is already incorporated into its cross-sectional area.
    /// </summary>
    private IfcAreaMeasure longitudinalBarCrossSectionArea;


    /// <summary>
    ///    Total cross-sectional area of the reinforcement steel running in transverse direction sized Mesh Width. 
    ///    Normally, the total cross-sectional area of the reinforcement should be given separately, 
    ///    since the added transverse ribbing of the deformed bar is already incorporated into its 
    ///    cross-sectional area.
    /// </summary>
    private IfcAreaMeasure transverseBarCrossSectionArea;


    /// <summary>
    ///    Spacing of longitudinal bars
    /// </summary>
    private IfcPositiveLengthMeasure longitudinalBarSpacing;


    /// <summary>
    ///    Spacing of transverse bars
    ///    In exchange structure.
    /// </summary>
    private IfcPositiveLengthMeasure transverseBarSpacing;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Nesting is raised so the base output, including SteelGrade, leaves the closing parenthesis
      // to this class.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // The eight mesh values are printed in exchange order after SteelGrade.
      DebugType(meshLength, ref ds.firstAttrib);
      DebugType(meshWidth, ref ds.firstAttrib);
      DebugType(longitudinalBarNominalDiameter, ref ds.firstAttrib);
      DebugType(transverseBarNominalDiameter, ref ds.firstAttrib);
      DebugType(longitudinalBarCrossSectionArea, ref ds.firstAttrib);
      DebugType(transverseBarCrossSectionArea, ref ds.firstAttrib);
      DebugType(longitudinalBarSpacing, ref ds.firstAttrib);
      DebugType(transverseBarSpacing, ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCREINFORCINGMESH";
    }




    /// <summary>
    ///    The longitudinal length of the mesh.
    ///    In case of non orthogonal meshes, this is defining the length in structural X direction.
    /// </summary>
    public IfcPositiveLengthMeasure MeshLength
    {
      get { return meshLength; }
    }

    /// <summary>
    ///    The transverse width of the mesh.
    ///    In case of non orthogonal meshes, this is defining the length in structural Y direction.
    /// </summary>
    public IfcPositiveLengthMeasure MeshWidth
    {
      get { return meshWidth; }
    }

    /// <summary>
    ///    Nominal diameter of the reinforcement bar running in longitudinal direction sized Mesh Length. 
    ///    The total cross-sectional area should be given separately, since the added transverse ribbing 
    ///    of the deformed bar is already incorporated into its cross-sectional area.
    /// </summary>
    public IfcPositiveLengthMeasure LongitudinalBarNominalDiameter
    {
      get { return longitudinalBarNominalDiameter; }
    }

    /// <summary>
    ///    Nominal diameter of the reinforcement bar running in transverse direction sized Mesh Width. 
    ///    The total cross-sectional area should be given separately, since the added longitudinal ribbing 
    ///    of the deformed bar is already incorporated into its cross-sectional area.
    /// </summary>
    public IfcPositiveLengthMeasure TransverseBarNominalDiameter
    {
      get { return transverseBarNominalDiameter; }
    }

    /// <summary>
    ///    Total cross-sectional area of the reinforcement steel running in longitudinal direction sized Mesh Length. Normally, the total cross-sectional area of the reinforcement should be given separately, since the added transverse ribbing of the deformed bar is already incorporated into its cross-sectional area.
    /// </summary>
    public IfcAreaMeasure LongitudinalBarCrossSectionArea
    {
      get { return longitudinalBarCrossSectionArea; }
    }

    /// <summary>
    ///    Total cross-sectional area of the reinforcement steel running in transverse direction sized Mesh Width. 
    ///    Normally, the total cross-sectional area of the reinforcement should be given separately, 
    ///    since the added transverse ribbing of the deformed bar is already incorporated into its 
    ///    cross-sectional area.
    /// </summary>
    public IfcAreaMeasure TransverseBarCrossSectionArea
    {
      get { return transverseBarCrossSectionArea; }
    }

    /// <summary>
    ///    Spacing of longitudinal bars
    /// </summary>
    public IfcPositiveLengthMeasure LongitudinalBarSpacing
    {
      get { return longitudinalBarSpacing; }
    }

    /// <summary>
    ///    Spacing of transverse bars
    ///    In exchange structure.
    /// </summary>
    public IfcPositiveLengthMeasure TransverseBarSpacing
    {
      get { return transverseBarSpacing; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // The superclass reads everything up to SteelGrade first, and then come the eight mesh
      // attributes.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // The longitudinal length of the mesh.
      // In case of non orthogonal meshes, this is defining the length in structural X direction.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        // MeshLength and MeshWidth are optional and stay null when missing; the six values after
        // them are read as required.
        meshLength = new IfcPositiveLengthMeasure(next);
      }

      // The transverse width of the mesh.
      // In case of non orthogonal meshes, this is defining the length in structural Y direction.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        meshWidth = new IfcPositiveLengthMeasure(next);
      }

      // Nominal diameter of the reinforcement bar running in longitudinal direction sized Mesh Length. 
      // The total cross-sectional area should be given separately, since the added transverse ribbing 
      // of the deformed bar is already incorporated into its cross-sectional area.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        longitudinalBarNominalDiameter = new IfcPositiveLengthMeasure(next);
      }

      // Nominal diameter of the reinforcement bar running in transverse direction sized Mesh Width. 
      // The total cross-sectional area should be given separately, since the added longitudinal ribbing 
      // of the deformed bar is already incorporated into its cross-sectional area.
      // 
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        transverseBarNominalDiameter = new IfcPositiveLengthMeasure(next);
      }

      // Total cross-sectional area of the reinforcement steel running in longitudinal direction sized Mesh Length. Normally, the total cross-sectional area of the reinforcement should be given separately, since the added transverse ribbing of the deformed bar is already incorporated into its cross-sectional area.
      // Data type : IfcAreaMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        longitudinalBarCrossSectionArea = new IfcAreaMeasure(next);
      }

      // Total cross-sectional area of the reinforcement steel running in transverse direction sized Mesh Width. 
      // Normally, the total cross-sectional area of the reinforcement should be given separately, 
      // since the added transverse ribbing of the deformed bar is already incorporated into its 
      // cross-sectional area.
      // 
      // Data type : IfcAreaMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        transverseBarCrossSectionArea = new IfcAreaMeasure(next);
      }

      // Spacing of longitudinal bars
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        longitudinalBarSpacing = new IfcPositiveLengthMeasure(next);
      }

      // TransverseBarSpacing is the last attribute, so the delimiter changes only right before it.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // Spacing of transverse bars
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        // If the last value is not read, transverseBarSpacing stays null.
        transverseBarSpacing = new IfcPositiveLengthMeasure(next);
      }

    }


    /// <summary>
    ///    TransferData (hook in your output format here)
    ///    Used for export in different formats.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      // At the outer level, if the options reject the type, the mesh is skipped before any
      // attribute is written.
      if ((ts.nesting == 0) && !ts.EntityBegin(this.TypeString())) { return; }        // ignore this entity via options
      // Raising nesting lets the base transfer write SteelGrade, which it would skip at nesting
      // level zero.
      ts.nesting++;

      base.TransferData(ts);
      ts.nesting--;

      // Attributes are passed on under their exchange names in record order, after SteelGrade from
      // the base.
      TypeTransferData(ts, meshLength, "MeshLength");
      TypeTransferData(ts, meshWidth, "MeshWidth");
      TypeTransferData(ts, longitudinalBarNominalDiameter, "LongitudinalBarNominalDiameter");
      TypeTransferData(ts, transverseBarNominalDiameter, "TransverseBarNominalDiameter");
      TypeTransferData(ts, longitudinalBarCrossSectionArea, "LongitudinalBarCrossSectionArea");
      TypeTransferData(ts, transverseBarCrossSectionArea, "TransverseBarCrossSectionArea");
      TypeTransferData(ts, longitudinalBarSpacing, "LongitudinalBarSpacing");
      TypeTransferData(ts, transverseBarSpacing, "TransverseBarSpacing");

      if (ts.nesting == 0)
      {
        // Attached data is sent and the entity is closed only once, at the outermost level, after
        // all attributes.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
