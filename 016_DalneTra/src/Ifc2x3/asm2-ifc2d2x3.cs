/*
 * Defines IFC 2x3 entity classes. Each class reads its attributes from a STEP record, prints them
 * for debugging, and resolves its references through the entity database. A derived class lets its
 * base read and print first, then handles its own attributes in record order, so the field order
 * in ReadStep and DoDebug must match the record layout. A nesting counter is raised around each
 * base call so that only the most derived class closes the record: it reads its last attribute
 * with the KommaParen delimiter and prints the final parenthesis. References to other entities are
 * kept as IfcId values and become typed objects only when a Get method looks them up by DbId and
 * casts with as.
 */
using System;
using System.Collections.Generic;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	/// <summary>
	/// ReadStep makes no base call, so the record starts with componentOfTotal; DoDebug still lets
	/// the base print first.
	/// </summary>
	public class IfcAppliedValueRelationship : IfcEntity
	{
		// Attributes

		private IfcId							componentOfTotal;
		/// <summary>
		/// Holds IfcId references taken from a STEP list; stays null when ReadListBegin reports no
		/// list at this position.
		/// </summary>
		private SetOf_IfcAppliedValue_1_n		components;
		/// <summary>
		/// Keeps the enum's default value when no enum token is read or the token does not parse.
		/// </summary>
		private IfcArithmeticOperatorEnum		arithmeticOperator;
		private IfcLabel						name;
		private IfcText							description;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting around the base call stops the base from writing the closing
			// parenthesis; only the call that runs at nesting 0 writes it, after every attribute.
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			// ds.firstAttrib is passed by reference to every attribute call, so the base and this
			// class share one running flag across the whole record.
			DebugIfcId(this.componentOfTotal, ref ds.firstAttrib);

			// The list items get their own flag, so their first-item state is separate from the
			// attribute-level flag.
			bool first = true;
			// DebugListOpen decides whether the list is printed at all; when it returns true, the
			// items follow and this method writes the list's closing parenthesis itself.
			if (this.DebugListOpen(this.Components, ref ds.firstAttrib))
			{
				// Each element is printed as a raw entity reference, not as a resolved
				// IfcAppliedValue.
				foreach (IfcId item in (IEnumerable<IfcId>)this.Components)
				{
					DebugIfcId(item, ref first);
				}
				Console.Write(")");
			}

			// The G format prints the enum by its member name rather than its numeric value.
			DebugEnum(this.arithmeticOperator.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(this.name, ref ds.firstAttrib);
			IfcType.DebugType(this.description, ref ds.firstAttrib);

			// Only the outermost DoDebug ends the line, so a caller that raised nesting gets no
			// early close.
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAPPLIEDVALUERELATIONSHIP";
		}

		public IfcId	ComponentOfTotal	{ get { return this.componentOfTotal; } }
		/// <summary>
		/// Looks up the stored reference in the entity database; returns null when componentOfTotal
		/// is null, or when the entity found is not an IfcAppliedValue and the as cast fails.
		/// </summary>
		public IfcAppliedValue GetComponentOfTotal()
		{
			if (this.componentOfTotal != null) return this.ifcDB.GetEntity(this.componentOfTotal.DbId) as IfcAppliedValue;
			return null;
		}

		public SetOf_IfcAppliedValue_1_n Components { get { return this.components; } }

		public IfcArithmeticOperatorEnum ArithmeticOperator { get { return this.arithmeticOperator; } }

		public IfcLabel	Name	{ get { return this.name; } }

		public IfcText	Description	{ get { return this.description; } }

		/// <summary>
		/// Reads attributes in STEP order: componentOfTotal, components, arithmeticOperator, name,
		/// description. Every attribute but the last uses the Komma delimiter.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.componentOfTotal);
			{
				// When no list begins here, components stays null and the item loop never runs.
				if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
				{
					this.components = new SetOf_IfcAppliedValue_1_n();
					bool end = false;
					while (!end)
					{
						IfcId id;
						// Items are read with KommaParen because each one is followed either by a
						// comma or by the list's closing parenthesis. The loop ends only when
						// ReadIfcId sets end. An item for which it returns false is skipped, but
						// reading goes on.
						if (this.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref end))
						{
							this.components.Add(id);
						}
					}
					// Uses the attribute-level delimiter, which is still Komma here because more
					// attributes follow the list.
					rs.reader.ReadListEnd(delimiter);
				}
			}
			{
				string type;
				if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out type))
				{
					IfcArithmeticOperatorEnum enumt;
					// The TryParse result is ignored, so a token that does not parse leaves enumt
					// at its default value, and that value is stored.
					Enum.TryParse(type, out enumt);
					this.arithmeticOperator = enumt;
				}
			}
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.name = new IfcLabel(type);
			}
			// At nesting 0 this class is the outermost reader, so the last attribute must be
			// followed by the record's closing parenthesis. When a subclass calls in with nesting
			// raised, a comma follows instead.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.description = new IfcText(type);
			}
		}
	}

	/// <summary>
	/// Reads seven attributes with no base call, so the record starts with description.
	/// </summary>
	public class IfcApproval : IfcEntity
	{
		// Attributes

		private IfcText					description;
		private IfcDateTimeSelect		approvalDateTime;
		private IfcLabel				approvalStatus;
		private IfcLabel				approvalLevel;
		private IfcText					approvalQualifier;
		private IfcLabel				name;
		private IfcIdentifier			identifier;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			IfcType.DebugType(this.description, ref ds.firstAttrib);
			DebugSelect(this.approvalDateTime, ref ds.firstAttrib);
			IfcType.DebugType(this.approvalStatus, ref ds.firstAttrib);
			IfcType.DebugType(this.approvalLevel, ref ds.firstAttrib);
			IfcType.DebugType(this.approvalQualifier, ref ds.firstAttrib);
			IfcType.DebugType(this.name, ref ds.firstAttrib);
			IfcType.DebugType(this.identifier, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAPPROVAL";
		}

		public IfcText	Description	{ get { return this.description; } }

		public IfcDateTimeSelect	ApprovalDateTime	{ get { return this.approvalDateTime; } }

		public IfcLabel				ApprovalStatus		{ get { return this.approvalStatus; } }

		public IfcLabel				ApprovalLevel		{ get { return this.approvalLevel; } }

		public IfcText				ApprovalQualifier	{ get { return this.approvalQualifier; } }

		public IfcLabel				Name				{ get { return this.name; } }

		public IfcIdentifier		Identifier			{ get { return this.identifier; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.description = new IfcText(type);
			}
			{
				IfcBase	type;
				// The date/time attribute can be either an entity reference or an inline typed
				// value; whichever one ReadNextIfcIdOrNamedType returns is wrapped in
				// IfcDateTimeSelect.
				if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out type)) this.approvalDateTime = new IfcDateTimeSelect(type);
			}
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.approvalStatus = new IfcLabel(type);
			}
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.approvalLevel = new IfcLabel(type);
			}
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.approvalQualifier = new IfcText(type);
			}
			{
				string type;
				// name and the final identifier are read as Required, while description, status,
				// level and qualifier are Optional.
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out type)) this.name = new IfcLabel(type);
			}
			// identifier is the last attribute, so at the outermost level it alone is read with
			// KommaParen.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out type)) this.identifier = new IfcIdentifier(type);
			}
		}
	}

	public class IfcApprovalActorRelationship : IfcEntity
	{
		// Attributes

		private IfcActorSelect				actor;
		private IfcId						approval;
		private IfcId						role;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			// actor is a select and is printed through DebugSelect; approval and role are printed
			// as plain references.
			DebugSelect(this.actor, ref ds.firstAttrib);
			DebugIfcId(this.approval, ref ds.firstAttrib);
			DebugIfcId(this.role, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAPPROVALACTORRELATIONSHIP";
		}

		public IfcActorSelect	Actor	{ get { return this.actor; } }

		public IfcId	Approval	{ get { return this.approval; } }
		/// <summary>
		/// Returns null when approval is null or does not resolve to an IfcApproval.
		/// </summary>
		public IfcApproval GetApproval()
		{
			if (this.approval != null) return this.ifcDB.GetEntity(this.approval.DbId) as IfcApproval;
			return null;
		}

		public IfcId	Role	{ get { return this.role; } }
		/// <summary>
		/// Returns null when role is null or the entity found is not an IfcActorRole.
		/// </summary>
		public IfcActorRole GetRole()
		{
			if (this.role != null) return this.ifcDB.GetEntity(this.role.DbId) as IfcActorRole;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			{
				IfcBase	type;
				// actor can hold a reference or a named type, and either one is wrapped in
				// IfcActorSelect.
				if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out type)) this.actor = new IfcActorSelect(type);
			}
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.approval);
			// role is last, so only role can take KommaParen, and only when this is the outermost
			// reader.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.role);
		}
	}

	public class IfcApprovalPropertyRelationship : IfcEntity
	{
		// Attributes

		private SetOf_IfcProperty_1_n		approvedProperties;
		private IfcId						approval;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			bool first = true;
			// Prints the approved properties as raw references, with their own first flag for
			// separators between items.
			if (this.DebugListOpen(this.ApprovedProperties, ref ds.firstAttrib))
			{
				foreach (IfcId item in (IEnumerable<IfcId>)this.ApprovedProperties)
				{
					DebugIfcId(item, ref first);
				}
				Console.Write(")");
			}

			DebugIfcId(this.approval, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAPPROVALPROPERTYRELATIONSHIP";
		}

		public SetOf_IfcProperty_1_n ApprovedProperties { get { return this.approvedProperties; } }

		public IfcId	Approval	{ get { return this.approval; } }
		public IfcApproval GetApproval()
		{
			if (this.approval != null) return this.ifcDB.GetEntity(this.approval.DbId) as IfcApproval;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			{
				// If no list begins here, approvedProperties stays null and ApprovedProperties
				// returns null.
				if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
				{
					this.approvedProperties = new SetOf_IfcProperty_1_n();
					bool end = false;
					while (!end)
					{
						IfcId id;
						if (this.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref end))
						{
							this.approvedProperties.Add(id);
						}
					}
					// The list is closed with Komma because approval still follows in the record.
					rs.reader.ReadListEnd(delimiter);
				}
			}
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.approval);
		}
	}

	public class IfcApprovalRelationship : IfcEntity
	{
		// Attributes

		private IfcId				relatedApproval;
		private IfcId				relatingApproval;
		private IfcText				description;
		private IfcLabel			name;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			DebugIfcId(this.relatedApproval, ref ds.firstAttrib);
			DebugIfcId(this.relatingApproval, ref ds.firstAttrib);
			IfcType.DebugType(this.description, ref ds.firstAttrib);
			IfcType.DebugType(this.name, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAPPROVALRELATIONSHIP";
		}

		public IfcId	RelatedApproval	{ get { return this.relatedApproval; } }
		public IfcApproval GetRelatedApproval()
		{
			if (this.relatedApproval != null) return this.ifcDB.GetEntity(this.relatedApproval.DbId) as IfcApproval;
			return null;
		}

		public IfcId	RelatingApproval	{ get { return this.relatingApproval; } }
		public IfcApproval GetRelatingApproval()
		{
			if (this.relatingApproval != null) return this.ifcDB.GetEntity(this.relatingApproval.DbId) as IfcApproval;
			return null;
		}

		public IfcText	Description	{ get { return this.description; } }

		public IfcLabel	Name	{ get { return this.name; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			// related is read before relating to match the STEP attribute order; swapping these
			// two lines would swap the two references.
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.relatedApproval);
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.relatingApproval);
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.description = new IfcText(type);
			}
			// name is the last attribute and Required; at nesting 0 it consumes the record's
			// closing parenthesis.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out type)) this.name = new IfcLabel(type);
			}
		}
	}

	/// <summary>
	/// Adds one attribute, outerCurve, after the attributes its IfcProfileDef base reads and
	/// prints.
	/// </summary>
	public class IfcArbitraryClosedProfileDef : IfcProfileDef
	{
		// Attributes

		private IfcId					outerCurve;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			DebugIfcId(this.outerCurve, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCARBITRARYCLOSEDPROFILEDEF";
		}

		public IfcId	OuterCurve	{ get { return this.outerCurve; } }
		/// <summary>
		/// Returns null when outerCurve is null or resolves to an entity that is not an IfcCurve.
		/// </summary>
		public IfcCurve GetOuterCurve()
		{
			if (this.outerCurve != null) return this.ifcDB.GetEntity(this.outerCurve.DbId) as IfcCurve;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising nesting makes the base read its own last attribute with Komma, because
			// outerCurve still follows in the same record.
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			// Example: read directly, nesting is 0 and outerCurve closes the record with
			// KommaParen. Read from IfcArbitraryProfileDefWithVoids, nesting is 1, so outerCurve
			// uses Komma and the inner curve list closes the record.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.outerCurve);
		}
	}

	public class IfcArbitraryOpenProfileDef : IfcProfileDef
	{
		// Attributes

		private IfcId					curve;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			DebugIfcId(this.curve, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCARBITRARYOPENPROFILEDEF";
		}

		public IfcId	Curve	{ get { return this.curve; } }
		/// <summary>
		/// The cast is to IfcBoundedCurve, so a reference to any other kind of entity gives null.
		/// </summary>
		public IfcBoundedCurve GetCurve()
		{
			if (this.curve != null) return this.ifcDB.GetEntity(this.curve.DbId) as IfcBoundedCurve;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// The base reads its attributes at raised nesting, so curve is the only attribute here
			// that can close the record.
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.curve);
		}
	}

	/// <summary>
	/// Extends the closed profile with a list of inner curves, read after outerCurve.
	/// </summary>
	public class IfcArbitraryProfileDefWithVoids : IfcArbitraryClosedProfileDef
	{
		// Attributes

		private SetOf_IfcCurve_1_n		innerCurves;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			// With nesting raised, the whole base chain prints its attributes without the closing
			// parenthesis; this method adds it after the inner curves.
			base.DoDebug (ref ds);
			ds.nesting--;

			bool first = true;
			if (this.DebugListOpen(this.InnerCurves, ref ds.firstAttrib))
			{
				foreach (IfcId item in (IEnumerable<IfcId>)this.InnerCurves)
				{
					DebugIfcId(item, ref first);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCARBITRARYPROFILEDEFWITHVOIDS";
		}

		public SetOf_IfcCurve_1_n InnerCurves { get { return this.innerCurves; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			// The list is this class's only and last attribute, so at nesting 0 the ReadListEnd
			// below uses KommaParen to consume the record's closing parenthesis.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			{
				if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
				{
					this.innerCurves = new SetOf_IfcCurve_1_n();
					bool end = false;
					while (!end)
					{
						IfcId id;
						// Items always use KommaParen whatever the nesting; only the delimiter
						// after the list changes with nesting.
						if (this.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref end))
						{
							this.innerCurves.Add(id);
						}
					}
					rs.reader.ReadListEnd(delimiter);
				}
			}
		}
	}
	
	/// <summary>
	/// Adds nine attributes after its IfcGroup base. Most of them are references that are resolved
	/// on request into cost values, a person or a calendar date.
	/// </summary>
	public class IfcAsset : IfcGroup
	{
		// Attributes

		private IfcIdentifier				assetID;
		private IfcId						originalValue;
		private IfcId						currentValue;
		private IfcId						totalReplacementCost;
		/// <summary>
		/// owner and user are select values that can hold either a reference or a typed value.
		/// </summary>
		private IfcActorSelect				owner;
		private IfcActorSelect				user;
		private IfcId						responsiblePerson;
		private IfcId						incorporationDate;
		private IfcId						depreciatedValue;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			IfcType.DebugType(this.assetID, ref ds.firstAttrib);
			DebugIfcId(this.originalValue, ref ds.firstAttrib);
			DebugIfcId(this.currentValue, ref ds.firstAttrib);
			DebugIfcId(this.totalReplacementCost, ref ds.firstAttrib);
			DebugSelect(this.owner, ref ds.firstAttrib);
			DebugSelect(this.user, ref ds.firstAttrib);
			DebugIfcId(this.responsiblePerson, ref ds.firstAttrib);
			DebugIfcId(this.incorporationDate, ref ds.firstAttrib);
			DebugIfcId(this.depreciatedValue, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCASSET";
		}

		public IfcIdentifier	AssetID	{ get { return this.assetID; } }

		public IfcId	OriginalValue	{ get { return this.originalValue; } }
		/// <summary>
		/// All four cost getters cast to IfcCostValue, so a reference to an entity of another type
		/// returns null.
		/// </summary>
		public IfcCostValue GetOriginalValue()
		{
			if (this.originalValue != null) return this.ifcDB.GetEntity(this.originalValue.DbId) as IfcCostValue;
			return null;
		}

		public IfcId	CurrentValue	{ get { return this.currentValue; } }
		public IfcCostValue GetCurrentValue()
		{
			if (this.currentValue != null) return this.ifcDB.GetEntity(this.currentValue.DbId) as IfcCostValue;
			return null;
		}

		public IfcId	TotalReplacementCost	{ get { return this.totalReplacementCost; } }
		public IfcCostValue GetTotalReplacementCost()
		{
			if (this.totalReplacementCost != null) return this.ifcDB.GetEntity(this.totalReplacementCost.DbId) as IfcCostValue;
			return null;
		}

		public IfcActorSelect	Owner	{ get { return this.owner; } }

		public IfcActorSelect	User	{ get { return this.user; } }

		public IfcId	ResponsiblePerson	{ get { return this.responsiblePerson; } }
		public IfcPerson GetResponsiblePerson()
		{
			// Returns null when responsiblePerson is null or does not resolve to an IfcPerson.
			if (this.responsiblePerson != null) return this.ifcDB.GetEntity(this.responsiblePerson.DbId) as IfcPerson;
			return null;
		}

		public IfcId	IncorporationDate	{ get { return this.incorporationDate; } }
		public IfcCalendarDate GetIncorporationDate()
		{
			if (this.incorporationDate != null) return this.ifcDB.GetEntity(this.incorporationDate.DbId) as IfcCalendarDate;
			return null;
		}

		public IfcId	DepreciatedValue	{ get { return this.depreciatedValue; } }
		public IfcCostValue GetDepreciatedValue()
		{
			if (this.depreciatedValue != null) return this.ifcDB.GetEntity(this.depreciatedValue.DbId) as IfcCostValue;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			{
				string type;
				// assetID is read right after the base attributes, which were read at raised
				// nesting and so ended with a comma.
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out type)) this.assetID = new IfcIdentifier(type);
			}
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.originalValue);
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.currentValue);
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.totalReplacementCost);
			{
				IfcBase	type;
				if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out type)) this.owner = new IfcActorSelect(type);
			}
			{
				IfcBase	type;
				if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out type)) this.user = new IfcActorSelect(type);
			}
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.responsiblePerson);
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.incorporationDate);
			// Only depreciatedValue, the last of the nine, closes the record at nesting 0.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.depreciatedValue);
		}

		/// <summary>
		/// Transfers this entity and its base chain as one entity. Only the outermost call opens
		/// and closes it, and it returns without transferring anything if EntityBegin refuses.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Of this class's own attributes, only assetID, owner and user are passed on here; the
			// IfcId references are not transferred by this method.
			this.TypeTransferData(ts, this.assetID, "AssetID");
			this.SelectTransferData(ts, this.owner, "Owner");
			this.SelectTransferData(ts, this.user, "User");
			if (ts.nesting == 0)
			{
				// Attached data is transferred once, by the outermost call, just before the entity
				// is closed.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	/// <summary>
	/// Appends four length attributes for the top flange and the centre of gravity after the
	/// I-shape attributes its base reads.
	/// </summary>
	public class IfcAsymmetricIShapeProfileDef : IfcIShapeProfileDef
	{
		// Attributes

		private IfcPositiveLengthMeasure		topFlangeWidth;
		private IfcPositiveLengthMeasure		topFlangeThickness;
		private IfcPositiveLengthMeasure		topFlangeFilletRadius;
		private IfcPositiveLengthMeasure		centreOfGravityInY;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			IfcType.DebugType(this.topFlangeWidth, ref ds.firstAttrib);
			IfcType.DebugType(this.topFlangeThickness, ref ds.firstAttrib);
			IfcType.DebugType(this.topFlangeFilletRadius, ref ds.firstAttrib);
			IfcType.DebugType(this.centreOfGravityInY, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCASYMMETRICISHAPEPROFILEDEF";
		}

		public IfcPositiveLengthMeasure	TopFlangeWidth	{ get { return this.topFlangeWidth; } }

		public IfcPositiveLengthMeasure	TopFlangeThickness	{ get { return this.topFlangeThickness; } }

		public IfcPositiveLengthMeasure	TopFlangeFilletRadius	{ get { return this.topFlangeFilletRadius; } }

		public IfcPositiveLengthMeasure	CentreOfGravityInY	{ get { return this.centreOfGravityInY; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			// The base reads the I-shape attributes at raised nesting, so they end with commas and
			// the flange values can follow.
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			{
				string type;
				// Only topFlangeWidth is Required. The other three are Optional, and one that is
				// absent leaves its field unassigned.
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out type)) this.topFlangeWidth = new IfcPositiveLengthMeasure(type);
			}
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.topFlangeThickness = new IfcPositiveLengthMeasure(type);
			}
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.topFlangeFilletRadius = new IfcPositiveLengthMeasure(type);
			}
			// centreOfGravityInY is last, so it closes the record when this class is the outermost
			// reader.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			{
				string type;
				if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out type)) this.centreOfGravityInY = new IfcPositiveLengthMeasure(type);
			}
		}
	}

	/// <summary>
	/// Adds an optional axis direction after the attributes read by the IfcPlacement base.
	/// </summary>
	public class IfcAxis1Placement : IfcPlacement
	{
		// Attributes

		private IfcId					axis;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			DebugIfcId(this.axis, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAXIS1PLACEMENT";
		}

		public IfcId	Axis	{ get { return this.axis; } }
		public IfcDirection GetAxis()
		{
			// Returns null when axis is null or the entity found is not an IfcDirection.
			if (this.axis != null) return this.ifcDB.GetEntity(this.axis.DbId) as IfcDirection;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// axis is Optional and is the only attribute of this class, so it is the one that can
			// close the record.
			this.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.axis);
		}
	}

	/// <summary>
	/// Adds an optional reference direction after the IfcPlacement base attributes.
	/// </summary>
	public class IfcAxis2Placement2D : IfcPlacement
	{
		// Attributes

		private IfcId					refDirection;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			DebugIfcId(this.refDirection, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAXIS2PLACEMENT2D";
		}

		public IfcId	RefDirection	{ get { return this.refDirection; } }
		public IfcDirection GetRefDirection()
		{
			if (this.refDirection != null) return this.ifcDB.GetEntity(this.refDirection.DbId) as IfcDirection;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// refDirection is Optional; when it is absent, GetRefDirection returns null.
			this.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.refDirection);
		}
	}

	/// <summary>
	/// Reads axis and then refDirection after the base placement; both are Optional.
	/// </summary>
	public class IfcAxis2Placement3D : IfcPlacement
	{
		// Attributes

		private IfcId					axis;
		private IfcId					refDirection;

		// Methoden

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;

			DebugIfcId(this.axis, ref ds.firstAttrib);
			DebugIfcId(this.refDirection, ref ds.firstAttrib);

			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string	TypeString()
		{
			return	"IFCAXIS2PLACEMENT3D";
		}

		public IfcId	Axis	{ get { return this.axis; } }
		public IfcDirection GetAxis()
		{
			if (this.axis != null) return this.ifcDB.GetEntity(this.axis.DbId) as IfcDirection;
			return null;
		}

		public IfcId	RefDirection	{ get { return this.refDirection; } }
		public IfcDirection GetRefDirection()
		{
			if (this.refDirection != null) return this.ifcDB.GetEntity(this.refDirection.DbId) as IfcDirection;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;

			RStepDelimiter	delimiter	= RStepDelimiter.Komma;

			// axis always uses Komma because refDirection follows it; only refDirection can take
			// KommaParen.
			this.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.axis);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			this.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.refDirection);
		}
	}
}
