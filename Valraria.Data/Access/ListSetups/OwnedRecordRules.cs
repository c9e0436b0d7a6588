using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    // The lists that the favourite list, column setup and search catalog accesses return.

    [Serializable] public class FavoriteListList : MxList<FavoriteList> { }
    [Serializable] public class ColumnSetupList : MxList<ColumnSetup> { }
    [Serializable] public partial class ColumnList : MxList<Column> { }
    [Serializable] public class SearchCatalogList : MxList<SearchCatalog> { }

    /// <summary>
    /// The description of a record (a favourite list, search catalog, key field list, UDF setup
    /// or table item): a text apart from its name, kept as the record's child.
    /// </summary>
    internal sealed class RecordDescription : MxAbObject
    {
        public string Text;
    }

    /// <summary>
    /// What the favourite list, column setup, search catalog and detail field accesses share:
    /// who may see and change a record that has an Owner and a ReadAccess, and the saving of an
    /// object sent with only some of its values.
    /// </summary>
    internal static class OwnedRecordRules
    {
        /// <summary>
        /// Whether the session's user may see a record: administrators see every record; others
        /// the records they own, the public ones (no ReadAccess) and those whose ReadAccess is
        /// the user or one of the user's groups.
        /// </summary>
        internal static bool CanRead(MxSession session, string owner, string readAccess)
        {
            if (session.Admin || string.IsNullOrEmpty(readAccess) || IsSessionUser(session, owner) || IsSessionUser(session, readAccess))
                return true;
            return session.Store.Linked(MxAccess.GroupMemberLink, null, session.UserKey).Any(g => Same(g, readAccess));
        }

        internal static bool CanRead(MxSession session, MxAbObject obj)
        {
            return CanRead(session, obj.GetFieldValue("Owner"), obj.GetFieldValue("ReadAccess"));
        }

        /// <summary>
        /// Throws MxException unless the session's user owns the record (or it has no owner) or
        /// is an administrator.
        /// </summary>
        internal static void CheckModify(MxSession session, MxAbObject obj, string what)
        {
            string owner = obj.GetFieldValue("Owner");
            if (!session.Admin && !string.IsNullOrEmpty(owner) && !IsSessionUser(session, owner))
                throw new MxException("You are not allowed to change this " + what + ".", "The " + what + " '" + obj.Key + "' belongs to '" + owner + "'.");
        }

        /// <summary>
        /// Checks the owner (a user) and read access (a user or a group, or none) of a record; an
        /// empty owner becomes the session's user (a portal login's: the web user it acts as).
        /// </summary>
        internal static void CheckOwnerAndReadAccess(MxSession session, MxString owner, MxString readAccess)
        {
            User acting = string.IsNullOrEmpty(owner.Value) ? session.ReadActingUser() : null;
            if (string.IsNullOrEmpty(owner.Value))
                owner.Value = acting == null ? session.UserKey : acting.Key;
            if (session.Store.Read<User>(owner.Value) == null)
                throw new MxException("The owner must be a user.", "'" + owner.Value + "' is not the key of a user.");
            if (readAccess != null && !string.IsNullOrEmpty(readAccess.Value)
                && session.Store.Read<User>(readAccess.Value) == null && session.Store.Read<Group>(readAccess.Value) == null)
                throw new MxException("The read access must be a user or a group.", "'" + readAccess.Value + "' is not the key of a user or a group.");
        }

        /// <summary>
        /// Throws MxException when a mandatory text is empty.
        /// </summary>
        internal static void CheckMandatory(MxString field, string label)
        {
            if (string.IsNullOrWhiteSpace(field.Value))
                throw new MxException("The " + label + " is mandatory.", "No value was given for " + field.FieldName + ".");
        }

        /// <summary>
        /// The stored T of the sent object's key with every value the sender gave (not null) put
        /// over the stored ones, except those of fields the object does not let callers change.
        /// </summary>
        internal static T Merge<T>(MxAccess access, T sent) where T : MxAbObject
        {
            T stored = access.ReadObject<T>(sent.Key);
            HashSet<string> fixedNames = new HashSet<string>(sent.Fields().Where(f => !f.Value.Modifiable).Select(f => f.Key), StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, string> value in sent.GetValues())
                if (value.Value != null && !fixedNames.Contains(value.Key))
                    stored.SetValue(value.Key, value.Value);
            return stored;
        }

        /// <summary>
        /// Gives the caller's object the values of the stored one.
        /// </summary>
        internal static void CopyBack(MxAbObject stored, MxAbObject sent)
        {
            sent.Key = stored.Key;
            sent.SetValues(stored.GetValues());
        }

        /// <summary>
        /// The description of a stored record; empty when it has none.
        /// </summary>
        internal static string GetDescription(MxStore store, string key)
        {
            RecordDescription description = store.ReadChildren<RecordDescription>(key).FirstOrDefault();
            return description == null || description.Text == null ? "" : description.Text;
        }

        internal static void SetDescription(MxStore store, string key, string text)
        {
            RecordDescription description = store.ReadChildren<RecordDescription>(key).FirstOrDefault();
            if (description == null)
            {
                description = new RecordDescription();
                description.Text = text;
                store.Insert(description, key);
            }
            else
            {
                description.Text = text;
                store.Update(description);
            }
        }

        /// <summary>
        /// A name for any record: the first of its DisplayName, FullName, Name, CompanyName,
        /// Subject that has a value; else its key.
        /// </summary>
        internal static string DisplayNameOf(MxAbObject obj)
        {
            foreach (string name in new[] { "DisplayName", "FullName", "Name", "CompanyName", "Subject" })
            {
                string value = obj.GetFieldValue(name);
                if (!string.IsNullOrWhiteSpace(value))
                    return value;
            }
            return obj.Key;
        }

        /// <summary>
        /// The sequence number of a key, for the …Id fields that carry it as a number.
        /// </summary>
        internal static int SequenceOf(string key)
        {
            uint machine, sequence;
            MxStore.SplitKey(key, out machine, out sequence);
            return (int)sequence;
        }

        /// <summary>
        /// Whether the key is the session's user: the logged-in user, or for a portal login the
        /// web user whose rights it has.
        /// </summary>
        private static bool IsSessionUser(MxSession session, string key)
        {
            if (string.IsNullOrEmpty(key) || Same(key, session.UserKey))
                return !string.IsNullOrEmpty(key);
            User acting = session.ReadActingUser();
            return acting != null && Same(key, acting.Key);
        }

        internal static bool Same(string a, string b)
        {
            return !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
