/*
 * Adds two required booleans, an optional identifier, an optional transform reference and an
 * optional identifier list to the inherited presentation attributes. ReadStep reads them in that
 * order after the base attributes, and only the list, being last, may take the closing
 * parenthesis. The transform is held as an id and resolved through the entity database on request.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceTexture
    public class IfcSurfaceTexture : IfcPresentationItem {

        private IfcBoolean repeatS;
        private IfcBoolean repeatT;
        private IfcIdentifier mode;
        private IfcId textureTransform;
        private ListOf_IfcIdentifier_1_n parameter;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(repeatS, ref ds.firstAttrib);
            IfcType.DebugType(repeatT, ref ds.firstAttrib);
            IfcType.DebugType(mode, ref ds.firstAttrib);
            DebugIfcId(textureTransform, ref ds.firstAttrib);
            // The list elements use their own separator flag, starting fresh after the preceding
            // attributes.
            bool isFirst = true;
            if (IfcEntity.DebugListOpen(Parameter, ref ds.firstAttrib)) {
                foreach (var a_Parameter in Parameter) {
                    IfcType.DebugType(a_Parameter, ref isFirst);
                }
                Console.Write(")");
            }
            // At the outermost level, the line ends with " ... " rather than a closing
            // parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
         }

        public override string TypeString() {
            return "IFCSURFACETEXTURE";
        }

        public IfcBoolean RepeatS {
            get { return repeatS; }
        }

        public IfcBoolean RepeatT {
            get { return repeatT; }
        }

        public IfcIdentifier Mode {
            get { return mode; }
        }

        public IfcId TextureTransform {
            get { return textureTransform; }
        }

        /// <summary>
        /// Null if no transform id was read or the stored entity is not a 2D transformation
        /// operator.
        /// </summary>
        public IfcCartesianTransformationOperator2D GetTextureTransform() {
            if (textureTransform != null)
                return ifcDB.GetEntity(textureTransform.DbId) as Ifc4.IfcCartesianTransformationOperator2D;
            return null;
        }

        public ListOf_IfcIdentifier_1_n Parameter {
            get { return parameter; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string stringValue;
            // Both booleans are required; each is built from the raw attribute text only if the
            // read returns true.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out stringValue)) {
                repeatS = new IfcBoolean(stringValue);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out stringValue)) {
                repeatT = new IfcBoolean(stringValue);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out stringValue)) {
                mode = new IfcIdentifier(stringValue);
            }
            // The transform is optional and still not last, so it keeps the plain comma delimiter.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref textureTransform);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // An absent list leaves the parameter field as it was; otherwise a new list is filled
            // element by element until the reader sets listEnd.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
                parameter = new ListOf_IfcIdentifier_1_n();
                bool listEnd = false;
                while (!listEnd) {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out stringValue, ref listEnd)) {
                        parameter.Add(new IfcIdentifier(stringValue));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        } 
    }
}
