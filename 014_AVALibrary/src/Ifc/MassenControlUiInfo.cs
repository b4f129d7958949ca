/*
 * Pairs an element property with its Massencode and with the optional label and input controls
 * that display it, and collects these entries in a typed collection. Entries are matched by the
 * reference identity of their property. Copying an entry returns the same instance, so collections
 * share entries and their controls.
 */
#nullable enable

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;
using System.Windows.Forms;

namespace AVALibrary.Ifc
{
    /// <summary>
    /// fasst die Informationen über das Property, Massencode-Objekt und den UI-Controls zusammen
    /// </summary>
    public class MassenControlUiInfo : IAvaCollectionItem
    {
        
        public AvaElementProperty Property;
        public Control? Label;
        public Control? InputControl;
        public Massencode MCode;

        /// <summary>
        /// Standard-Constructor
        /// </summary>
        /// <param name="property"></param>
        public MassenControlUiInfo(AvaElementProperty property, Control? label, Control? inputControl)
        {
            Property = property;
            Label = label;
            InputControl = inputControl;

            // MCode starts as the property's own Code.
            MCode = property.Code;
        }

        /// <summary>
        /// constructor for adding free property occurences
        /// </summary>
        /// <param name="freeProperty"></param>
        /// <param name="actb"></param>
        /// <param name="m"></param>
        public MassenControlUiInfo(string freeProperty, AbisCheckTextBox actb, Massencode m)
        {
            // A free property uses its name for both text arguments, is typed as a comment, and is
            // bound to the given Massencode.
            PropertyDefinition definition = new(freeProperty, freeProperty, AvaElementProperty.PropertyType.comment, m);
            var property = new AvaElementProperty(1, definition);
            Property = property;
            // A free property has no label control, only its text box.
            Label = null;
            InputControl = actb;
            MCode = m;
        }

        public string Index => Property.Index;

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not MassenControlUiInfo info)
            {
                return false;
            }

            // Casting to object forces a reference comparison, bypassing any overloaded ==
            // operator, so distinct properties with equal values count as different.
            return (object)Property == (object)info.Property;
        }
    }

    /// <summary>
    /// Liste der MassenControlUiInfo-Elemente
    /// </summary>
    public class MassenControlUiInfoCollection : AvaCollection<MassenControlUiInfo>
    {
        #region Constructors

        public MassenControlUiInfoCollection() : base(true)
        {
        }

        #endregion

        #region Methods
        protected override AvaCollection<MassenControlUiInfo> GetCollectionConstructor()
        {
            // Supplies the base class with a new, empty collection of this derived type.
            return new MassenControlUiInfoCollection();
        }

        protected override MassenControlUiInfo Copy(MassenControlUiInfo item)
        {
            // Returns the same instance instead of a clone.
            return item;
        }
        #endregion
    }
}
