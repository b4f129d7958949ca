/*
 * Reads, debug-prints and transfers a pile: a building element with a required predefined type and
 * an optional construction type. Inherited attributes go first through the base class with the
 * nesting counter raised. The outermost transfer call opens the entity, writes both enums,
 * attaches related data and closes it.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPile : IfcBuildingElement 
    {
		private IfcPileTypeEnum predefinedType;
		private IfcPileConstructionEnum constructionType;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcEntity.DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(")");
            }
		}

		public override string TypeString()
        {
			return "IFCPILE";
		}

		public IfcPileTypeEnum PredefinedType { get { return predefinedType; } }
		public IfcPileConstructionEnum ConstructionType { get { return constructionType; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			string sbuf;
			// If the token does not name a member, Enum.TryParse leaves the enum's default value
			// in the field.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out sbuf))
				System.Enum.TryParse(sbuf, out predefinedType);

			// Construction type is the last attribute, so at nesting 0 it is read up to the
			// closing parenthesis.
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out sbuf))
				System.Enum.TryParse(sbuf, out constructionType);

		}

		public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting==0)
            {
                if (!ts.EntityBegin(TypeString())) return;
            }

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
            // Each enum is skipped only when the transfer ignores unset enums and the value is
            // NOTDEFINED; every other combination writes it.
            if ((!ts.IgnoreEnumsNotSet())||(predefinedType!=IfcPileTypeEnum.NOTDEFINED))
            {
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if ((!ts.IgnoreEnumsNotSet())||(constructionType!=IfcPileConstructionEnum.NOTDEFINED))
            {
				ts.AddEnum("ConstructionType", constructionType.ToString("G"));
            }

            if (ts.nesting==0)
            {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
    }
}
