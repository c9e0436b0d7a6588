using System;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public CustomAccess CreateCustomAccess(string loginString)
        {
            return new CustomAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Custom records that applications keep in the address book: independent ones, and child
    /// ones that belong to a record (ParentKey) and go when it goes.
    /// </summary>
    public class CustomAccess : MxAccess
    {
        internal CustomAccess(MxSession session) : base(session) { }

        /// <summary>
        /// Stores a new child record under the record its ParentKey names. It gets its
        /// CustomNumber.
        /// </summary>
        public void Insert(CustomChild child)
        {
            string parent = child.ParentKey.Value;
            if (string.IsNullOrEmpty(parent) || Store.Read<MxAbObject>(parent) == null)
                throw new MxException("The parent record was not found.", "No record has the key '" + parent + "'.");
            if (string.IsNullOrEmpty(child.Owner.Value))
                child.Owner.Value = Session.UserKey;
            InsertObject(child, parent);
            child.CustomNumber.Value = UdfAccess.CodeOf(child.Key);
            Store.Update(child);
        }

        /// <summary>
        /// Saves a stored child record; its parent, number and creation stay.
        /// </summary>
        public void Update(CustomChild child)
        {
            CustomChild stored = ReadObject<CustomChild>(child.Key);
            child.ParentKey.Value = stored.ParentKey.Value;
            child.CustomNumber.Value = stored.CustomNumber.Value;
            child.Creator.Value = stored.Creator.Value;
            child.CreationDate.Value = stored.CreationDate.Value;
            UpdateObject(child);
        }

        /// <summary>
        /// Removes a custom record, child or independent.
        /// </summary>
        public void Delete(string sKey)
        {
            MxAbObject record = string.IsNullOrEmpty(sKey) ? null : Store.Read<MxAbObject>(sKey);
            if (!(record is CustomChild) && !(record is CustomIndependent))
                throw MxStore.NotFound(sKey);
            Store.Delete(sKey);
        }

        /// <summary>
        /// The child records that the search string matches (EQ(ParentKey,"…") for one record's),
        /// at most iMaxRecords when above 0.
        /// </summary>
        public CustomChildList ReadChildList(string sSearchString, int iMaxRecords)
        {
            CustomChildList list = new CustomChildList();
            list.AddRange(ReadObjects<CustomChild>(sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// The independent records that the search string matches, at most iMaxRecords when above 0.
        /// </summary>
        public CustomIndependentList ReadIndependentList(string sSearchString, int iMaxRecords)
        {
            CustomIndependentList list = new CustomIndependentList();
            list.AddRange(ReadObjects<CustomIndependent>(sSearchString, iMaxRecords));
            return list;
        }
    }
}
