/*
 * Reads STEP entity records for stair types and structural analysis items into typed objects,
 * prints them for debugging and passes their attributes to a transfer target. Each class reads its
 * own attributes only after its base class has read the earlier ones. All three operations share
 * one nesting rule: a method raises the shared nesting counter around its call to the base and
 * lowers it afterwards, so only the call made on the outermost class sees zero. At zero, ReadStep
 * reads its last attribute with the delimiter that also consumes the closing parenthesis, DoDebug
 * ends the printed line, and TransferData opens and closes the entity record around everything its
 * base classes add. References to other entities are stored as ids and looked up through ifcDB
 * only when a Get method is called.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;


namespace DalneTra.Ifc4
{
    public class IfcStairFlightType : IfcBuildingElementType
    {
        /// <summary>
        /// Holds the enum's zero value until ReadStep parses a name. A failed parse also leaves
        /// zero, and TransferData treats zero as not set when IgnoreEnumsNotSet is true.
        /// </summary>
        IfcStairFlightTypeEnum predefinedType;

        /// <summary>
        /// Base attributes are printed first, with ds.nesting raised so the base does not end the
        /// line. This type's enum follows. Only the outermost call, back at nesting 0, writes the
        /// closing parenthesis and newline.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() => "IFCSTAIRFLIGHTTYPE";

        public IfcStairFlightTypeEnum PredefinedType { get => predefinedType;}

        /// <summary>
        /// Trace for a record read directly as this type: reader.nesting enters at 0 and is 1 while
        /// the base classes read their attributes with plain commas. It then returns to 0, so
        /// PredefinedType is read with KommaParen and the record's closing parenthesis is consumed
        /// here, by the last attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Enum.TryParse sets predefinedType to zero when the text matches no member, so an
            // unknown name silently becomes the default value and does not raise an error.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
                Enum.TryParse<IfcStairFlightTypeEnum>(s, out predefinedType);
        }

        /// <summary>
        /// At nesting 0 this is the outermost call. EntityBegin opens the record under TypeString,
        /// and a false result skips the whole entity. Base data is then written with nesting
        /// raised, so the base classes neither reopen nor close the record.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value is written unless the target ignores unset enums and the value is zero.
            // When IgnoreEnumsNotSet is false, the zero member's name is written as well.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Attached data and EntityEnd come after every attribute of every class in the chain.
            // They run exactly once, from the outermost call.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    /// <summary>
    /// Reads, prints and transfers in the same way as IfcStairFlightType, with IfcStairTypeEnum as
    /// its single attribute after the base-class ones.
    /// </summary>
    public class IfcStairType : IfcBuildingElementType
    {
        IfcStairTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() => "IFCSTAIRTYPE";

        public IfcStairTypeEnum PredefinedType { get => predefinedType;}

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
                Enum.TryParse<IfcStairTypeEnum>(s, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    /// <summary>
    /// Adds an optional DestabilizingLoad after the IfcStructuralActivity attributes. Its data is
    /// transferred only as part of a derived entity.
    /// </summary>
    public class IfcStructuralAction : IfcStructuralActivity
    {
        IfcBoolean destabilizingLoad;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(destabilizingLoad, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }


        public override string TypeString() => "IFCSTRUCTURALACTION";

        public IfcBoolean DestabilizingLoad => destabilizingLoad;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // DestabilizingLoad is optional, so when ReadNextAttrib reports no value the field
            // keeps its default. At nesting 0 this read also consumes the closing parenthesis.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string s))
                destabilizingLoad = new IfcBoolean(s);
        }

        /// <summary>
        /// Returns without writing anything when it is the outermost transfer, because it has no
        /// EntityBegin of its own. Inside a derived entity it calls the base without raising
        /// nesting, so IfcStructuralActivity also sees a nonzero value and writes its data.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);

            // Runs after the base call, so DestabilizingLoad follows GlobalOrLocal in the output.
            // This matches the order in which ReadStep reads them.
            TypeTransferData(ts, destabilizingLoad, "DestabilizingLoad");
        }
    }

    public class IfcStructuralActivity : IfcProduct
    {
        /// <summary>
        /// Id of the referenced load entity. GetAppliedLoad resolves it to an object.
        /// </summary>
        IfcId appliedLoad;
        IfcGlobalOrLocalEnum globalOrLocal;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(appliedLoad, ref ds.firstAttrib);
            DebugEnum(globalOrLocal.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }


        public override string TypeString() => "IFCSTRUCTURALACTIVITY";

        public IfcId AppliedLoad => appliedLoad;

        /// <summary>
        /// Looks the id up in ifcDB by DbId. Returns null when no id was read, and the as-cast also
        /// gives null when the stored entity is not an IfcStructuralLoad.
        /// </summary>
        public IfcStructuralLoad GetAppliedLoad()
        {
            if (appliedLoad == null)
                return null;
            return ifcDB.GetEntity(appliedLoad.DbId) as IfcStructuralLoad;
        }

        public IfcGlobalOrLocalEnum GlobalOrLocal => globalOrLocal;


        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // AppliedLoad is read with a plain comma before the delimiter check. GlobalOrLocal,
            // not AppliedLoad, is the last attribute and the only one that may close the record.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref appliedLoad);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
                Enum.TryParse<IfcGlobalOrLocalEnum>(s, out globalOrLocal);
        }

        /// <summary>
        /// Writes nothing at nesting 0. A derived class's call supplies the open record, and this
        /// method adds GlobalOrLocal after IfcProduct's data.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);

            if (!ts.IgnoreEnumsNotSet() || globalOrLocal != 0)
                ts.AddEnum("GlobalOrLocal", globalOrLocal.ToString("G"));
        }
    }

    public class IfcStructuralAnalysisModel : IfcSystem
    {
        IfcAnalysisModelTypeEnum predefinedType;
        IfcId orientationOf2DPlane;
        /// <summary>
        /// LoadedBy and HasResults stay null unless the record contains a list for them, so callers
        /// of these properties must handle null.
        /// </summary>
        SetOf_IfcStructuralLoadGroup_1_n loadedBy;
        SetOf_IfcStructuralResultGroup_1_n hasResults;
        IfcId sharedPlacement;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(orientationOf2DPlane, ref ds.firstAttrib);
            // first is reset before each list so element separators restart for that list.
            // ds.firstAttrib separately tracks the entity's attributes. The closing parenthesis is
            // printed only when DebugListOpen returned true.
            bool first = true;
            if (DebugListOpen(LoadedBy, ref ds.firstAttrib))
            {
                foreach (IfcId id in LoadedBy)
                    DebugIfcId(id, ref first);
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(HasResults, ref ds.firstAttrib))
            {
                foreach (IfcId id in HasResults)
                    DebugIfcId(id, ref first);
                Console.Write(")");
            }
            DebugIfcId(sharedPlacement, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALANALYSISMODEL";

        public IfcAnalysisModelTypeEnum PredefinedType => predefinedType;

        public IfcId OrientationOf2DPlane => orientationOf2DPlane;

        /// <summary>
        /// Uses the same lookup as the other Get methods: a null id gives null, and an entity that
        /// is not an IfcAxis2Placement3D also gives null.
        /// </summary>
        public IfcAxis2Placement3D GetOrientationOf2DPlane()
        {
            if (orientationOf2DPlane == null)
                return null;
            return ifcDB.GetEntity(orientationOf2DPlane.DbId) as IfcAxis2Placement3D;
        }

        public SetOf_IfcStructuralLoadGroup_1_n LoadedBy => loadedBy;

        public SetOf_IfcStructuralResultGroup_1_n HasResults => hasResults;

        public IfcId SharedPlacement => sharedPlacement;

        public IfcObjectPlacement GetSharedPlacement()
        {
            if (sharedPlacement == null)
                return null;
            return ifcDB.GetEntity(sharedPlacement.DbId) as IfcObjectPlacement;
        }

        /// <summary>
        /// Attributes are read in record order: PredefinedType, OrientationOf2DPlane, two optional
        /// lists, then SharedPlacement. All but SharedPlacement use a plain comma, because only the
        /// last attribute may consume the closing parenthesis at nesting 0.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
                Enum.TryParse<IfcAnalysisModelTypeEnum>(s, out predefinedType);

            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref orientationOf2DPlane);

            // Each element is read with KommaParen, and the loop runs until ReadIfcId sets eof. An
            // element that ReadIfcId does not report is skipped. ReadListEnd is then called with
            // delim, the delimiter expected after the list. A list written as absent leaves
            // loadedBy null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                loadedBy = new SetOf_IfcStructuralLoadGroup_1_n();
                bool eof = false;
                while (!eof)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref eof))
                        loadedBy.Add(id);
                }
                rs.reader.ReadListEnd(delim);
            }
            // Uses the same element loop as LoadedBy, filling a separate set. If both lists are
            // absent, both fields remain null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                hasResults = new SetOf_IfcStructuralResultGroup_1_n();
                bool eof = false;
                while (!eof)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref eof))
                        hasResults.Add(id);
                }
                rs.reader.ReadListEnd(delim);
            }

            // Only now is delim switched to KommaParen, for the final attribute. Switching earlier
            // would make a list or id consume the record's closing parenthesis.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref sharedPlacement);
        }

        /// <summary>
        /// Of this class's attributes, only PredefinedType is added to ts, after all base data. The
        /// record is then finished in the usual outermost-call order.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public class IfcStructuralConnection : IfcStructuralItem
    {
        IfcId appliedCondition;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(appliedCondition, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }


        public override string TypeString() => "IFCSTRUCTURALCONNECTION";

        public IfcId AppliedCondition => appliedCondition;

        public IfcBoundaryCondition GetAppliedCondition()
        {
            if (appliedCondition == null)
                return null;
            return ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition;
        }

        /// <summary>
        /// AppliedCondition is this class's only attribute, so it takes KommaParen when the record
        /// is read as this type directly. When IfcStructuralCurveConnection reads, nesting is 1
        /// here and a comma is used, because Axis follows.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref appliedCondition);
        }

        /// <summary>
        /// Writes nothing at nesting 0 and adds nothing of its own. It only forwards a derived call
        /// to IfcStructuralItem.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
        }
    }

    public class IfcStructuralConnectionCondition : IfcEntity
    {
        IfcLabel name;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }


        public override string TypeString() => "IFCSTRUCTURALCONNECTIONCONDITION";

        public IfcLabel Name => name;

        /// <summary>
        /// Does not call base.ReadStep, so reading starts at Name. As the only attribute, Name
        /// closes the record at nesting 0. With no TransferData override, transfer uses whatever
        /// IfcEntity provides.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string s))
                name = new IfcLabel(s);
        }
    }

    public class IfcStructuralCurveAction : IfcStructuralAction
    {
        IfcProjectedOrTrueLengthEnum projectedOrTrue;
        IfcStructuralCurveActivityTypeEnum predefinedType;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(projectedOrTrue.ToString("G"), ref ds.firstAttrib);
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALCURVEACTION";

        public IfcProjectedOrTrueLengthEnum ProjectedOrTrue => projectedOrTrue;

        public IfcStructuralCurveActivityTypeEnum PredefinedType => predefinedType;

        /// <summary>
        /// ProjectedOrTrue is optional and read with a comma. PredefinedType is required and last,
        /// so only it switches to KommaParen at nesting 0. The variable s is reused for both reads.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string s))
                Enum.TryParse<IfcProjectedOrTrueLengthEnum>(s, out projectedOrTrue);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s))
                Enum.TryParse<IfcStructuralCurveActivityTypeEnum>(s, out predefinedType);
        }

        /// <summary>
        /// Trace at ts.nesting 0: EntityBegin opens the record and nesting becomes 1.
        /// IfcStructuralAction passes its nesting check, and IfcStructuralActivity writes
        /// GlobalOrLocal before DestabilizingLoad is written. Nesting then drops to 0, both enums
        /// here follow, and TransferAttached and EntityEnd close the record.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // An absent optional ProjectedOrTrue leaves zero. It is then written only when
            // IgnoreEnumsNotSet is false.
            if (!ts.IgnoreEnumsNotSet() || projectedOrTrue != 0)
                ts.AddEnum("ProjectedOrTrue", projectedOrTrue.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public class IfcStructuralCurveConnection : IfcStructuralConnection
    {
        IfcId axis;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(axis, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALCURVECONNECTION";

        public IfcId Axis => axis;

        /// <summary>
        /// Resolves the Axis id through ifcDB. Returns null when the id is missing or the entity is
        /// not an IfcDirection.
        /// </summary>
        public IfcDirection GetAxis()
        {
            if (axis == null)
                return null;
            return ifcDB.GetEntity(axis.DbId) as IfcDirection;
        }

        /// <summary>
        /// Axis is required and last, so it takes KommaParen at nesting 0. AppliedCondition, read
        /// by the base while nesting is 1, uses a comma.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref axis);
        }

        /// <summary>
        /// Adds no attribute of its own. It only opens and closes the record, so the base classes
        /// take their nonzero-nesting path.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public class IfcStructuralCurveMember : IfcStructuralMember
    {
        IfcStructuralCurveMemberTypeEnum predefinedType;
        IfcId axis;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(axis, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALCURVEMEMBER";

        public IfcStructuralCurveMemberTypeEnum PredefinedType => predefinedType;

        public IfcId Axis => axis;

        public IfcDirection GetAxis()
        {
            if (axis == null)
                return null;
            return ifcDB.GetEntity(axis.DbId) as IfcDirection;
        }

        /// <summary>
        /// PredefinedType is read first with a comma, and Axis is read last. At nesting 0, Axis
        /// uses KommaParen and ends the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
                Enum.TryParse<IfcStructuralCurveMemberTypeEnum>(s, out predefinedType);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref axis);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public class IfcStructuralCurveMemberVarying : IfcStructuralCurveMember
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALCURVEMEMBERVARYING";

        /// <summary>
        /// Calls the base without raising reader.nesting, so IfcStructuralCurveMember sees the
        /// caller's nesting. At 0, its Axis read consumes the closing parenthesis, which fits
        /// because this type adds no attributes.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// Opens the record under this type's own name. IfcStructuralCurveMember then sees nesting
        /// 1 and writes its data without a second EntityBegin or EntityEnd.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public class IfcStructuralCurveReaction : IfcStructuralReaction
    {
        IfcStructuralCurveActivityTypeEnum predefinedType;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALCURVEREACTION";

        public IfcStructuralCurveActivityTypeEnum PredefinedType => predefinedType;

        /// <summary>
        /// Base IfcStructuralReaction attributes come first. PredefinedType is the only attribute
        /// of this class, so it is the one that may close the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
                Enum.TryParse<IfcStructuralCurveActivityTypeEnum>(s, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public class IfcStructuralItem : IfcProduct
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }


        public override string TypeString() => "IFCSTRUCTURALITEM";

        /// <summary>
        /// Passes reader.nesting through unchanged because it reads nothing itself. The choice of
        /// closing delimiter is left to whichever class in the chain reads the last attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// Writes nothing when it is the outermost call. Only derived calls with nonzero nesting
        /// reach IfcProduct's transfer.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
        }
    }

    public class IfcStructuralLinearAction : IfcStructuralCurveAction
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALLINEARACTION";

        /// <summary>
        /// Reader nesting is not raised here, so a record read as this type enters
        /// IfcStructuralCurveAction at 0. That class raises nesting to 1 for its bases and returns
        /// to 0, then reads ProjectedOrTrue with a comma and PredefinedType with KommaParen.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public class IfcStructuralLoad : IfcEntity
    {
        IfcLabel name;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }


        public override string TypeString() => "IFCSTRUCTURALLOAD";

        public IfcLabel Name => name;

        /// <summary>
        /// Does not call base.ReadStep. Its single optional Name closes the record at nesting 0,
        /// and a missing Name leaves the field at its default.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string s))
                name = new IfcLabel(s);
        }
    }

    public class IfcStructuralLoadCase : IfcStructuralLoadGroup
    {
        /// <summary>
        /// Optional, and stays null when the record has no list. TransferData checks for null
        /// before iterating.
        /// </summary>
        ListOf_IfcRatioMeasure_3_3 selfWeightCoefficients;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first = true;
            if (DebugListOpen(SelfWeightCoefficients, ref ds.firstAttrib))
            {
                foreach (IfcRatioMeasure val in SelfWeightCoefficients)
                    IfcType.DebugType(val, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }


        public override string TypeString() => "IFCSTRUCTURALLOADCASE";

        public ListOf_IfcRatioMeasure_3_3 SelfWeightCoefficients => selfWeightCoefficients;

        /// <summary>
        /// The list is the last attribute, so ReadListEnd receives KommaParen at nesting 0. Each
        /// element is read with KommaParen until eof marks the list's end, and every reported text
        /// becomes an IfcRatioMeasure in read order.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                selfWeightCoefficients = new ListOf_IfcRatioMeasure_3_3();
                bool eof = false;
                while (!eof)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string s, ref eof))
                        selfWeightCoefficients.Add(new IfcRatioMeasure(s));
                }
                rs.reader.ReadListEnd(delim);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Each coefficient is written under the same SelfWeightCoefficients name.
            if (selfWeightCoefficients != null)
                foreach (IfcRatioMeasure val in SelfWeightCoefficients)
                    TypeTransferData(ts, val, "SelfWeightCoefficients");
            // Attached data and EntityEnd follow the coefficients, so the record closes only after
            // all of them have been written.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
