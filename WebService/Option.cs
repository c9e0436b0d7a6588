/// <summary>
/// An option list entry holding a stored and a displayed value, a sort value, two list ids and an
/// Inactive flag that defaults to false.
/// </summary>
public class Option : MxAbObject
{
    #region Fields

    public bool Inactive;
    public string AlternateSortValue;
    public string FieldValue;
    public string DisplayValue;
    public int InternalOptionListId;
    public int OptionListId;
    #endregion
    #region Constructors

    public Option()
    {

    }

    #endregion
}
