/*
 * Holds a structural load configuration: a required list of references to load-or-result entities
 * and an optional list of location sublists made of length measures, both read after the
 * attributes of the structural load base. ReadStep fills the two lists from a STEP record in that
 * order, and DoDebug prints them in the same order to the console as a parenthesized dump. Both
 * methods raise a nesting counter around the base call, so only the outermost, most-derived call
 * closes the record or the printed line.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadConfiguration : IfcStructuralLoad
  {
    private ListOf_IfcStructuralLoadOrResult_1_n values;
    private ListOf_ListOf_IfcLengthMeasure_1_n_1_2 locations;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      // Raising nesting before the base call makes the inherited DoDebug see a nonzero level, so
      // it leaves the closing parenthesis to this call once the level is restored.
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      bool first = true;
      if (DebugListOpen(Values, ref ds.firstAttrib))
      {
        // 1:n
        // [IfcStructuralLoadOrResult]
        foreach (IfcId id in Values)
        {
          // first is passed by reference so the helper can track whether a separator must precede
          // the next id.
          DebugIfcId(id, ref first);
        }
        System.Console.Write(")");
      }
      if (DebugListOpen(Locations, ref ds.firstAttrib))
      {
        // 1:n
        // [1:2]
        // [IfcLengthMeasure]
        bool first1 = true;
        foreach (ListOf_IfcLengthMeasure_1_2 loc in Locations)
        {
          // first1 puts a comma between sublists but not before the first one, so two sublists
          // print as (..), (..).
          if (!first1) System.Console.Write(", ");
          first1 = false;
          System.Console.Write("(");
          bool first2 = true;
          foreach (IfcLengthMeasure lngth in loc)
          {
            Core.IfcType.DebugType( lngth, ref first2 );
          }
          System.Console.Write(")");
        }
        System.Console.Write(")");
      }
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADCONFIGURATION";
    }

    public ListOf_IfcStructuralLoadOrResult_1_n Values
    {
      get { return values; }
    }

    public ListOf_ListOf_IfcLengthMeasure_1_n_1_2 Locations
    {
      get { return locations; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      // The base reader sees a nonzero level and so ends its last attribute with a comma, leaving
      // the record end to this class.
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      // Values is never the last attribute, so its list is always followed by a comma whatever the
      // nesting.
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, closingDelimiter))
      {
        values = new ListOf_IfcStructuralLoadOrResult_1_n();
        bool done = false;
        while (!done)
        {
          // The loop relies on ReadIfcId setting done at the end of the list; only ids that were
          // actually read are added.
          if (ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out IfcId item, ref done))
            values.Add(item);
        }
        rs.reader.ReadListEnd(closingDelimiter);
      }
      // Locations is the final attribute, so at top level its list is followed by the record's
      // closing parenthesis instead of a comma.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;

      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, closingDelimiter))
      {
        locations = new ListOf_ListOf_IfcLengthMeasure_1_n_1_2();
        bool done = false;
        while (!done)
        {
          // Assuming done first stops the loop when no further sublist opens; otherwise
          // ReadListEndList decides whether another follows. For ((1.,2.),(3.)) two sublists are
          // added, holding two values and one value.
          done = true;
          if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, closingDelimiter))
          {
            ListOf_IfcLengthMeasure_1_2 oo = new ListOf_IfcLengthMeasure_1_2();
            bool done1 = false;
            while (!done1)
            {
              if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out string value, ref done1))
              {
                oo.Add(new IfcLengthMeasure(value));
              }
            }
            locations.Add(oo);
            done = rs.reader.ReadListEndList( Step.RStepDelimiter.KommaParen );
          }
        }
        rs.reader.ReadListEnd(closingDelimiter); // in the last cycle we know it already
      }
    }
  }
}
