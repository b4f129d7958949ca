/*
 * Holds one shape aspect read from STEP text: a list of shape model references, an optional name
 * and description, a required logical flag, and an optional select that links the aspect to a
 * product representation. ReadStep consumes these attributes in that fixed order and DoDebug
 * prints them in the same order, so both must change together. List entries are kept as ids and
 * the last attribute as a select wrapper.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// An IfcShapeAspect represents a specific aspect of a product shape. An IfcShapeAspect may function as one of the following: a) a product component, b) a non-product related geometric aspect, e.g. datum feature.
    /// 
    /// </summary>
    public class IfcShapeAspect : IfcEntity
    {
        // attributes
        ListOf_IfcShapeModel_1_n shapeRepresentations = null; //1:n
        IfcLabel name = null;
        IfcText description = null;
        IfcLogical productDefinitional;
        IfcProductRepresentationSelect partOfProductDefinitionShape = null;


        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The list gets its own separator flag, so the first element is printed without a
            // leading comma, whatever ds.firstAttrib holds.
            bool first = true;
            if (DebugListOpen(ShapeRepresentations, ref ds.firstAttrib))
            {
                foreach (IfcId ifcid in ShapeRepresentations)
                {
                    DebugIfcId(ifcid, ref first);
                }
                // Closes the parenthesis that DebugListOpen opened; it is written only when the
                // list was opened.
                Console.Write(")");
            }
            DebugType(name, ref ds.firstAttrib);
            DebugType(description, ref ds.firstAttrib);
            DebugType(productDefinitional, ref ds.firstAttrib);
            DebugSelect(partOfProductDefinitionShape, ref ds.firstAttrib);

            // Only the outermost call ends the entity line; a subclass calls this with nesting
            // raised and prints its own attributes first.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSHAPEASPECT"; }

        /// <summary>
        /// Link to one or more shape representations that describe the same shape aspect in different representation contexts.
        /// </summary>
        public ListOf_IfcShapeModel_1_n ShapeRepresentations => shapeRepresentations;
        public IfcLabel Name => name;
        public IfcText Description => description;
        public IfcLogical ProductDefinitional => productDefinitional;
        public IfcProductRepresentationSelect PartOfProductDefinitionShape => partOfProductDefinitionShape;

        /// <summary>
        /// Does not call base.ReadStep, so the shape list is the first attribute taken from the
        /// reader.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter end = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required,  end))
            {
                shapeRepresentations = new ListOf_IfcShapeModel_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    // Elements end in a comma or a closing parenthesis, and the loop runs until
                    // ReadIfcId sets listEnd; only ids it reports as read are added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcId, ref listEnd))
                    {
                        shapeRepresentations.Add(ifcId);
                    }
                }
                // Consumes the comma that follows the closed list.
                rs.reader.ReadListEnd(end);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out string stepString))
            {
                name = new IfcLabel(stepString);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out stepString))
            {
                description = new IfcText(stepString);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, end, out stepString))
            {
                productDefinitional = new IfcLogical(stepString);
            }
            // At nesting 0 this is the entity's last attribute, so its value ends in a comma or
            // the closing parenthesis rather than in a comma only.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, end, out IfcBase taggedItem))
            {
                partOfProductDefinitionShape = new IfcProductRepresentationSelect(taggedItem);
            }
        }
    }
}
