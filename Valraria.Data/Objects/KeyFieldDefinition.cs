namespace Valraria.Data
{
    /// <summary>
    /// A detail field as one of a key field list's fields: KeyFieldSortValue gives its place.
    /// </summary>
    public class KeyFieldDefinition : UdfDefinition
    {
        public string KeyFieldSortValue;
    }
}
