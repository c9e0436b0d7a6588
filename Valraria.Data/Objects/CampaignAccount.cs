namespace Valraria.Data
{
    /// <summary>
    /// An account (address book entry) taking part in a campaign: a child of the campaign
    /// (ParentKey); ClientKey is the entry, when the account is one.
    /// </summary>
    public class CampaignAccount : MxAbObject
    {
        public MxDateTime StartDate = new MxDateTime();
        public MxDateTime NextDate = new MxDateTime();
        public MxInteger Status = new MxInteger();
        public MxInteger ActCount = new MxInteger();
        public MxInteger ActFlag = new MxInteger();
        public MxString ClientName = new MxString();
        public MxString ClientEmail = new MxString();

        public string ParentKey;
        public string ClientKey;
    }
}
