namespace Valraria.Data
{
    /// <summary>
    /// Setups are bound to lists by their field names (DataTextField "DisplayValue", DataValueField "Key").
    /// </summary>
    [System.ComponentModel.TypeDescriptionProvider(typeof(FieldsDescriptionProvider))]
    public class ColumnSetup : MxAbObject
    {
        /// <summary>
        /// The lists that a column setup is for (its ObjectType).
        /// </summary>
        public enum ObjectTypeType
        {
            ADDRESSBOOK = 1,
            OPPORTUNITY = 2,
            CSCASE = 3,
            CAMPAIGN = 4,
            TASK = 5
        }

        public MxString Name = new MxString();
        public MxString Description = new MxString();
        public MxInteger ObjectType = new MxInteger();
        public MxDateTime LastModifyDate = new MxDateTime();
        public MxString Owner = new MxString();
        public MxString ReadAccess = new MxString();
        public MxInteger ColumnSetupId = new MxInteger();
        /// <summary>The name a list of setups shows (data binding reads it as a property).</summary>
        public string DisplayValue { get { return Name.Value; } }

        public ColumnSetup()
        {
            Name.Mandatory = true;
            Name.MaximumCharacters = 79;
            Owner.MustBeUserKey = true;
            ReadAccess.MustBeUserOrGroupKey = true;
            Owner.Value = ReadAccess.Value = ""; // a new setup has no owner and no read access until they are set
            ObjectType.MinimumValue = (int)ObjectTypeType.ADDRESSBOOK;
            ObjectType.MaximumValue = (int)ObjectTypeType.TASK;
            LastModifyDate.Modifiable = false;
            ColumnSetupId.Modifiable = false;
        }
    }
}
