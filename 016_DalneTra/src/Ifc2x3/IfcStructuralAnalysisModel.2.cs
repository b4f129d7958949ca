using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.9.2 Definitions of types

    // NOTE   The IfcStructuralAnalysisModel exists as an "internal container" to group all the structural representations pertaining to one structural analysis model.
    //        It is also used to define the concepts of a particular structural analysis, like the planar condition, or the analysis load groups.

    // HISTORY   New entity in IFC Release 2.0

    // IfcStructuralAnalysisModel = ENTITY
    //    SUBTYPE OF IfcSystem;
    //        PredefinedType     : IfcAnalysisModelTypeEnum;
    //        OrientationOf2DPlane   : OPTIONAL IfcAxis2Placement3D;
    //        LoadedBy       : OPTIONAL SET [1:?] OF IfcStructuralLoadGroup FOR LoadGroupFor;
    //        HasResults     : OPTIONAL SET [1:?] OF IfcStructuralResultGroup FOR ResultGroupFor;
    //    WHERE
    //        WR1 : SIZEOF(QUERY(temp <* USEDIN(SELF, 'IFC2X3.IFCRELASSIGNSTOGROUP.RELATEDOBJECTS') |
    //           (SIWTYPEOF(temp.RelatingGroup) = 'IFC2X3.IFCSTRUCTURALACTIVITYASSIGNMENT') AND
    //           ((temp.RelatingGroup.  s, 'IFC2X3.IFCSTRUCTURALACTIVITYASSIGNMENT')) < 2 ? TEXT='WR1: Structural activity can only be assigned to one structural analysis model';
    //    END_IfcStructuralAnalysisModel;

    public class IfcStructuralAnalysisModel : IfcSystem {
        /// <summary>
        /// Attributes are held in the order they appear in the entity's STEP record after the
        /// inherited ones; ReadStep fills them in exactly that order.
        /// </summary>
        IfcAnalysisModelTypeEnum predefinedType;
        IfcId orientationOf2DPlane;
        SetOf_IfcStructuralLoadGroup_1_n loadedBy;
        SetOf_IfcStructuralResultGroup_1_n hasResults;

        /// <summary>
        /// Nesting is raised around the base call so inherited parts print their attributes but not
        /// a closing parenthesis; only the outermost class ends the line.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(orientationOf2DPlane, ref ds.firstAttrib);
            // Items inside a list get their own first-item flag, so separators inside the list are
            // independent of the entity's attribute separators.
            bool firstAttrib = true;
            if (DebugListOpen(LoadedBy, ref ds.firstAttrib)) {
                foreach (IfcId ifcId in LoadedBy) {
                    DebugIfcId(ifcId, ref firstAttrib);                                           // Set of IfcStructuralLoadGroup
                }
                Console.Write(")");
            }
            // Reset so the second list starts without a leading separator, as the first did.
            firstAttrib = true;
            if (DebugListOpen(HasResults, ref ds.firstAttrib)) {
                foreach (IfcId ifcId in HasResults) {
                    DebugIfcId(ifcId, ref firstAttrib);                                           // Set of IfcStructuralResultGroup
                }
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALANALYSISMODEL";
        }

        // Properties specific for IfcStructuralAnalysisModel
        public IfcAnalysisModelTypeEnum PredefinedType {
            get { return predefinedType; }
        }

        public IfcId OrientationOf2DPlane {
            get { return orientationOf2DPlane; }
        }

        public IfcAxis2Placement3D GetOrientationOf2DPlane() {
            if (orientationOf2DPlane != null)
                return ifcDB.GetEntity(orientationOf2DPlane.DbId) as IfcAxis2Placement3D;
            return null;
        }

        public SetOf_IfcStructuralLoadGroup_1_n LoadedBy {
            get { return loadedBy; }
        }

        public SetOf_IfcStructuralResultGroup_1_n HasResults {
            get { return hasResults; }
        }

        /// <summary>
        /// Nesting is raised while the base reads so inherited attributes end with a plain comma;
        /// only the attribute read at nesting zero expects the closing parenthesis.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Every attribute but the last is followed by a comma, so Komma is used until the
            // final set.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // A value that does not match an enum name leaves predefinedType at its default,
            // because the TryParse result is ignored.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string vE))
                Enum.TryParse(vE, out predefinedType);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref orientationOf2DPlane);
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
                loadedBy = new SetOf_IfcStructuralLoadGroup_1_n();
                bool lastItem = false;
                // Items are separated by commas and the list ends with a parenthesis, hence
                // KommaParen for each item until the reader reports the last one.
                while (!lastItem) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcId, ref lastItem))
                        loadedBy.Add(ifcId);
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // HasResults is the last attribute, so at the outermost level its list is followed by
            // the record's closing parenthesis.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
                hasResults = new SetOf_IfcStructuralResultGroup_1_n();
                bool lastItem = false;
                while (!lastItem) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcId, ref lastItem))
                        hasResults.Add(ifcId);
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        /// <summary>
        /// At nesting zero this class opens and closes the export entity; when called from a
        /// subclass it only adds its attributes.
        /// </summary>
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // A value of zero counts as not set and is skipped when the transfer stage asks to
            // ignore unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum(nameof(PredefinedType), predefinedType.ToString("G"));
            // OrientationOf2DPlane, LoadedBy and HasResults are not passed to the export stage
            // here.
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
