using System;

namespace Valraria.Data
{
    public partial class AbEntry : MxAbObject
    {
        public MxString FullName = new MxString();
        public MxString ClientId = new MxString();
        public MxInteger ContactNumber = new MxInteger();
        public MxString Phone1 = new MxString();
        public MxString Phone2 = new MxString();
        public MxString Phone3 = new MxString();
        public MxString Phone4 = new MxString();
        public MxString Phone1Extension = new MxString();
        public MxString Phone2Extension = new MxString();
        public MxString Phone3Extension = new MxString();
        public MxString Phone4Extension = new MxString();
        public MxString Phone1Description = new MxString();
        public MxString Phone2Description = new MxString();
        public MxString Phone3Description = new MxString();
        public MxString Phone4Description = new MxString();
        public MxString EmailAddress1 = new MxString();
        public MxString EmailAddress1Description = new MxString();
        public MxString EmailAddress2Description = new MxString();
        public MxString EmailAddress3Description = new MxString();
        public MxDateTime LastModifyDate = new MxDateTime();
        public MxDateTime CreationDate = new MxDateTime();
        public MxString Creator = new MxString();
        public MxString ModifiedBy = new MxString();
        public MxString Owner = new MxString();
        public MxString ReadAccess = new MxString();
        public MxString PortalPin = new MxString();
        public MxString AccountManager = new MxString();
        public MxInteger LeadStatus = new MxInteger();
        public MxString Department = new MxString();
        public MxString Division = new MxString();
        public Address CurrentAddress = new Address();

        public bool IsPartnerFieldMandatory;

        /// <summary>
        /// Company, Individual or Contact, for searches such as EQ(AbEntryType,"Company"); each
        /// kind of entry sets it.
        /// </summary>
        public string AbEntryType = "AbEntry";

        public AbEntry()
        {
        }
    }
}
