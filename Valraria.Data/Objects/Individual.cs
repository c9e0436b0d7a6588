using System;

namespace Valraria.Data
{
    public partial class Individual : AbEntry
    {
        public MxString MrMs = new MxString();
        public MxString FirstName = new MxString();
        public MxString MiddleName = new MxString();
        public MxString LastName = new MxString();
        public MxString Position = new MxString();
        public MxString Salutation = new MxString();
        public MxString CompanyName = new MxString();
        public MxString Territory = new MxString();
        public MxInteger TerritoryStatus = new MxInteger();

        public Individual()
        {
            AbEntryType = "Individual";
        }
    }
}
