using System;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Campaigns with their notes, documents and key-field settings; their accounts are the
    /// CampaignAccountAccess's.
    /// </summary>
    public partial class CampaignAccess : MxAccess
    {
        private const string KeyFieldKind = "Campaign";

        internal CampaignAccess(MxSession session) : base(session) { }

        /// <summary>
        /// Stores a new campaign: a name no other campaign has, the next campaign id when none is
        /// given, the logged-in user as owner when none is given.
        /// </summary>
        public void Insert(Campaign campaign)
        {
            Session.RequireRight(r => r.CampaignInsert, "add campaigns");
            if (string.IsNullOrEmpty(campaign.Owner.Value))
                campaign.Owner.Value = Session.UserKey;
            if (string.IsNullOrEmpty(campaign.CampaignId.Value))
            {
                int last = 0, id;
                foreach (Campaign other in Store.ReadAll<Campaign>())
                    if (int.TryParse(other.CampaignId.Value, NumberStyles.None, CultureInfo.InvariantCulture, out id))
                        last = Math.Max(last, id);
                campaign.CampaignId.Value = (last + 1).ToString(CultureInfo.InvariantCulture);
            }
            Check(campaign);
            campaign.LastUpdateDate.Value = MxAccess.Now();
            InsertObject(campaign);
        }

        /// <summary>
        /// Saves a stored campaign; values left unset keep the stored ones.
        /// </summary>
        public void Update(Campaign campaign)
        {
            Session.RequireRight(r => r.CampaignModify, "change campaigns");
            Campaign stored = SalesRules.Merge(Store, campaign, "campaign");
            Check(stored);
            stored.LastUpdateDate.Value = MxAccess.Now();
            UpdateObject(stored);
            campaign.CopyFrom(stored);
        }

        /// <summary>
        /// Removes a campaign with its accounts, notes and documents.
        /// </summary>
        public void Delete(string sKey)
        {
            Session.RequireRight(r => r.CampaignDelete, "delete campaigns");
            DeleteObject<Campaign>(sKey);
        }

        public CampaignList ReadList(string sSearchString, int iMaxRecords = 0)
        {
            CampaignList list = new CampaignList();
            list.AddRange(ReadObjects<Campaign>(sSearchString, iMaxRecords));
            return list;
        }

        public NoteList ReadNoteList(string sCampaignKey)
        {
            ReadObject<Campaign>(sCampaignKey);
            return SalesRules.NotesOf(Session, sCampaignKey);
        }

        public DocumentList ReadDocumentList(string sCampaignKey)
        {
            ReadObject<Campaign>(sCampaignKey);
            return SalesRules.DocumentsOf(Session, sCampaignKey);
        }

        public string ReadKeyFieldSettings()
        {
            return SalesRules.ReadKeyFieldSettings(Session, KeyFieldKind);
        }

        public void SaveKeyFieldSettings(string sKeyFieldListKey)
        {
            SalesRules.SaveKeyFieldSettings(Session, KeyFieldKind, sKeyFieldListKey);
        }

        /// <summary>
        /// The key-field lists the logged-in user may choose for campaigns (the campaign names
        /// the kind of record), as options whose field value is the list's key.
        /// </summary>
        public OptionList ReadKeyFieldListList(Campaign campaign)
        {
            return SalesRules.KeyFieldListOptions(Session, campaign);
        }

        private void Check(Campaign campaign)
        {
            if (string.IsNullOrWhiteSpace(campaign.Name.Value))
                throw new MxException("The campaign name is required.", "A campaign needs a name.");
            if (Store.ReadAll<Campaign>().Any(c => c.Key != campaign.Key && SalesRules.Same(c.Name.Value, campaign.Name.Value)))
                throw new MxException("A campaign of that name exists.", "The campaign '" + campaign.Name.Value + "' exists.");
            SalesRules.RequireUser(Store, campaign.Owner.Value);
            if (campaign.Budget.Value < 0 || campaign.ForecastRevenue.Value < 0)
                throw new MxException("Budget and forecast revenue can't be negative.", "The campaign '" + campaign.Name.Value + "' has a negative amount.");
            DateTime start, end;
            if (DateTime.TryParse(campaign.StartDate.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
                && DateTime.TryParse(campaign.CompletionDate.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out end) && end < start)
                throw new MxException("The campaign can't end before it starts.", "It starts " + campaign.StartDate.Value + " and ends " + campaign.CompletionDate.Value + ".");
        }
    }

    /// <summary>
    /// The accounts of campaigns: each a child of its campaign, the entry ClientKey (also linked
    /// from the campaign) or an account known only by name and e-mail address.
    /// </summary>
    public class CampaignAccountAccess : MxAbAccess
    {
        /// <summary>
        /// The store link from a campaign to each entry that is one of its accounts (what tells
        /// an entry's campaigns).
        /// </summary>
        internal const string CampaignMemberLink = "CampaignMember";

        internal CampaignAccountAccess(MxSession session) : base(session) { }

        /// <summary>
        /// Adds an account to its campaign (ParentKey). An entry takes part once; its name and
        /// e-mail address fill those left empty. The account starts today unless told otherwise.
        /// </summary>
        public void Insert(CampaignAccount campaignAccount)
        {
            Session.RequireRight(r => r.CampaignModify, "change campaigns");
            Campaign campaign = string.IsNullOrEmpty(campaignAccount.ParentKey) ? null : Store.Read<Campaign>(campaignAccount.ParentKey);
            if (campaign == null)
                throw new MxException("The campaign of the account was not found.", "A campaign account needs the key of its campaign, not '" + campaignAccount.ParentKey + "'.");
            if (!string.IsNullOrEmpty(campaignAccount.ClientKey))
            {
                AbEntry entry = SalesRules.RequireEntry(Store, campaignAccount.ClientKey, "account");
                if (Store.ReadChildren<CampaignAccount>(campaign.Key).Any(a => a.ClientKey == entry.Key))
                    throw new MxException("The account takes part in the campaign already.", "'" + SalesRules.NameOf(entry) + "' is an account of '" + campaign.Name.Value + "'.");
                if (string.IsNullOrEmpty(campaignAccount.ClientName.Value))
                    campaignAccount.ClientName.Value = SalesRules.NameOf(entry);
                if (string.IsNullOrEmpty(campaignAccount.ClientEmail.Value))
                    campaignAccount.ClientEmail.Value = entry.EmailAddress1.Value;
            }
            if (string.IsNullOrEmpty(campaignAccount.StartDate.Value))
                campaignAccount.StartDate.Value = DateTime.Today.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture);
            Check(campaignAccount);
            InsertObject(campaignAccount, campaign.Key);
            if (!string.IsNullOrEmpty(campaignAccount.ClientKey))
                Store.Link(CampaignMemberLink, campaign.Key, campaignAccount.ClientKey);
        }

        /// <summary>
        /// Saves a stored account; values left unset keep the stored ones, and it stays in its
        /// campaign with its entry.
        /// </summary>
        public void Update(CampaignAccount campaignAccount)
        {
            Session.RequireRight(r => r.CampaignModify, "change campaigns");
            string parent = Store.ParentOf(campaignAccount.Key ?? "");
            CampaignAccount stored = SalesRules.Merge(Store, campaignAccount, "campaign account");
            CampaignAccount original = Store.Read<CampaignAccount>(stored.Key);
            stored.ParentKey = parent;
            stored.ClientKey = original.ClientKey;
            Check(stored);
            UpdateObject(stored);
            campaignAccount.CopyFrom(stored);
        }

        public void Delete(string sKey)
        {
            Session.RequireRight(r => r.CampaignModify, "change campaigns");
            CampaignAccount account = ReadObject<CampaignAccount>(sKey);
            string campaignKey = Store.ParentOf(account.Key);
            Store.Delete(account.Key);
            if (!string.IsNullOrEmpty(account.ClientKey) && !Store.ReadChildren<CampaignAccount>(campaignKey).Any(a => a.ClientKey == account.ClientKey))
                Store.Unlink(CampaignMemberLink, campaignKey, account.ClientKey);
        }

        /// <summary>
        /// The accounts that the search string matches (EQ(ParentKey, campaign) for one
        /// campaign's), at most iMaxRecords when that is above 0.
        /// </summary>
        public CampaignAccountList ReadList(string sSearchString, int iMaxRecords = 0)
        {
            CampaignAccountList list = new CampaignAccountList();
            list.AddRange(ReadObjects<CampaignAccount>(sSearchString, iMaxRecords));
            return list;
        }

        private static void Check(CampaignAccount account)
        {
            if (string.IsNullOrWhiteSpace(account.ClientName.Value))
                throw new MxException("The account's name is required.", "A campaign account needs an entry or a name.");
            if (account.ActCount.Value < 0)
                throw new MxException("The activity count can't be negative.", "It was " + account.ActCount.Value + ".");
            DateTime start, next;
            if (DateTime.TryParse(account.StartDate.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
                && DateTime.TryParse(account.NextDate.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out next) && next < start)
                throw new MxException("The next activity can't come before the account's start.", "It starts " + account.StartDate.Value + ", next " + account.NextDate.Value + ".");
        }
    }
}
