using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// An IfcAsset is an item that may have a financial value and may have a maintenance history.
	/// </summary>
	public class IfcAsset : IfcGroup {
	    private IfcIdentifier identification;
	    private IfcId originalValue;
	    private IfcId currentValue;
	    private IfcId totalReplacementCost;
	    private IfcActorSelect owner;
	    private IfcActorSelect user;
	    private IfcId responsiblePerson;
	    private IfcDate incorporationDate;
	    private IfcId depreciatedValue;
	    
        // constructor
        public IfcAsset() {
	    }
	    
	    /// <summary>
	    /// Prints this entity's attributes after the inherited ones; raising nesting around the
	    /// base call tells each base level it is not the outermost, so only this level closes the
	    /// line.
	    /// </summary>
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            IfcType.DebugType(identification, ref ds.firstAttrib); // debug print to console
            DebugIfcId(originalValue, ref ds.firstAttrib); // in Base class
            DebugIfcId(currentValue, ref ds.firstAttrib); // in Base class
            DebugIfcId(totalReplacementCost, ref ds.firstAttrib); // in Base class
            DebugSelect(owner, ref ds.firstAttrib); // in Base class
            DebugSelect(user, ref ds.firstAttrib); // in Base class
            DebugIfcId(responsiblePerson, ref ds.firstAttrib); // in Base class
            IfcType.DebugType(incorporationDate, ref ds.firstAttrib); // debug print to console
            DebugIfcId(depreciatedValue, ref ds.firstAttrib); // in Base class
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(")");
	    }
	    
	    public override string TypeString() {
	        return "IFCASSET";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Full name of belonging type.
	    /// </summary>
	    public IfcIdentifier Identification { get { return identification; } }
	    ///<summary>
	    /// The total original financial value of the Asset.
	    /// </summary>
	    public IfcId OriginalValue { get { return originalValue; } }
	    /// <summary>
	    /// Resolves the stored id through the entity database; the result is null when the id is
	    /// absent or when the entity found is not an IfcCostValue.
	    /// </summary>
	    public IfcCostValue GetOriginalValue() { return OriginalValue != null ?
				ifcDB.GetEntity(OriginalValue.DbId) as IfcCostValue : null; }

	    ///<summary>
	    /// The current financial value of the Asset.
	    /// </summary>
	    public IfcId CurrentValue { get { return currentValue; } }
	    public IfcCostValue GetCurrentValue() { return CurrentValue != null ?
				ifcDB.GetEntity(CurrentValue.DbId) as IfcCostValue : null; }

	    ///<summary>
	    /// The current total financial value required to replace the Asset.
	    /// </summary>
	    public IfcId TotalReplacementCost { get { return totalReplacementCost; } }
	    public IfcCostValue GetTotalReplacementCost() { return TotalReplacementCost != null ?
				ifcDB.GetEntity(TotalReplacementCost.DbId) as IfcCostValue : null; }

	    ///<summary>
	    /// Owner of the Asset
	    /// </summary>
	    public IfcActorSelect Owner { get { return owner; } }
	    ///<summary>
	    /// User of the Asset
	    /// </summary>
	    public IfcActorSelect User { get { return user; } }
	    ///<summary>
	    /// The person responsible for the Asset
	    /// </summary>
	    public IfcId ResponsiblePerson { get { return responsiblePerson; } }
	    /// <summary>
	    /// Null when no responsible person is set or when the referenced entity is not an
	    /// IfcPerson.
	    /// </summary>
	    public IfcPerson GetResponsiblePerson() { return ResponsiblePerson != null ?
				ifcDB.GetEntity(ResponsiblePerson.DbId) as IfcPerson : null; }

	    ///<summary>
	    /// The incorporation date (year, month, day) of the Asset. This may be a computed or an actual date.
	    /// </summary>
	    public IfcDate IncorporationDate { get { return incorporationDate; } }
	    ///<summary>
	    /// The current depreciate financial value of the Asset.
	    /// </summary>
	    public IfcId DepreciatedValue { get { return depreciatedValue; } }
	    public IfcCostValue GetDepreciatedValue() { return DepreciatedValue != null ?
				ifcDB.GetEntity(DepreciatedValue.DbId) as IfcCostValue : null; }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            // Nesting is raised while the base reads its attributes, so the base level keeps a
            // plain comma after its last attribute and only the outermost level expects the
            // closing paren.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var sticky = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out string sd))
                identification = new IfcIdentifier(sd);
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref originalValue); // read Id
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref currentValue); // read Id
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref totalReplacementCost); // read Id
	        // Owner and User may be either an entity reference or a simple named value, so the
	        // base reads either form before wrapping it in the select.
	        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, sticky, out IfcBase bs)) // read either Id or simple value
	            owner = new IfcActorSelect(bs);
	        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, sticky, out bs)) // read either Id or simple value
	            user = new IfcActorSelect(bs);
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref responsiblePerson); // read Id
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sticky, out sd))
                incorporationDate = new IfcDate(sd);
            // Only the outermost class ends the entity, so the last attribute may be followed by
            // the closing paren; a subclass reading after this one still needs a comma here.
            if (rs.reader.nesting == 0)
                sticky = RStepDelimiter.KommaParen;
	        // Attribute order must match the STEP record exactly; moving this read before the
	        // delimiter switch would leave the closing paren unread.
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref depreciatedValue); // read Id
        }
	    
	    /// <summary>
	    /// At the outermost level the entity is opened first and the whole transfer is skipped when
	    /// EntityBegin refuses it.
	    /// </summary>
	    public override void TransferData(IfcTransfer ts) {
	        if(ts.nesting==0) if (!ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
	        // start type specific attributes
            TypeTransferData(ts, identification, "Identification");
            // Only Identification, Owner, User and IncorporationDate are passed on in this method;
            // the id-valued attributes are not.
            SelectTransferData(ts, owner, "Owner");
            SelectTransferData(ts, user, "User");
            TypeTransferData(ts, incorporationDate, "IncorporationDate");
            // finish entity, if required
	        if (ts.nesting == 0) {
	            // Attached data is sent only once, by the outermost level, just before the entity
	            // is closed.
	            TransferAttached(ts);
	            ts.EntityEnd();
	        }
	    }
	    
	}
}
