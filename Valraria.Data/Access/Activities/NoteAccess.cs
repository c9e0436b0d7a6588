using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Notes of address book entries, cases, opportunities and campaigns: each is stored as the
    /// child of what it belongs to. In a search a note answers to its own key and to its parent's,
    /// so KEY(parentKey) lists a parent's notes. Users keep default notes (templates) per kind of
    /// parent.
    /// </summary>
    public class NoteAccess : MxAccess
    {
        internal const string DefaultAbEntryNoteLink = "DefaultAbEntryNote";
        internal const string DefaultOpportunityNoteLink = "DefaultOpportunityNote";
        internal const string DefaultCSCaseNoteLink = "DefaultCSCaseNote";
        internal const string DefaultCampaignNoteLink = "DefaultCampaignNote";

        internal NoteAccess(MxSession session) : base(session) { }

        #region Notes

        /// <summary>
        /// Stores a new note under the parent it was made for (a default note under its owner);
        /// the note gets its key, record number, creator and, when it has none, the logged-in user
        /// as owner and the present time. Needs the note-insert right.
        /// </summary>
        public void Insert(Note note)
        {
            if (note == null)
                throw new MxException("No note was given.", "Insert needs a note.");
            RequireRight(HasRight(u => u.Rights.NoteInsert.Value), "add");
            string parentKey;
            if (note is DefaultNote)
                parentKey = string.IsNullOrEmpty(note.Owner.Value) || Store.Read<User>(note.Owner.Value) == null ? Session.UserKey : note.Owner.Value;
            else
            {
                parentKey = note.ParentKey;
                if (string.IsNullOrEmpty(parentKey))
                    throw new MxException("A note needs the record it belongs to.", "The note was made without a parent key.");
                if (ActivityRules.Find(Store, parentKey) == null)
                    throw new MxException("The record of the note was not found.", "No record has the key '" + parentKey + "'.");
            }
            if (string.IsNullOrEmpty(note.Text.Value) || note.Text.Value.Trim().Length == 0)
                throw new MxException("A note needs text.", "The note's Text is empty.");
            if (string.IsNullOrEmpty(note.Owner.Value))
                note.Owner.Value = Session.UserKey;
            if (string.IsNullOrEmpty(note.DateTime.StoredValue))
                note.DateTime.StoredValue = MxAccess.Now();
            if (note.ReadAccess.Value == null)
                note.ReadAccess.Value = "";
            note.RecordId.Value = Store.NextNumber("Note");
            note.TypeName.Value = OptionAccess.NoteTypeName(note.Type.Value) ?? note.TypeName.Value;
            InsertObject(note, parentKey);
        }

        /// <summary>
        /// Saves the fields of a stored note that callers may change and that were given; the note
        /// then holds what is stored. Needs the note-modify right.
        /// </summary>
        public void Update(Note note)
        {
            if (note == null || string.IsNullOrEmpty(note.Key))
                throw new MxException("The note to save has no key.", "Update needs the key of a stored note.");
            RequireRight(HasRight(u => u.Rights.NoteModify.Value), "change");
            Note stored = ReadObject<Note>(note.Key);
            if (stored.GetType() != note.GetType())
                throw new MxException("The record is not of that kind.", "'" + note.Key + "' is a " + stored.GetType().Name + ", not a " + note.GetType().Name + ".");
            stored.MergeFrom(note);
            stored.TypeName.Value = OptionAccess.NoteTypeName(stored.Type.Value) ?? stored.TypeName.Value;
            if (string.IsNullOrEmpty(stored.Text.Value) || stored.Text.Value.Trim().Length == 0)
                throw new MxException("A note needs text.", "The note's Text is empty.");
            UpdateObject(stored);
            note.CopyFrom(stored);
        }

        /// <summary>
        /// Removes a note. Needs the note-delete right.
        /// </summary>
        public void Delete(string key)
        {
            RequireRight(HasRight(u => u.Rights.NoteDelete.Value), "delete");
            DeleteObject<Note>(key);
        }

        public NoteList ReadList(string searchString)
        {
            return ReadList(searchString, 0);
        }

        /// <summary>
        /// The notes (not default notes) that the search string matches and the logged-in user may
        /// read, at most maxRecords of them when that is above 0. KEY(k) matches the note k and
        /// the notes whose parent is k.
        /// </summary>
        public NoteList ReadList(string searchString, int maxRecords)
        {
            SearchEvaluator search = SearchEvaluator.Parse(searchString);
            SearchContext context = new SearchContext(Store);
            NoteList list = new NoteList();
            foreach (Note note in VisibleNotes())
            {
                if (!ActivityRules.Matches(search, context, note, new string[] { note.Key, Store.ParentOf(note.Key) }))
                    continue;
                list.Add(note);
                if (maxRecords > 0 && list.Count >= maxRecords)
                    break;
            }
            return list;
        }

        /// <summary>
        /// How many notes of the object parentKey the logged-in user may read.
        /// </summary>
        public int ReadNoteCount(string parentKey)
        {
            if (string.IsNullOrEmpty(parentKey))
                throw new MxException("No record was given.", "ReadNoteCount needs the key of the notes' parent.");
            HashSet<string> visible = new HashSet<string>(VisibleNotes().Select(n => n.Key));
            return Store.ReadChildren<Note>(parentKey).Count(n => n.GetType() == typeof(Note) && visible.Contains(n.Key));
        }

        /// <summary>
        /// Whether note text is searched through a full-text index. This store has none: text
        /// conditions (LIKE, WNOTE) are matched against every note's text.
        /// </summary>
        public bool IsFullTextSearchingSupported()
        {
            return false;
        }

        #endregion

        #region Default notes

        public DefaultNote ReadDefaultAbEntryNote(string sUserKey)
        {
            return ReadDefaultNote(DefaultAbEntryNoteLink, sUserKey);
        }

        public DefaultNote ReadDefaultOpportunityNote(string sUserKey)
        {
            return ReadDefaultNote(DefaultOpportunityNoteLink, sUserKey);
        }

        public DefaultNote ReadDefaultCSCaseNote(string sUserKey)
        {
            return ReadDefaultNote(DefaultCSCaseNoteLink, sUserKey);
        }

        public DefaultNote ReadDefaultCampaignNote(string sUserKey)
        {
            return ReadDefaultNote(DefaultCampaignNoteLink, sUserKey);
        }

        public void SetDefaultAbEntryNote(DefaultNote pDefaultNote, string sUserKey)
        {
            SetDefaultNote(DefaultAbEntryNoteLink, pDefaultNote, sUserKey);
        }

        public void SetDefaultOpportunityNote(DefaultNote pDefaultNote, string sUserKey)
        {
            SetDefaultNote(DefaultOpportunityNoteLink, pDefaultNote, sUserKey);
        }

        public void SetDefaultCSCaseNote(DefaultNote pDefaultNote, string sUserKey)
        {
            SetDefaultNote(DefaultCSCaseNoteLink, pDefaultNote, sUserKey);
        }

        public void SetDefaultCampaignNote(DefaultNote pDefaultNote, string sUserKey)
        {
            SetDefaultNote(DefaultCampaignNoteLink, pDefaultNote, sUserKey);
        }

        /// <summary>
        /// The user's default note of a kind; a new one (no key, owned by the user, public) when
        /// the user has set none. An empty user key stands for the logged-in user.
        /// </summary>
        private DefaultNote ReadDefaultNote(string kind, string userKey)
        {
            User user = ActivityRules.RequireUser(Store, string.IsNullOrEmpty(userKey) ? Session.UserKey : userKey);
            DefaultNote stored = StoredDefaultNote(kind, user.Key);
            if (stored != null)
                return stored;
            DefaultNote fresh = new DefaultNote();
            fresh.Owner.Value = user.Key;
            fresh.Creator.Value = user.Key;
            fresh.ReadAccess.Value = "";
            fresh.BlankUnsetTexts();
            return fresh;
        }

        /// <summary>
        /// Saves the user's default note of a kind: the one the user has is changed, else a new one
        /// is stored. Users set their own; administrators anyone's.
        /// </summary>
        private void SetDefaultNote(string kind, DefaultNote note, string userKey)
        {
            if (note == null)
                throw new MxException("No default note was given.", "The default note is missing.");
            User user = ActivityRules.RequireUser(Store, string.IsNullOrEmpty(userKey) ? Session.UserKey : userKey);
            if (user.Key != Session.UserKey && !Session.IsAdministrator())
                throw new MxException("You may not set another user's default note.", "Only administrators set the default notes of other users.");
            if (string.IsNullOrEmpty(note.Owner.Value))
                note.Owner.Value = user.Key;
            if (note.ReadAccess.Value == null)
                note.ReadAccess.Value = "";
            DefaultNote stored = StoredDefaultNote(kind, user.Key);
            if (stored == null)
            {
                note.Key = null;
                note.RecordId.Value = Store.NextNumber("Note");
                InsertObject(note, user.Key);
                Store.Link(kind, user.Key, note.Key);
                return;
            }
            stored.MergeFrom(note);
            UpdateObject(stored);
            note.CopyFrom(stored);
        }

        private DefaultNote StoredDefaultNote(string kind, string userKey)
        {
            foreach (string key in Store.Linked(kind, userKey, null))
            {
                DefaultNote note = Store.Read<DefaultNote>(key);
                if (note != null)
                    return note;
            }
            return null;
        }

        #endregion

        #region Rules

        /// <summary>
        /// The notes the logged-in user may read: administrators all; others the public ones
        /// (no read access set), their own, and those readable by them or a group of theirs.
        /// </summary>
        private IEnumerable<Note> VisibleNotes()
        {
            bool admin = Session.IsAdministrator();
            HashSet<string> groups = admin ? null : ActivityRules.GroupsOfLoggedInUser(this);
            string me = Session.UserKey;
            return Store.ReadAll<Note>().Where(n => n.GetType() == typeof(Note)
                && (admin || string.IsNullOrEmpty(n.ReadAccess.Value) || n.ReadAccess.Value == me || n.Owner.Value == me
                    || n.Creator.Value == me || groups.Contains(n.ReadAccess.Value)));
        }

        private bool HasRight(Func<User, bool> right)
        {
            User user = Session.ReadUser();
            return user != null && right(user);
        }

        /// <summary>
        /// Administrators may do anything with notes; other users need the right.
        /// </summary>
        private void RequireRight(bool hasRight, string what)
        {
            if (!hasRight && !Session.IsAdministrator())
                throw new MxException("You are not allowed to " + what + " notes.", "The user '" + Session.UserId + "' lacks the right to " + what + " notes.");
        }

        #endregion
    }
}
