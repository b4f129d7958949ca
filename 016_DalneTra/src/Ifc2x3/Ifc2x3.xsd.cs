/*
 * Defines typed collection wrappers, one class per element type and name, that hold the items of
 * multi-valued fields. They come in two kinds. Classes deriving from SetOfIfcBase or ListOfIfcBase
 * keep their own private List of one element type, fill it through Add, and hand it out through
 * IEnumerable<T> and IEnumerable, so callers can use collection initializers and foreach loops
 * with them. Classes deriving from ListOf_IfcIds or SetOf_IfcIds declare no members and get
 * everything they can do from those bases. No class here shares state with another, and each
 * instance owns its own list.
 */
namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Holds IfcFillAreaStyleTileShapeSelect values in the order they are added. Because it
    /// implements IEnumerable and has a public Add, it can be filled with a collection initializer:
    /// new SetOf_IfcFillAreaStyleTileShapeSelect_1_n { a, b } becomes two Add calls, a first and
    /// then b.
    /// </summary>
    public class SetOf_IfcFillAreaStyleTileShapeSelect_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcFillAreaStyleTileShapeSelect>
    {
            
        /// <summary>
        /// The backing store is created with the instance, so it is never null and a fresh object
        /// enumerates as empty. It is private, so Add is the only code in this class that writes to
        /// it.
        /// </summary>
        private System.Collections.Generic.List<IfcFillAreaStyleTileShapeSelect> liste = new System.Collections.Generic.List<IfcFillAreaStyleTileShapeSelect>();
    
        /// <summary>
        /// Appends at the end without checking for duplicates or size. Adding the same value twice
        /// makes it appear twice when enumerated, and a null, if the type admits one, is stored
        /// like any other item.
        /// </summary>
        public void Add(IfcFillAreaStyleTileShapeSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        /// <summary>
        /// This is an explicit interface implementation. foreach over this class still works
        /// because the compiler falls back to IEnumerable&lt;T&gt;, but calling GetEnumerator on a
        /// variable of the class type needs a cast to the interface first. The List enumerator
        /// throws InvalidOperationException if Add runs while an enumeration is in progress.
        /// </summary>
        System.Collections.Generic.IEnumerator<IfcFillAreaStyleTileShapeSelect> System.Collections.Generic.IEnumerable<IfcFillAreaStyleTileShapeSelect>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        /// <summary>
        /// Non-generic path for code that only knows IEnumerable. It walks the same list as the
        /// generic path, so both see the same items in the same order.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Same layout as the tile shape wrapper above, here for IfcGeometricSetSelect. Instances keep
    /// separate lists, so adding to one never shows up in another.
    /// </summary>
    public class SetOf_IfcGeometricSetSelect_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcGeometricSetSelect>
    {
            
        private System.Collections.Generic.List<IfcGeometricSetSelect> liste = new System.Collections.Generic.List<IfcGeometricSetSelect>();
    
        /// <summary>
        /// Insertion order is kept: after Add(a) and then Add(b), enumeration yields a and then b.
        /// </summary>
        public void Add(IfcGeometricSetSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcGeometricSetSelect> System.Collections.Generic.IEnumerable<IfcGeometricSetSelect>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Declares no members of its own. Whatever it can store or enumerate comes from ListOf_IfcIds,
    /// so any change in behaviour belongs in that base.
    /// </summary>
    public class ListOf_IfcGridAxis_1_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Empty subclass of SetOf_IfcIds. As a distinct type, an instance cannot be passed where a
    /// sibling subclass such as SetOf_IfcOrganization_1_n is declared, even though both have
    /// identical members.
    /// </summary>
    public class SetOf_IfcPerson_1_n : SetOf_IfcIds
    {
    }
    
    public class ListOf_IfcIrregularTimeSeriesValue_1_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Wrapper for IfcValue items. The list starts empty, so enumerating before any Add yields
    /// nothing rather than failing.
    /// </summary>
    public class ListOf_IfcValue_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcValue>
    {
            
        private System.Collections.Generic.List<IfcValue> liste = new System.Collections.Generic.List<IfcValue>();
    
        public void Add(IfcValue ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcValue> System.Collections.Generic.IEnumerable<IfcValue>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class SetOf_IfcLibraryReference_1_n : SetOf_IfcIds
    {
    }
    
    /// <summary>
    /// Holds IfcPlaneAngleMeasure items and returns them exactly as added. The class does no unit
    /// conversion or range handling of its own.
    /// </summary>
    public class ListOf_IfcPlaneAngleMeasure_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcPlaneAngleMeasure>
    {
            
        private System.Collections.Generic.List<IfcPlaneAngleMeasure> liste = new System.Collections.Generic.List<IfcPlaneAngleMeasure>();
    
        public void Add(IfcPlaneAngleMeasure ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcPlaneAngleMeasure> System.Collections.Generic.IEnumerable<IfcPlaneAngleMeasure>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Keeps IfcLuminousIntensityDistributionMeasure items in call order. The operations this class
    /// defines itself are appending and enumerating.
    /// </summary>
    public class ListOf_IfcLuminousIntensityDistributionMeasure_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcLuminousIntensityDistributionMeasure>
    {
            
        private System.Collections.Generic.List<IfcLuminousIntensityDistributionMeasure> liste = new System.Collections.Generic.List<IfcLuminousIntensityDistributionMeasure>();
    
        public void Add(IfcLuminousIntensityDistributionMeasure ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcLuminousIntensityDistributionMeasure> System.Collections.Generic.IEnumerable<IfcLuminousIntensityDistributionMeasure>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class ListOf_IfcLightDistributionData_1_n : ListOf_IfcIds
    {
    }
    
    public class ListOf_IfcMaterialLayer_1_n : ListOf_IfcIds
    {
    }
    
    public class ListOf_IfcMaterial_1_n : ListOf_IfcIds
    {
    }
    
    public class SetOf_IfcRelaxation_1_n : SetOf_IfcIds
    {
    }
    
    /// <summary>
    /// IfcText items are kept in Add order. Nothing here sorts, trims or merges them, so equal
    /// texts added twice are enumerated twice.
    /// </summary>
    public class ListOf_IfcText_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcText>
    {
            
        private System.Collections.Generic.List<IfcText> liste = new System.Collections.Generic.List<IfcText>();
    
        public void Add(IfcText ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcText> System.Collections.Generic.IEnumerable<IfcText>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class ListOf_IfcActorRole_1_n : ListOf_IfcIds
    {
    }
    
    public class ListOf_IfcAddress_1_n : ListOf_IfcIds
    {
    }
    
    public class SetOf_IfcOrganization_1_n : SetOf_IfcIds
    {
    }
    
    /// <summary>
    /// Because it implements IEnumerable&lt;IfcLabel&gt;, LINQ methods such as Count() work on it.
    /// They get their answer by walking the whole list through the generic enumerator below.
    /// </summary>
    public class ListOf_IfcLabel_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcLabel>
    {
            
        private System.Collections.Generic.List<IfcLabel> liste = new System.Collections.Generic.List<IfcLabel>();
    
        public void Add(IfcLabel ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcLabel> System.Collections.Generic.IEnumerable<IfcLabel>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Same pattern for IfcBinary. This class sets no limit on how many items Add accepts.
    /// </summary>
    public class ListOf_IfcBinary_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcBinary>
    {
            
        private System.Collections.Generic.List<IfcBinary> liste = new System.Collections.Generic.List<IfcBinary>();
    
        public void Add(IfcBinary ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcBinary> System.Collections.Generic.IEnumerable<IfcBinary>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Empty subclass, like the other ListOf_IfcIds children. The digits in its name are not read
    /// by any code in this class.
    /// </summary>
    public class ListOf_IfcCartesianPoint_3_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Wrapper for IfcLayeredItem values. Enumeration returns them in the order of the Add calls,
    /// with repeats kept.
    /// </summary>
    public class SetOf_IfcLayeredItem_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcLayeredItem>
    {
            
        private System.Collections.Generic.List<IfcLayeredItem> liste = new System.Collections.Generic.List<IfcLayeredItem>();
    
        public void Add(IfcLayeredItem ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcLayeredItem> System.Collections.Generic.IEnumerable<IfcLayeredItem>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Has the same body as SetOf_IfcPresentationStyleSelect_1_n below. The two are separate types,
    /// so one cannot be assigned to a variable of the other, and items have to be re-added one by
    /// one to move between them.
    /// </summary>
    public class SetOf_IfcPresentationStyleSelect_0_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcPresentationStyleSelect>
    {
            
        private System.Collections.Generic.List<IfcPresentationStyleSelect> liste = new System.Collections.Generic.List<IfcPresentationStyleSelect>();
    
        public void Add(IfcPresentationStyleSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcPresentationStyleSelect> System.Collections.Generic.IEnumerable<IfcPresentationStyleSelect>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Behaves the same as the class above for the same element type. Which of the two applies
    /// depends only on the declared type the caller chooses.
    /// </summary>
    public class SetOf_IfcPresentationStyleSelect_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcPresentationStyleSelect>
    {
            
        private System.Collections.Generic.List<IfcPresentationStyleSelect> liste = new System.Collections.Generic.List<IfcPresentationStyleSelect>();
    
        public void Add(IfcPresentationStyleSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcPresentationStyleSelect> System.Collections.Generic.IEnumerable<IfcPresentationStyleSelect>.GetEnumerator() 
        {
            // The enumerator is taken fresh from the list on each call, so two loops running at
            // once each start at the first item.
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class ListOf_IfcRepresentation_1_n : ListOf_IfcIds
    {
    }
    
    public class SetOf_IfcRepresentationContext_1_n : SetOf_IfcIds
    {
    }
    
    public class ListOf_IfcRelAssignsToProjectOrder_1_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Add takes one IfcReal at a time. Filling it from an array of n values needs n calls, because
    /// this class defines no bulk add.
    /// </summary>
    public class ListOf_IfcReal_2_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcReal>
    {
            
        private System.Collections.Generic.List<IfcReal> liste = new System.Collections.Generic.List<IfcReal>();
    
        public void Add(IfcReal ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcReal> System.Collections.Generic.IEnumerable<IfcReal>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Empty subclass of ListOf_IfcIds. It has no constructor of its own, so it is built through
    /// whatever constructor the base makes available.
    /// </summary>
    public class ListOf_IfcTimeSeriesValue_1_n : ListOf_IfcIds
    {
    }
    
    public class ListOf_IfcSectionReinforcementProperties_1_n : ListOf_IfcIds
    {
    }
    
    public class SetOf_IfcObjectDefinition_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcRoot_1_n : SetOf_IfcIds
    {
    }
    
    /// <summary>
    /// An empty instance is an ordinary state here: a foreach over it ends at once without entering
    /// the loop body.
    /// </summary>
    public class ListOf_IfcInteger_0_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcInteger>
    {
            
        private System.Collections.Generic.List<IfcInteger> liste = new System.Collections.Generic.List<IfcInteger>();
    
        public void Add(IfcInteger ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcInteger> System.Collections.Generic.IEnumerable<IfcInteger>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class SetOf_IfcElement_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcProduct_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcCovering_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcObject_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcDistributionControlElement_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcSpatialStructureElement_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcRepresentationItem_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcReinforcementBarProperties_1_n : SetOf_IfcIds
    {
    }
    
    /// <summary>
    /// Declares nothing, so code that needs to tell it apart from other ListOf_IfcIds children must
    /// test for this exact type.
    /// </summary>
    public class ListOf_IfcProfileDef_2_n : ListOf_IfcIds
    {
    }
    
    public class ListOf_IfcAxis2Placement3D_2_n : ListOf_IfcIds
    {
    }
    
    public class ListOf_IfcShapeModel_1_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Wrapper for IfcShell values with the same append-and-enumerate behaviour as the wrappers
    /// above. No shell is checked or changed on the way in.
    /// </summary>
    public class SetOf_IfcShell_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcShell>
    {
            
        private System.Collections.Generic.List<IfcShell> liste = new System.Collections.Generic.List<IfcShell>();
    
        public void Add(IfcShell ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcShell> System.Collections.Generic.IEnumerable<IfcShell>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Empty subclass of ListOf_IfcIds. The class body places no limit of its own on how many items
    /// it holds.
    /// </summary>
    public class ListOf_IfcSoundValue_1_8 : ListOf_IfcIds
    {
    }
    
    public class SetOf_IfcStructuralLoadGroup_1_n : SetOf_IfcIds
    {
    }
    
    public class SetOf_IfcStructuralResultGroup_1_n : SetOf_IfcIds
    {
    }
    
    public class ListOf_IfcStructuralLoad_1_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Separate type from ListOf_IfcStructuralLoad_1_n above even though both bodies are empty, so
    /// the two are not interchangeable at compile time.
    /// </summary>
    public class ListOf_IfcStructuralLoad_2_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Holds IfcPositiveLengthMeasure items as given. Add does not inspect the value, so this class
    /// itself never turns any item away.
    /// </summary>
    public class ListOf_IfcPositiveLengthMeasure_2_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcPositiveLengthMeasure>
    {
            
        private System.Collections.Generic.List<IfcPositiveLengthMeasure> liste = new System.Collections.Generic.List<IfcPositiveLengthMeasure>();
    
        public void Add(IfcPositiveLengthMeasure ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcPositiveLengthMeasure> System.Collections.Generic.IEnumerable<IfcPositiveLengthMeasure>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class SetOf_IfcPresentationStyleAssignment_1_n : SetOf_IfcIds
    {
    }
    
    /// <summary>
    /// Add takes any number of IfcSurfaceStyleElementSelect items, because nothing in this class
    /// counts them.
    /// </summary>
    public class SetOf_IfcSurfaceStyleElementSelect_1_5 : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcSurfaceStyleElementSelect>
    {
            
        private System.Collections.Generic.List<IfcSurfaceStyleElementSelect> liste = new System.Collections.Generic.List<IfcSurfaceStyleElementSelect>();
    
        public void Add(IfcSurfaceStyleElementSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcSurfaceStyleElementSelect> System.Collections.Generic.IEnumerable<IfcSurfaceStyleElementSelect>.GetEnumerator() 
        {
            // Changing the list with Add during a loop over this enumerator makes the next
            // MoveNext throw, so items have to be collected first and added afterwards.
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class ListOf_IfcSurfaceTexture_1_n : ListOf_IfcIds
    {
    }
    
    public class ListOf_IfcTableRow_1_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Font names are stored as separate entries in Add order. Enumeration returns them in that
    /// same order, and no item is dropped or merged.
    /// </summary>
    public class ListOf_IfcTextFontName_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcTextFontName>
    {
            
        private System.Collections.Generic.List<IfcTextFontName> liste = new System.Collections.Generic.List<IfcTextFontName>();
    
        public void Add(IfcTextFontName ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcTextFontName> System.Collections.Generic.IEnumerable<IfcTextFontName>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Wrapper for IfcSimpleValue items, built the same way as the IfcValue list above but typed to
    /// its own element type.
    /// </summary>
    public class ListOf_IfcSimpleValue_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcSimpleValue>
    {
            
        private System.Collections.Generic.List<IfcSimpleValue> liste = new System.Collections.Generic.List<IfcSimpleValue>();
    
        public void Add(IfcSimpleValue ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcSimpleValue> System.Collections.Generic.IEnumerable<IfcSimpleValue>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class SetOf_IfcVertexBasedTextureMap_1_n : SetOf_IfcIds
    {
    }
    
    /// <summary>
    /// Add does not check the count, so the number of items enumerated always equals the number of
    /// Add calls made on this instance.
    /// </summary>
    public class ListOf_IfcParameterValue_2_2 : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcParameterValue>
    {
            
        private System.Collections.Generic.List<IfcParameterValue> liste = new System.Collections.Generic.List<IfcParameterValue>();
    
        public void Add(IfcParameterValue ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcParameterValue> System.Collections.Generic.IEnumerable<IfcParameterValue>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// IfcDocumentSelect items go into a plain List. Repeats are not filtered out, and membership
    /// tests have to scan the items through the enumerator.
    /// </summary>
    public class SetOf_IfcDocumentSelect_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcDocumentSelect>
    {
            
        private System.Collections.Generic.List<IfcDocumentSelect> liste = new System.Collections.Generic.List<IfcDocumentSelect>();
    
        public void Add(IfcDocumentSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcDocumentSelect> System.Collections.Generic.IEnumerable<IfcDocumentSelect>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Holds IfcDateTimeSelect items unchanged in insertion order. This class does no parsing or
    /// comparison of them.
    /// </summary>
    public class ListOf_IfcDateTimeSelect_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcDateTimeSelect>
    {
            
        private System.Collections.Generic.List<IfcDateTimeSelect> liste = new System.Collections.Generic.List<IfcDateTimeSelect>();
    
        public void Add(IfcDateTimeSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcDateTimeSelect> System.Collections.Generic.IEnumerable<IfcDateTimeSelect>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Two Add calls produce two items and a third call produces three. Nothing in the class body
    /// stops further additions.
    /// </summary>
    public class SetOf_IfcTrimmingSelect_1_2 : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcTrimmingSelect>
    {
            
        private System.Collections.Generic.List<IfcTrimmingSelect> liste = new System.Collections.Generic.List<IfcTrimmingSelect>();
    
        public void Add(IfcTrimmingSelect ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcTrimmingSelect> System.Collections.Generic.IEnumerable<IfcTrimmingSelect>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class SetOf_IfcPropertySetDefinition_1_n : SetOf_IfcIds
    {
    }
    
    public class ListOf_IfcRepresentationMap_1_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Wrapper for IfcUnit values. An empty instance enumerates as empty, and the class itself
    /// defines no lookup by unit kind.
    /// </summary>
    public class SetOf_IfcUnit_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcUnit>
    {
            
        private System.Collections.Generic.List<IfcUnit> liste = new System.Collections.Generic.List<IfcUnit>();
    
        public void Add(IfcUnit ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcUnit> System.Collections.Generic.IEnumerable<IfcUnit>.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
    
    public class ListOf_IfcTextureVertex_3_n : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// Empty subclass that is distinct from ListOf_IfcGridAxis_1_n above, so the two grid axis
    /// lists cannot be swapped for one another.
    /// </summary>
    public class ListOf_IfcGridAxis_2_2 : ListOf_IfcIds
    {
    }
    
    /// <summary>
    /// The last typed wrapper here holds IfcLengthMeasure items. Like the others, it keeps every
    /// added value in call order and sets no limit on how many it holds.
    /// </summary>
    public class ListOf_IfcLengthMeasure_2_3 : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcLengthMeasure>
    {
            
        private System.Collections.Generic.List<IfcLengthMeasure> liste = new System.Collections.Generic.List<IfcLengthMeasure>();
    
        public void Add(IfcLengthMeasure ifctype) 
        {
            this.liste.Add(ifctype);
        }
    
        System.Collections.Generic.IEnumerator<IfcLengthMeasure> System.Collections.Generic.IEnumerable<IfcLengthMeasure>.GetEnumerator() 
        {
            // Returns the list's own enumerator, so it reflects any items added before the loop
            // starts.
            return this.liste.GetEnumerator();
        }
    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return this.liste.GetEnumerator();
        }
    }
}
