/*
 * IFC 2x3 entity classes, each of which reads its own attributes from a STEP reader, prints them
 * for debugging and sends them to an IfcTransfer target. Each override calls the base class first,
 * so inherited attributes come before the class's own ones in the same order as in the STEP
 * record. Separate nesting counters on the reader, the debug struct and the transfer object are
 * raised around each base call. Work that must happen once per entity therefore runs only in the
 * outermost override, where the counter is 0: reading the last attribute with a closing-paren
 * delimiter, printing the closing paren, and beginning or ending an entity or property. Property
 * subclasses use ts.nestingProperty and PropertyBegin/PropertyEnd, gated by ts.TransferProperty(),
 * instead of EntityBegin/EntityEnd.
 */
using DalneTra.Ifc2x3.Enums;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Adds an identifier, a predefined type and an optional status to the attributes read by
    /// IfcControl.
    /// </summary>
    public class IfcProjectOrder : IfcControl
	{
		private IfcIdentifier iD;
		private IfcProjectOrderTypeEnum predefinedType;
		private IfcLabel status;

		/// <summary>
		/// Prints inherited attributes first, then this class's own, in STEP order; ds.firstAttrib
		/// is shared so separators continue across the base call.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Raising nesting keeps the base class from printing its own closing paren in the
			// middle of this entity's line.
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			IfcType.DebugType(iD, ref ds.firstAttrib);
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(status, ref ds.firstAttrib);
			// Only the most-derived override reaches here with nesting 0, so the line is closed
			// once.
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROJECTORDER"; }

		public IfcIdentifier ID { get { return iD; } }
		public IfcProjectOrderTypeEnum PredefinedType { get { return predefinedType; } }
		public IfcLabel Status { get { return status; } }

		/// <summary>
		/// The inherited attributes must be consumed first because the reader moves forward through
		/// the record.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			// With nesting raised, the base reads its last attribute with Komma, because this
			// class's attributes still follow it.
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
			// Every attribute but the last is followed by a comma.
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			string val;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
				iD = new IfcIdentifier(val);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out val))
				System.Enum.TryParse(val, out predefinedType);
			// At nesting 0 the final attribute ends the record, so either a comma or the closing
			// paren is accepted after it.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				status = new IfcLabel(val);
		}


		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity; if EntityBegin declines it, nothing is
			// transferred at all.
			if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
				return;
			// The base runs with nesting above 0, so it neither opens the entity again nor ends it
			// early.
			++ts.nesting;
			base.TransferData(ts);
			--ts.nesting;

			IfcBase.TypeTransferData(ts, iD, "ID");
			// For example, an unparsed type stays 0, and when IgnoreEnumsNotSet() is true the enum
			// is left out instead of being sent as its zero member.
			if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			IfcBase.TypeTransferData(ts, status, "Status");

			// Attached data and EntityEnd come after all attributes, from the outermost call only.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Adds a required list of relation ids and a predefined type to IfcControl's attributes.
    /// </summary>
    public class IfcProjectOrderRecord : IfcControl
	{
		/// <summary>
		/// Holds ids of the related entities, not the entities themselves.
		/// </summary>
		private ListOf_IfcRelAssignsToProjectOrder_1_n records;
		private IfcProjectOrderRecordTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			// The list items use their own first flag, so separators inside the parentheses do not
			// depend on ds.firstAttrib.
			bool first = true;
			if (IfcEntity.DebugListOpen(Records, ref ds.firstAttrib))
			{
				foreach (IfcId actual in Records)
				{
					DebugIfcId(actual, ref first);
				}
				// DebugListOpen printed the opening paren when it returned true, so this closes
				// the list.
				System.Console.Write(")");
			}
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROJECTORDERRECORD"; }

		public ListOf_IfcRelAssignsToProjectOrder_1_n Records { get { return records; } }
		public IfcProjectOrderRecordTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			string val;
			// ReadListBegin reports whether a list is present, and records stays null when it is
			// not.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				records = new ListOf_IfcRelAssignsToProjectOrder_1_n();
				bool last = false;
				// The loop ends only when ReadIfcId sets last; an item it does not report as read
				// is skipped and not added.
				while (!last)
				{
					IfcId actual;
					// Items are followed by a comma or by the list's closing paren, hence
					// KommaParen.
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out actual, ref last))
					{
						records.Add(actual);
					};
				}

				// Consumes the delimiter that follows the whole list, which is a comma because
				// predefinedType comes after it.
				rs.reader.ReadListEnd(delimiter);
			}
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out val))
				System.Enum.TryParse(val, out predefinedType);
		}


		public override void TransferData(IfcTransfer ts)
		{
			if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
				return;
			++ts.nesting;
			base.TransferData(ts);
			--ts.nesting;

			// Only the enum is sent here; the enum is omitted under the same rule as in
			// IfcProjectOrder.
			if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Has no attributes of its own, so reading and printing defer to IfcAnnotationCurveOccurrence.
    /// </summary>
    public class IfcProjectionCurve : IfcAnnotationCurveOccurrence
	{

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROJECTIONCURVE"; }


		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is not raised here: the base's last attribute is also this entity's last, so
			// it must see this call's nesting to pick KommaParen.
			base.ReadStep(rs);
		}

	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Like the projection curve, this adds only its STEP type name and entity framing to
    /// IfcFeatureElementAddition.
    /// </summary>
    public class IfcProjectionElement : IfcFeatureElementAddition
	{

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROJECTIONELEMENT"; }


		public override void ReadStep(IfcReadStruct rs)
		{
			// The base reads all attributes with this call's nesting, for the same reason as in
			// IfcProjectionCurve.
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
				return;
			++ts.nesting;
			base.TransferData(ts);
			--ts.nesting;

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Base for property entities, holding the name and optional description read at the start of
    /// their records.
    /// </summary>
    public class IfcProperty : IfcEntity
	{
		private IfcIdentifier name;
		private IfcText description;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				// Prints " ... " instead of a closing paren when it is itself the outermost
				// entity.
				System.Console.WriteLine(" ... ");
			};
		}

		public override string TypeString() { return "IFCPROPERTY"; }

		public IfcIdentifier Name { get { return name; } }
		public IfcText Description { get { return description; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			// No base ReadStep call, so name is the first attribute read from the record.
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			string val;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
				name = new IfcIdentifier(val);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				description = new IfcText(val);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// As the outermost entity it transfers nothing; it only adds data when reached from a
			// subclass with nesting raised.
			if (ts.nesting == 0)
				return;

			base.TransferData(ts);
			// Name is not sent here; the property subclasses in this document pass Name.Val to
			// PropertyBegin instead.
			IfcBase.TypeTransferData(ts, description, "Description");
		}


	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// A simple property carrying optional upper and lower bound values and an optional unit.
    /// </summary>
    public class IfcPropertyBoundedValue : IfcSimpleProperty
	{
		private IfcValue upperBoundValue;
		#region ifc lowerbound
		private IfcValue lowerBoundValue;
		#endregion
		private IfcUnit unit;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugSelect(upperBoundValue, ref ds.firstAttrib);
			DebugSelect(lowerBoundValue, ref ds.firstAttrib);
			DebugSelect(unit, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROPERTYBOUNDEDVALUE"; }

		public IfcValue UpperBoundValue { get { return upperBoundValue; } }
		public IfcValue LowerBoundValue { get { return lowerBoundValue; } }
		public IfcUnit Unit { get { return unit; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// Each value is read as either an entity id or a typed value and then wrapped in its
			// select type.
			IfcBase val;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out val))
				upperBoundValue = new IfcValue(val);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out val))
				lowerBoundValue = new IfcValue(val);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out val))
				unit = new IfcUnit(val);
		}


		public override void TransferData(IfcTransfer ts)
		{
			// When the target does not accept properties, the whole property is skipped.
			if (!ts.TransferProperty())
				return;
			// Only the outermost property call begins the property, giving its type and name; a
			// false result aborts the transfer.
			if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
				return;
			// With nestingProperty raised, the base calls add their attributes without beginning
			// or ending the property.
			++ts.nestingProperty;
			base.TransferData(ts);
			--ts.nestingProperty;

			IfcBase.SelectTransferData(ts, upperBoundValue, "UpperBoundValue");
			IfcBase.SelectTransferData(ts, lowerBoundValue, "LowerBoundValue");
			IfcBase.SelectTransferData(ts, unit, "Unit");
			if (ts.nestingProperty == 0)
				ts.PropertyEnd();
		}


	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Relates one constraint, stored as an id, to a required set of property ids, with an optional
    /// name and description.
    /// </summary>
    public class IfcPropertyConstraintRelationship : IfcEntity
	{
		private IfcId relatingConstraint;
		private SetOf_IfcProperty_1_n relatedProperties;
		private IfcLabel name;
		private IfcText description;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(relatingConstraint, ref ds.firstAttrib);
			bool first = true;
			if (IfcEntity.DebugListOpen(RelatedProperties, ref ds.firstAttrib))
			{
				foreach (IfcId actual in RelatedProperties)
				{
					DebugIfcId(actual, ref first);
				}
				System.Console.Write(")");
			}
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROPERTYCONSTRAINTRELATIONSHIP"; }

		public IfcId RelatingConstraint { get { return relatingConstraint; } }
		/// <summary>
		/// Resolves the stored id through ifcDB; the as cast yields null when the entity found is
		/// not an IfcConstraint.
		/// </summary>
		public IfcConstraint GetRelatingConstraint()
		{
			if (relatingConstraint != null)
				return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint;
			return null;
		}

		public SetOf_IfcProperty_1_n RelatedProperties { get { return relatedProperties; } }
		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// A reference, so it is read as an entity id into the field by ref rather than as
			// text.
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingConstraint);
			string val;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				relatedProperties = new SetOf_IfcProperty_1_n();
				bool last = false;
				while (!last)
				{
					IfcId actual;
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out actual, ref last))
					{
						relatedProperties.Add(actual);
					};
				}

				rs.reader.ReadListEnd(delimiter);
			}
			// Name is read with Komma because description always follows it.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				name = new IfcLabel(val);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				description = new IfcText(val);
		}


	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Adds only its STEP type name to IfcRoot.
    /// </summary>
    public class IfcPropertyDefinition : IfcRoot
	{

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			if (ds.nesting == 0)
			{
				System.Console.WriteLine(" ... ");
			};
		}

		public override string TypeString() { return "IFCPROPERTYDEFINITION"; }


		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Like IfcProperty, it transfers nothing when it is the outermost entity.
			if (ts.nesting == 0)
				return;

			base.TransferData(ts);
		}

	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Links a depending and a dependant property by id, with an optional name, description and
    /// expression text.
    /// </summary>
    public class IfcPropertyDependencyRelationship : IfcEntity
	{
		private IfcId dependingProperty;
		private IfcId dependantProperty;
		private IfcLabel name;
		private IfcText description;
		private IfcText expression;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(dependingProperty, ref ds.firstAttrib);
			DebugIfcId(dependantProperty, ref ds.firstAttrib);
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			IfcType.DebugType(expression, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROPERTYDEPENDENCYRELATIONSHIP"; }

		public IfcId DependingProperty { get { return dependingProperty; } }
		/// <summary>
		/// Returns null when no id was read, or when the resolved entity is not an IfcProperty.
		/// </summary>
		public IfcProperty GetDependingProperty()
		{
			if (dependingProperty != null)
				return ifcDB.GetEntity(dependingProperty.DbId) as IfcProperty;
			return null;
		}

		public IfcId DependantProperty { get { return dependantProperty; } }
		public IfcProperty GetDependantProperty()
		{
			if (dependantProperty != null)
				return ifcDB.GetEntity(dependantProperty.DbId) as IfcProperty;
			return null;
		}

		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }
		public IfcText Expression { get { return expression; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// Both references are required and read before the three optional text attributes.
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref dependingProperty);
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref dependantProperty);
			string val;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				name = new IfcLabel(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				description = new IfcText(val);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				expression = new IfcText(val);
		}


	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// A simple property whose values are a required list of selects plus an optional reference to
    /// an enumeration entity.
    /// </summary>
    public class IfcPropertyEnumeratedValue : IfcSimpleProperty
	{
		private ListOf_IfcValue_1_n enumerationValues;
		private IfcId enumerationReference;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			bool first = true;
			if (IfcEntity.DebugListOpen(EnumerationValues, ref ds.firstAttrib))
			{
				foreach (IfcValue actual in EnumerationValues)
				{
					DebugSelect(actual, ref first);
				}
				System.Console.Write(")");
			}
			DebugIfcId(enumerationReference, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROPERTYENUMERATEDVALUE"; }

		public ListOf_IfcValue_1_n EnumerationValues { get { return enumerationValues; } }
		public IfcId EnumerationReference { get { return enumerationReference; } }
		public IfcPropertyEnumeration GetEnumerationReference()
		{
			if (enumerationReference != null)
				return ifcDB.GetEntity(enumerationReference.DbId) as IfcPropertyEnumeration;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				enumerationValues = new ListOf_IfcValue_1_n();
				bool last = false;
				while (!last)
				{
					IfcBase actual;
					// Each list item may be an entity id or a typed value; every item read is
					// wrapped as an IfcValue.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out actual, ref last))
					{
						enumerationValues.Add(new IfcValue(actual));
					};
				}

				rs.reader.ReadListEnd(delimiter);
			}
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// The enumeration reference is the last attribute, so it uses the delimiter chosen
			// from the nesting.
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref enumerationReference);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (!ts.TransferProperty())
				return;
			if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
				return;
			ts.nestingProperty++;
			base.TransferData(ts);
			ts.nestingProperty--;

			// The null check covers a record in which no list was read; each value is sent under
			// the same attribute name.
			if (enumerationValues != null)
				foreach (IfcValue actual in EnumerationValues)
					IfcBase.SelectTransferData(ts, actual, "EnumerationValues");
			if (ts.nestingProperty == 0)
				ts.PropertyEnd();
		}

	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Holds a named list of allowed values and an optional unit, read with no base attributes
    /// before them.
    /// </summary>
    public class IfcPropertyEnumeration : IfcEntity
	{
		private IfcLabel name;
		private ListOf_IfcValue_1_n enumerationValues;
		#region ifc unit
		private IfcUnit unit;
		#endregion

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			IfcType.DebugType(name, ref ds.firstAttrib);
			bool first = true;
			if (IfcEntity.DebugListOpen(EnumerationValues, ref ds.firstAttrib))
			{
				foreach (IfcValue actual in EnumerationValues)
				{
					DebugSelect(actual, ref first);
				}
				System.Console.Write(")");
			}
			DebugSelect(unit, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROPERTYENUMERATION"; }

		public IfcLabel Name { get { return name; } }
		public ListOf_IfcValue_1_n EnumerationValues { get { return enumerationValues; } }
		public IfcUnit Unit { get { return unit; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			string val;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
				name = new IfcLabel(val);
			// corrVal is used first for each list item and then for the unit.
			IfcBase corrVal;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				enumerationValues = new ListOf_IfcValue_1_n();
				bool last = false;
				while (!last)
				{
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out corrVal, ref last))
					{
						enumerationValues.Add(new IfcValue(corrVal));
					};
				}

				rs.reader.ReadListEnd(delimiter);
			}
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// The unit is the last attribute and is wrapped in IfcUnit only when one was read.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out corrVal))
				unit = new IfcUnit(corrVal);
		}


	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// A simple property with a required list of values and an optional unit.
    /// </summary>
    public class IfcPropertyListValue : IfcSimpleProperty
	{
		private ListOf_IfcValue_1_n listValues;
		private IfcUnit unit;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			bool first = true;
			if (IfcEntity.DebugListOpen(ListValues, ref ds.firstAttrib))
			{
				foreach (IfcValue actual in ListValues)
				{
					DebugSelect(actual, ref first);
				}
				System.Console.Write(")");
			}
			DebugSelect(unit, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROPERTYLISTVALUE"; }

		public ListOf_IfcValue_1_n ListValues { get { return listValues; } }
		public IfcUnit Unit { get { return unit; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// actual serves both the list loop and the unit that follows it.
			IfcBase actual;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				listValues = new ListOf_IfcValue_1_n();
				bool last = false;
				while (!last)
				{
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out actual, ref last))
					{
						listValues.Add(new IfcValue(actual));
					};
				}

				rs.reader.ReadListEnd(delimiter);
			}
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out actual))
				unit = new IfcUnit(actual);
		}


		public override void TransferData(IfcTransfer ts)
		{
			if (!ts.TransferProperty())
				return;
			if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
				return;
			ts.nestingProperty++;
			base.TransferData(ts);
			ts.nestingProperty--;

			// Values are sent one by one under the name "ListValues"; the unit follows them.
			if (listValues != null)
				foreach (IfcValue actual in ListValues)
					IfcBase.SelectTransferData(ts, actual, "ListValues");
			IfcBase.SelectTransferData(ts, unit, "Unit");

			if (ts.nestingProperty == 0)
				ts.PropertyEnd();
		}

	}
}



namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// A simple property with an optional usage name and a required reference to another object.
    /// </summary>
    public class IfcPropertyReferenceValue : IfcSimpleProperty
	{
		private IfcLabel usageName;
		private IfcObjectReferenceSelect propertyReference;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			IfcType.DebugType(usageName, ref ds.firstAttrib);
			DebugSelect(propertyReference, ref ds.firstAttrib);
			if (ds.nesting == 0)
			{
				System.Console.WriteLine(")");
			};
		}

		public override string TypeString() { return "IFCPROPERTYREFERENCEVALUE"; }

		public IfcLabel UsageName { get { return usageName; } }
		public IfcObjectReferenceSelect PropertyReference { get { return propertyReference; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			string val;
			// Usage name is optional but not last, so it keeps the Komma delimiter.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				usageName = new IfcLabel(val);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			IfcBase corrVal;
			// The reference ends the record, so it gets the KommaParen delimiter at nesting 0.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out corrVal))
				propertyReference = new IfcObjectReferenceSelect(corrVal);
		}


		public override void TransferData(IfcTransfer ts)
		{
			if (!ts.TransferProperty())
				return;
			// As in the other property subclasses, only the outermost call begins the property and
			// later ends it.
			if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
				return;
			ts.nestingProperty++;
			base.TransferData(ts);
			ts.nestingProperty--;

			IfcBase.TypeTransferData(ts, usageName, "UsageName");
			IfcBase.SelectTransferData(ts, propertyReference, "PropertyReference");

			if (ts.nestingProperty == 0)
				ts.PropertyEnd();
		}


	}
}
