using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using System.Drawing;

namespace LanbeVio.UiControls;

/// <summary>
/// Settings for one list manager dialog; T is the item type of the managed collection.
/// </summary>
public class FormGenericListManagerData<T> where T : IManageableAvaCollectionItem
{
    /// <summary>
    /// items of this instance
    /// </summary>
    public AvaCollection<T> OriginalItems;

    public Dictionary<string, string> OldToNewMap;
    /// <summary>
    /// title of this instance
    /// </summary>
    public string Title;
    /// <summary>
    /// singular title
    /// </summary>
    public string SingularTitle;
    /// <summary>
    /// header of the identifier column
    /// </summary>
    public string IdColName;
    /// <summary>
    /// true if the identifier is forced to be upper case;
    /// false if lower and upper case or only lower case is allowed
    /// </summary>
    public bool IdColForceUpperCase;

    /// <summary>
    /// if true only id can be changed
    /// </summary>
    public bool IdColOnlyMode;

    /// <summary>
    /// if true the id editing is disabled
    /// </summary>
    public bool DisableIdColEdit;

    /// <summary>
    /// Maximum input length of the identifier
    /// </summary>
    public int IdColInputLength;

    /// <summary>
    /// optional mask for input of id column
    /// </summary>
    public TextBoxInputMask IdInputMask;
    /// <summary>
    /// optional mask for input of data column
    /// </summary>
    public TextBoxInputMask DataInputMask;
    /// <summary>
    /// header of the data column
    /// </summary>
    public string DataColName;
    /// <summary>
    /// width of the identifier column
    /// </summary>
    public int IdColWidth;
    /// <summary>
    /// name of the empty key
    /// </summary>
    public string EmptyKeyName;
    /// <summary>
    /// if true the empty key is shown
    /// </summary>
    public bool ShowEmptyKey;
    public bool SelectMode;
    /// <summary>
    /// determines whether new items may be created from a combo box containing non existing entries
    /// </summary>
    public bool AskCreateNewWhenFilled;
    /// <summary>
    /// selected item when showing the form
    /// </summary>
    public string InitialSelectedItem;
    /// <summary>
    /// A function that validates id input, 
    /// the first string argument is the value entered in the form, the second is the key value of the currently selected collection item
    /// </summary>
    public Func<string, string, ValidationError> ValidateIdCol;
    /// <summary>
    /// A function that validates data input, 
    /// the first string argument is the value entered in the form, the second is the key value of the currently selected collection item
    /// </summary>
    public Func<string, string, ValidationError> ValidateDataCol;
    /// <summary>
    /// automatically fills a unique id based on the data input
    /// </summary>
    public bool AutoFillId;

    /// <summary>
    /// Lower bound for the form size, 500x250 unless changed after construction.
    /// </summary>
    public Size MinimumFormSize;
    /// <summary>
    /// predefined size of the view. x and y are separated by the letter x, for example 500x450
    /// </summary>
    public string WindowSize;

    /// <summary>
    /// the id column is hidden from edit view
    /// </summary>
    public bool HideEdit;

    public bool EnableCopy;
    public bool EnableInsert;

    /// <summary>
    /// 0 means no extra width.
    /// </summary>
    public int IdInputExtraWidth {
        get;
        set;
    } = 0;

    /// <summary>
    /// Only the listed fields get defaults here; the other flags keep their type defaults (false,
    /// null or 0).
    /// </summary>
    public FormGenericListManagerData(AvaCollection<T> items, string title, string idColName, string dataColName)
    {
        OriginalItems = items;
        // Starts empty rather than null, so readers can use it without a null check.
        OldToNewMap = [];
        Title = title;
        IdColName = idColName;
        IdColForceUpperCase = true;
        // Ids default to upper case with at most 2 characters; callers with longer keys must raise
        // IdColInputLength.
        IdColInputLength = 2;
        DataColName = dataColName;
        IdColWidth = 60;
        EmptyKeyName = "";
        // The empty key is listed by default, with an empty caption unless EmptyKeyName is set.
        ShowEmptyKey = true;
        AskCreateNewWhenFilled = true;
        InitialSelectedItem = "";
        MinimumFormSize = new Size(500,250);
        // Empty means no predefined size is given.
        WindowSize = "";
        // Insert is on by default, while copy stays off until EnableCopy is set.
        EnableInsert = true;
    }
    /// <summary>
    /// set to true to create a file with the same name as the first entries of the current row (excluding options)
    /// </summary>
    public bool CreatesFileWithSameName;
    public SelectorDetailsControl<T> PropertyControl;
    public bool ShowPropertyInButtonCol;
    public bool UseListSortId;
}
