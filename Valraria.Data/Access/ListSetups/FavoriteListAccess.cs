using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public FavoriteListAccess CreateFavoriteListAccess(string loginString)
        {
            return new FavoriteListAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Favourite lists: named lists of records (address book entries, opportunities, cases,
    /// campaigns) that a user keeps. A list's members are the store's links of kind
    /// FavoriteListLink, which the search string FLIST(list key) asks for. Each user also has a
    /// list of the entries they used last (the recent entry list).
    /// </summary>
    public class FavoriteListAccess : MxAccess
    {
        internal const string RecentEntryLink = "RecentEntry";
        internal const int RecentEntryLimit = 20;

        internal FavoriteListAccess(MxSession session) : base(session)
        {
        }

        #region Lists

        /// <summary>
        /// Stores a new list owned by the user it names (the logged-in user when none).
        /// </summary>
        public void Insert(FavoriteList pFavoriteList)
        {
            Check(pFavoriteList);
            pFavoriteList.DisplayName = pFavoriteList.Name.Value;
            InsertObject(pFavoriteList);
        }

        /// <summary>
        /// Saves the values given (not null) over the stored list's; the object gets the stored
        /// list's values back.
        /// </summary>
        public void Update(FavoriteList pFavoriteList)
        {
            FavoriteList stored = ReadVisible(pFavoriteList.Key);
            OwnedRecordRules.CheckModify(Session, stored, "favourite list");
            stored = OwnedRecordRules.Merge(this, pFavoriteList);
            Check(stored);
            stored.DisplayName = stored.Name.Value;
            UpdateObject(stored);
            OwnedRecordRules.CopyBack(stored, pFavoriteList);
        }

        /// <summary>
        /// Removes a list; its entries stay.
        /// </summary>
        public void Delete(string sKey)
        {
            OwnedRecordRules.CheckModify(Session, ReadVisible(sKey), "favourite list");
            DeleteObject<FavoriteList>(sKey);
        }

        /// <summary>
        /// The lists the user may see that the search string matches, at most iMaxRecords of
        /// them when that is above 0.
        /// </summary>
        public FavoriteListList ReadList(string sSearchString = null, int iMaxRecords = 0)
        {
            FavoriteListList lists = new FavoriteListList();
            lists.AddRange(ReadObjects<FavoriteList>(sSearchString).Where(l => OwnedRecordRules.CanRead(Session, l)));
            if (iMaxRecords > 0 && lists.Count > iMaxRecords)
                lists.RemoveRange(iMaxRecords, lists.Count - iMaxRecords);
            return lists;
        }

        /// <summary>
        /// The description of a list: a text apart from its name; empty when it has none.
        /// </summary>
        public string GetDescription(string sFavoriteListKey)
        {
            return OwnedRecordRules.GetDescription(Store, ReadVisible(sFavoriteListKey).Key);
        }

        public void SetDescription(string sFavoriteListKey, string sDescription)
        {
            FavoriteList list = ReadVisible(sFavoriteListKey);
            OwnedRecordRules.CheckModify(Session, list, "favourite list");
            OwnedRecordRules.SetDescription(Store, list.Key, sDescription);
        }

        /// <summary>
        /// The data machine id and sequence number that a key is made of.
        /// </summary>
        public void GetDataMachineIdSequenceNumber(string sKeyValue, ref uint iDataMachineId, ref uint iSequenceNumber)
        {
            MxStore.SplitKey(sKeyValue, out iDataMachineId, out iSequenceNumber);
        }

        /// <summary>
        /// The keys of the members of the lists whose keys are given, each once, list by list.
        /// </summary>
        public ArrayList ReadListOfDbIdSeqNo(ArrayList pKeyList)
        {
            ArrayList members = new ArrayList();
            HashSet<string> seen = new HashSet<string>();
            foreach (string listKey in Keys(pKeyList))
                foreach (string member in Store.Linked(FavoriteListLink, ReadVisible(listKey).Key, null))
                    if (seen.Add(member))
                        members.Add(member);
            return members;
        }

        #endregion

        #region Members

        /// <summary>
        /// Adds records (by key) to a list: address book entries, opportunities, cases and
        /// campaigns. A record already in it stays once. Every key is checked before any is added.
        /// </summary>
        public void AddEntriesToFavoriteList(string sFavoriteListKey, ArrayList pListOfEntryKeys)
        {
            FavoriteList list = ReadVisible(sFavoriteListKey);
            List<string> keys = Keys(pListOfEntryKeys).ToList();
            foreach (string key in keys)
            {
                MxAbObject entry = Store.Read<MxAbObject>(key);
                if (entry == null)
                    throw MxStore.NotFound(key);
                if (!IsListable(entry))
                    throw new MxException("Only entries, opportunities, cases and campaigns can be in a favourite list.", "'" + key + "' is a " + entry.GetType().Name + ".");
            }
            foreach (string key in keys)
                Store.Link(FavoriteListLink, list.Key, key);
        }

        public void RemoveEntriesFromFavoriteList(string sFavoriteListKey, ArrayList pListOfEntryKeys)
        {
            FavoriteList list = ReadVisible(sFavoriteListKey);
            foreach (string key in Keys(pListOfEntryKeys))
                Store.Unlink(FavoriteListLink, list.Key, key);
        }

        public void RemoveAllEntriesFromFavoriteList(string sFavoriteListKey)
        {
            FavoriteList list = ReadVisible(sFavoriteListKey);
            foreach (string key in Store.Linked(FavoriteListLink, list.Key, null))
                Store.Unlink(FavoriteListLink, list.Key, key);
        }

        /// <summary>
        /// The add-in's form of AddEntriesToFavoriteList: the list by the sequence number of its
        /// key, the entry by the data machine id and sequence number of its key.
        /// </summary>
        public void AddIn_AddEntry(int list, int dbid, int seqnum)
        {
            FavoriteList favoriteList = Store.ReadAll<FavoriteList>().FirstOrDefault(l => OwnedRecordRules.SequenceOf(l.Key) == list);
            if (favoriteList == null)
                throw new MxException("The favourite list was not found.", "No favourite list has the number " + list + ".");
            AddEntriesToFavoriteList(favoriteList.Key, new ArrayList { unchecked((uint)dbid) + "-" + unchecked((uint)seqnum) });
        }

        /// <summary>
        /// How many members of the list the user may see.
        /// </summary>
        public int GetNumberOfVisibleEntries(string sFavoriteListKey)
        {
            return CountVisible<MxAbObject>(sFavoriteListKey);
        }

        public int GetNumberOfVisibleAbEntries(string sFavoriteListKey)
        {
            return CountVisible<AbEntry>(sFavoriteListKey);
        }

        public int GetNumberOfVisibleOpportunities(string sFavoriteListKey)
        {
            return CountVisible<Opportunity>(sFavoriteListKey);
        }

        public int GetNumberOfVisibleCSCases(string sFavoriteListKey)
        {
            return CountVisible<CSCase>(sFavoriteListKey);
        }

        public int GetNumberOfVisibleCampaigns(string sFavoriteListKey)
        {
            return CountVisible<Campaign>(sFavoriteListKey);
        }

        #endregion

        #region Recent entries

        /// <summary>
        /// Puts a record first in the user's recent entry list, which keeps the latest
        /// RecentEntryLimit.
        /// </summary>
        public void AddToRecentEntryList(string sKey)
        {
            MxAbObject entry = string.IsNullOrEmpty(sKey) ? null : Store.Read<MxAbObject>(sKey);
            if (entry == null)
                throw MxStore.NotFound(sKey);
            if (!IsListable(entry))
                throw new MxException("Only entries, opportunities, cases and campaigns can be recent entries.", "'" + sKey + "' is a " + entry.GetType().Name + ".");
            Store.Unlink(RecentEntryLink, Session.UserKey, sKey);
            Store.Link(RecentEntryLink, Session.UserKey, sKey);
            List<string> recent = Store.Linked(RecentEntryLink, Session.UserKey, null);
            for (int i = 0; i < recent.Count - RecentEntryLimit; i++)
                Store.Unlink(RecentEntryLink, Session.UserKey, recent[i]);
        }

        /// <summary>
        /// The user's recent entries, latest first, each as a FavoriteList item that carries the
        /// entry's key and display name.
        /// </summary>
        public FavoriteListList ReadRecentEntryList()
        {
            FavoriteListList entries = new FavoriteListList();
            List<string> recent = Store.Linked(RecentEntryLink, Session.UserKey, null);
            for (int i = recent.Count - 1; i >= 0; i--)
            {
                MxAbObject entry = Store.Read<MxAbObject>(recent[i]);
                if (entry == null || !OwnedRecordRules.CanRead(Session, entry))
                    continue;
                FavoriteList item = new FavoriteList();
                item.Key = entry.Key;
                item.DisplayName = OwnedRecordRules.DisplayNameOf(entry);
                item.Name.Value = item.DisplayName;
                item.Owner.Value = Session.UserKey;
                entries.Add(item);
            }
            return entries;
        }

        public void ClearRecentEntryList()
        {
            foreach (string key in Store.Linked(RecentEntryLink, Session.UserKey, null))
                Store.Unlink(RecentEntryLink, Session.UserKey, key);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The list of a key if the user may see it; MxException when there is none or they may not.
        /// </summary>
        private FavoriteList ReadVisible(string key)
        {
            FavoriteList list = ReadObject<FavoriteList>(key);
            if (!OwnedRecordRules.CanRead(Session, list))
                throw new MxException("You are not allowed to see this favourite list.", "The favourite list '" + key + "' is not readable by '" + Session.UserId + "'.");
            return list;
        }

        internal static bool IsListable(MxAbObject obj)
        {
            return obj is AbEntry || obj is Opportunity || obj is CSCase || obj is Campaign;
        }

        private void Check(FavoriteList list)
        {
            OwnedRecordRules.CheckMandatory(list.Name, "name of the favourite list");
            OwnedRecordRules.CheckOwnerAndReadAccess(Session, list.Owner, list.ReadAccess);
        }

        private int CountVisible<T>(string listKey) where T : MxAbObject
        {
            int count = 0;
            foreach (string key in Store.Linked(FavoriteListLink, ReadVisible(listKey).Key, null))
            {
                T member = Store.Read<T>(key);
                if (member != null && OwnedRecordRules.CanRead(Session, member))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// The keys of an ArrayList from a caller: its text elements; MxException for any other.
        /// </summary>
        private static IEnumerable<string> Keys(ArrayList keys)
        {
            if (keys == null)
                yield break;
            foreach (object key in keys)
            {
                string text = key as string;
                if (string.IsNullOrEmpty(text))
                    throw new MxException("Invalid key.", "'" + key + "' is not a record key.");
                yield return text;
            }
        }

        #endregion
    }
}
