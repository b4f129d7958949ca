using System;
using System.Collections.Generic;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    A regular time series is a time series where the values are following each other directly
  ///    on a regular time step. This is meant to imply, that only values are stored in the list,
  ///    while each value associates into the past a fixed amount of TimeStep seconds.
  ///    To adjust to different incarnations of the same time series, different start dates will be associated
  ///    with the start or the end of the TimeSeries in the start date or end date attribute, and the values
  ///    are placed into the past for example using the EndDate.
  /// </remarks>
  public class IfcRegularTimeSeries : IfcTimeSeries
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    Time step in seconds between one value position and the next.
    /// </summary>
    private IfcTimeMeasure timeStep;


    /// <summary>
    ///    The list of values that form the regular time series. In exchange structure.
    ///    List[Number of Values]
    /// </summary>
    private ListOf_IfcTimeSeriesValue_1_n values;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // Time series values are printed as ids because each value is a record of its own.
      DebugType(timeStep, ref ds.firstAttrib);
      bool first = true;
      if (DebugListOpen(this.Values, ref ds.firstAttrib))
      {
        // Only ids are stored, so the debug output shows references and not the values themselves.
        foreach (IfcId ID in this.Values) { DebugIfcId(ID, ref first); }
        Console.Write(")");
      }

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCREGULARTIMESERIES";
    }




    /// <summary>
    ///    Time step in seconds between one value position and the next.
    /// </summary>
    public IfcTimeMeasure TimeStep
    {
      get { return timeStep; }
    }

    /// <summary>
    ///    The list of values that form the regular time series.
    ///    List[Number of Values]
    /// </summary>
    public ListOf_IfcTimeSeriesValue_1_n Values
    {
      get { return values; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // The inherited time series attributes come before TimeStep in the record and have to be
      // read first.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // Time step in seconds between one value position and the next.
      // Data type : IfcTimeMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        timeStep = new IfcTimeMeasure(next);
      }

      // The values list is the last attribute, so the switch comes before the list, and
      // ReadListEnd then consumes the closing parenthesis of the record.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // The list of values that form the regular time series. In exchange structure.
      // Data type : 1..n.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        // Allocate containers
        this.values = new ListOf_IfcTimeSeriesValue_1_n();

        // Read elements / attributes of set / list
        bool empty = false;
        // Elements are added until ReadIfcId reports the end of the list; an empty list leaves
        // values allocated but with no entries.
        while (!empty)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ID, ref empty))
          {
            this.values.Add(ID);
          }
        }
        rs.reader.ReadListEnd(del);
      }

    }
  }
}
