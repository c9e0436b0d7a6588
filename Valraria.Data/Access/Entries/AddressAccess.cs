using System;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public AddressAccess CreateAddressAccess(string loginString)
        {
            return new AddressAccess(Session(loginString));
        }
    }

    /// <summary>
    /// The addresses of address book entries, each stored as the child of its entry. An entry
    /// whose current address is one of them (CurrentAddress.Key) keeps it up to date.
    /// </summary>
    public partial class AddressAccess : MxAbAccess
    {
        internal AddressAccess(MxSession session) : base(session) { }

        /// <summary>
        /// The addresses that the search string matches, of entries the user may see.
        /// </summary>
        public AddressList ReadList(string sSearchString, int iMaxRecords)
        {
            AddressList list = new AddressList();
            SearchEvaluator search = SearchEvaluator.Parse(sSearchString);
            SearchContext context = new SearchContext(Store);
            Func<AbEntry, bool, bool> viewer = AbEntryRules.Viewer(Session);
            foreach (Address address in Store.ReadAll<Address>())
            {
                if (iMaxRecords > 0 && list.Count >= iMaxRecords)
                    break;
                address.ParentKey = Store.ParentOf(address.Key);
                AbEntry entry = address.ParentKey == null ? null : Store.Read<AbEntry>(address.ParentKey);
                if (entry != null && !(entry is DefaultEntry) && viewer(entry, false) && search.Matches(address, context))
                    list.Add(address);
            }
            return list;
        }

        /// <summary>
        /// Adds an address to the entry it was made for (new Address(entryKey)).
        /// </summary>
        public void Insert(Address address)
        {
            if (address == null)
                throw new MxException("No address to add.", "Insert was given nothing.");
            AbEntry entry = AbEntryRules.ReadEntry<AbEntry>(Store, address.ParentKey);
            AbEntryRules.CheckFullAccess(Session, entry);
            Store.Insert(address, entry.Key);
        }

        /// <summary>
        /// Saves the values given (not null) over the stored address of the same key; the
        /// address then holds every stored value.
        /// </summary>
        public void Update(Address address)
        {
            if (address == null)
                throw new MxException("No address to save.", "Update was given nothing.");
            Address stored = ReadAddress(address.Key, out AbEntry entry);
            AbEntryRules.CheckFullAccess(Session, entry);
            foreach (var field in address.GetValues().Where(v => v.Value != null))
                stored.SetValue(field.Key, field.Value);
            Store.Update(stored);
            address.SetValues(stored.GetValues());
            address.ParentKey = entry.Key;
            foreach (AbEntry user in Store.ReadAll<AbEntry>().Where(e => AbEntryRules.Same(e.CurrentAddress.Key, stored.Key)))
            {
                string key = user.CurrentAddress.Key;
                user.CurrentAddress.SetValues(stored.GetValues());
                user.CurrentAddress.Key = key;
                Store.Update(user);
            }
        }

        public void Delete(string sKey)
        {
            Address stored = ReadAddress(sKey, out AbEntry entry);
            AbEntryRules.CheckFullAccess(Session, entry);
            Store.Delete(stored.Key);
        }

        private Address ReadAddress(string key, out AbEntry entry)
        {
            Address address = string.IsNullOrEmpty(key) ? null : Store.Read<Address>(key);
            if (address == null)
                throw new MxException("The address was not found.", "No address has the key '" + key + "'.");
            string parentKey = Store.ParentOf(address.Key);
            entry = parentKey == null ? null : Store.Read<AbEntry>(parentKey);
            if (entry == null)
                throw new MxException("The address belongs to no entry.", "The address '" + key + "' has no address book entry.");
            address.ParentKey = parentKey;
            return address;
        }
    }
}
