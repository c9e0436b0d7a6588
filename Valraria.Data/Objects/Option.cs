namespace Valraria.Data
{
    public partial class Option : MxAbObject
    {
        public bool Inactive;
        public string AlternateSortValue;
        public string FieldValue;
        public string DisplayValue;
        public int InternalOptionListId;
        public int OptionListId;

        public Option()
        {
        }
    }
}
