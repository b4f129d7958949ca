/*
 * Reads and prints a metric constraint's benchmark enum, optional value-source label and
 * select-typed data value, each after the inherited constraint attributes.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcMetric : IfcConstraint
	{
		IfcBenchmarkEnum benchmark;
		IfcLabel valueSource;
		IfcMetricValueSelect dataValue;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugEnum(benchmark.ToString("G"), ref ds.firstAttrib);
			
			IfcType.DebugType(valueSource, ref ds.firstAttrib);
			DebugSelect(dataValue, ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCMETRIC";
		}

		public IfcBenchmarkEnum Benchmark
		{
			get { return benchmark; }
		}

		public IfcLabel ValueSource
		{
			get { return valueSource; }
		}

		public IfcMetricValueSelect DataValue
		{
			get { return dataValue; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// Only the last attribute may end the entity, so the first two are read with a plain
			// comma delimiter and del is switched after them.
			RStepDelimiter del = RStepDelimiter.Komma;
			
			string s;
			
			if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out s))
			{
				Enum.TryParse<IfcBenchmarkEnum>(s, out benchmark);
			}

			if ( rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out s))
			{
				valueSource = new IfcLabel(s);
			}
			
			IfcBase s2;
			
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
			// The data value may be an entity reference or a named typed value, and whatever
			// ReadNextIfcIdOrNamedType returns is wrapped in the select. A failed read leaves
			// dataValue untouched.
			if ( ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out s2))
			{
				
				dataValue = new IfcMetricValueSelect(s2);
			}
			
		}
	}
}
