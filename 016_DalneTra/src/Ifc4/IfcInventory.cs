/*
 * Inventory group extended with a predefined type, a jurisdiction actor, responsible persons, a
 * last update date, and references to current and original cost values. ReadStep parses these six
 * attributes in that order after the inherited group attributes, each as Optional. The Get methods
 * resolve the two cost references through ifcDB. DoDebug prints every field, while TransferData
 * adds the type and passes jurisdiction and date to SelectTransferData and TypeTransferData after
 * the base attributes.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcInventory : IfcGroup
  {
		private IfcInventoryTypeEnum predefinedType;
		private IfcActorSelect jurisdiction;
		private SetOf_IfcPerson_1_n responsiblePersons;
		private IfcDate lastUpdateDate;
		private IfcId currentValue;
		private IfcId originalValue;

		#region class implementations

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			DebugSelect(jurisdiction, ref ds.firstAttrib);

			// Persons are separated by their own firstId flag inside the list. The list and its
			// closing parenthesis are written only when DebugListOpen returns true.
			if (DebugListOpen(ResponsiblePersons, ref ds.firstAttrib))
			{
        var firstId = true;
				foreach (var ind in ResponsiblePersons) DebugIfcId(ind, ref firstId);
				Console.Write(")");
			}

			IfcType.DebugType(lastUpdateDate, ref ds.firstAttrib);

			DebugIfcId(currentValue, ref ds.firstAttrib);

			DebugIfcId(originalValue, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return mTypeString;
		}

		#endregion

		#region specific attributes

		public IfcInventoryTypeEnum PredefinedType { get { return predefinedType; } }

		public IfcActorSelect Jurisdiction { get { return jurisdiction; } }

    public SetOf_IfcPerson_1_n ResponsiblePersons { get { return responsiblePersons; } }

    public IfcDate LastUpdateDate { get { return lastUpdateDate; } }

    public IfcId CurrentValue { get { return currentValue; } }
    /// <summary>
    /// Returns null if currentValue was not read or if the entity stored under its DbId is not an
    /// IfcCostValue.
    /// </summary>
    public IfcCostValue? GetCurrentValue()
    {
      if (currentValue != null) return ifcDB.GetEntity(currentValue.DbId) as IfcCostValue;
      return null;
    }

    public IfcId OriginalValue { get { return originalValue; } }
    /// <summary>
    /// Same lookup for originalValue: null when no id was read or the entity is not an
    /// IfcCostValue.
    /// </summary>
    public IfcCostValue? GetOriginalValue()
    {
      if (originalValue != null) return ifcDB.GetEntity(originalValue.DbId) as IfcCostValue;
      return null;
    }

    #endregion

		#region specific methods

		#endregion

		public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      var delim = RStepDelimiter.Komma;
      // delim stays Komma for the first five attributes, which never end the entity; only
      // originalValue may take KommaParen.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string s))
				Enum.TryParse(s, out predefinedType);

			// Jurisdiction may be an entity reference or a named type. The result is wrapped in
			// IfcActorSelect only when the read succeeds.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out IfcBase? i))
				jurisdiction = new IfcActorSelect(i!);

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
        responsiblePersons = new SetOf_IfcPerson_1_n();
				var done = false;
        while (!done)
        {
          // Each person reference is read until ReadIfcId sets done. The set is created as soon as
          // the list opens, so it stays empty if no id is returned.
          if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref done))
            responsiblePersons.Add(id);
        }
        rs.reader.ReadListEnd(delim);
			}

			// The date is kept as the raw string wrapped in IfcDate.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
				lastUpdateDate = new IfcDate(s);

			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref currentValue);

			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref originalValue);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (!ts.IgnoreEnumsNotSet() || predefinedType > IfcInventoryTypeEnum.not_set) ts.AddEnum("PredefinedType", predefinedType.ToString());

			SelectTransferData(ts, jurisdiction, "Jurisdiction");

			TypeTransferData(ts, lastUpdateDate, "LastUpdateDate");

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

		public const string mTypeString = "IFCINVENTORY";
		public IfcInventory(){}
	}
}
