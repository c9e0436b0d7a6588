using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public DocumentAccess CreateDocumentAccess(string loginString)
        {
            return new DocumentAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Documents of entries and of the company library's folders, with their content, and the
    /// e-mail template documents. A document is stored as the child of its entry or folder; its
    /// file is stored as the document's child (DocumentContent), so it goes when the document goes.
    /// </summary>
    public class DocumentAccess : MxAccess
    {
        internal const string LibraryFolderName = "Company Library";
        internal const string AnnouncementsFolderName = "Announcements";
        internal const string DashboardsFolderName = "Dashboards";
        private const string FolderOptionValue = "FOLDER";
        private const string NoteOptionValue = "NOTE";
        private const string DocumentOptionValue = "DOCUMENT";

        private static readonly object libraryLock = new object();

        internal DocumentAccess(MxSession session) : base(session) { }

        #region Documents

        /// <summary>
        /// Stores a new document under the entry or folder it was made for (new Document(parentKey)),
        /// with the file's name and bytes as its content; the document gets its key, record id and
        /// size. Without a name of its own the document is named after the file.
        /// </summary>
        public void Insert(Document document, string sFilename, byte[] pArray)
        {
            string parentKey = document.ParentKey;
            if (string.IsNullOrEmpty(parentKey))
                throw new MxException("A document must belong to an entry or a folder.", "The document was made without a parent key.");
            if (Store.Read<MxAbObject>(parentKey) == null)
                throw MxStore.NotFound(parentKey);
            byte[] bytes = pArray ?? new byte[0];
            string fileName = PlainFileName(sFilename);
            if (string.IsNullOrEmpty(document.Description.Value))
                document.Description.Value = fileName;
            if (string.IsNullOrEmpty(document.DateTime.Value) && string.IsNullOrEmpty(document.DateTime.DateValue))
                document.DateTime.SetValue(System.DateTime.Now);
            document.FileName.Value = fileName;
            document.DocumentBytes.Value = bytes.Length;
            Validate(document);
            InsertObject(document, parentKey);
            document.RecordId.Value = RecordIdOf(document.Key);
            Store.Update(document);
            if (bytes.Length > 0)
                WriteContent(document.Key, bytes);
        }

        /// <summary>
        /// Insert with the file's bytes in a stream (a MemoryStream gives all it holds).
        /// </summary>
        public void Insert(Document document, string sFilename, Stream data)
        {
            Insert(document, sFilename, ReadAll(data));
        }

        /// <summary>
        /// Replaces the file of a stored document.
        /// </summary>
        public void SetData(string sKey, string sFilename, byte[] pArray)
        {
            Document document = ReadObject<Document>(sKey);
            byte[] bytes = pArray ?? new byte[0];
            document.FileName.Value = PlainFileName(sFilename);
            document.DocumentBytes.Value = bytes.Length;
            UpdateObject(document);
            WriteContent(document.Key, bytes);
        }

        public void SetData(string sKey, string sFilename, Stream data)
        {
            SetData(sKey, sFilename, ReadAll(data));
        }

        /// <summary>
        /// Saves a stored document's description. What the library keeps for itself (record id,
        /// file name, size, creator, creation date) stays as stored, and a text left null keeps
        /// its stored value.
        /// </summary>
        public void Update(Document document)
        {
            Document stored = ReadObject<Document>(document.Key);
            KeepUnsent(document, stored);
            document.RecordId.Value = stored.RecordId.Value;
            document.FileName.Value = stored.FileName.Value;
            document.DocumentBytes.Value = stored.DocumentBytes.Value;
            document.Creator.Value = stored.Creator.Value;
            document.CreationDate.StoredValue = stored.CreationDate.StoredValue;
            if (string.IsNullOrEmpty(document.Description.Value))
                document.Description.Value = stored.Description.Value;
            Validate(document);
            UpdateObject(document);
        }

        /// <summary>
        /// Removes a document with its content.
        /// </summary>
        public void Delete(string sKey)
        {
            DeleteObject<Document>(sKey);
        }

        /// <summary>
        /// Writes the document's file into the folder sPath (made when missing) under its file name
        /// and returns the file's full name. A note or a document without a file throws
        /// MxSupportedDocumentTypeException.
        /// </summary>
        public string Download(string sKey, string sPath)
        {
            Document document = ReadObject<Document>(sKey);
            CheckNotFromOthersPrivateAppointment(document);
            DocumentContent content = ContentOf(document.Key);
            if (document.IsANote.Value != 0 || content == null)
                throw new MxSupportedDocumentTypeException("This document has no file to download.", "The document '" + document.Description.Value + "' is a note or holds no file.");
            if (string.IsNullOrEmpty(sPath))
                throw new MxException("No folder was given for the download.", "The path is empty.");
            Directory.CreateDirectory(sPath);
            string name = PlainFileName(document.FileName.Value);
            if (string.IsNullOrEmpty(name))
                name = PlainFileName(document.Description.Value);
            if (string.IsNullOrEmpty(name))
                name = "document";
            string fullName = sPath.EndsWith("\\", StringComparison.Ordinal) || sPath.EndsWith("/", StringComparison.Ordinal)
                ? sPath + name : Path.Combine(sPath, name);
            try
            {
                File.WriteAllBytes(fullName, content.Bytes);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new MxException("The document could not be written.", e.Message);
            }
            return fullName;
        }

        /// <summary>
        /// The text of a document: a note's text, else the file read as text. sTextType is "html"
        /// for an HTML file, else "text"; sDate is the document's date (yyyy-MM-dd HH:mm:ss). A file
        /// that is not text throws MxSupportedDocumentTypeException.
        /// </summary>
        public void GetText(string sKey, ref string sText, ref string sTextType, ref string sDate)
        {
            Document document = ReadObject<Document>(sKey);
            string text;
            string type = "text";
            if (document.IsANote.Value != 0)
                text = document.NoteText.Value ?? "";
            else
            {
                DocumentContent content = ContentOf(document.Key);
                byte[] bytes = content == null ? new byte[0] : content.Bytes;
                if (Array.IndexOf(bytes, (byte)0) >= 0)
                    throw new MxSupportedDocumentTypeException("This document is not text.", "The file '" + document.FileName.Value + "' holds binary data.");
                text = new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
                string extension = Path.GetExtension(document.FileName.Value ?? "").ToLowerInvariant();
                if (extension == ".htm" || extension == ".html" || text.TrimStart().StartsWith("<", StringComparison.Ordinal))
                    type = "html";
            }
            sText = text;
            sTextType = type;
            sDate = document.DateTime.StoredValue;
        }

        /// <summary>
        /// The documents the search string matches. KEY(...) and LIST(...) give the documents of
        /// those keys and the documents of the entries or folders of those keys; within AND and OR
        /// a document answers to its own key and to its entry's or folder's.
        /// </summary>
        public DocumentList ReadList(string sSearchString, int iMaxRecords = 0)
        {
            DocumentList list = new DocumentList();
            SearchEvaluator search = SearchEvaluator.Parse(sSearchString);
            SearchKeys keys = search.Root as SearchKeys;
            if (keys == null)
            {
                SearchContext context = new SearchContext(Store);
                list.AddRange(Store.ReadAll<Document>().Where(d => ActivityRules.Matches(search, context, d, new string[] { d.Key, Store.ParentOf(d.Key) })).Take(iMaxRecords > 0 ? iMaxRecords : int.MaxValue));
                return list;
            }
            foreach (string key in keys.Keys)
            {
                Document document = Store.Read<Document>(key);
                if (document != null)
                    list.Add(document);
                else
                    list.AddRange(Store.ReadChildren<Document>(key));
            }
            if (iMaxRecords > 0 && list.Count > iMaxRecords)
                list.RemoveRange(iMaxRecords, list.Count - iMaxRecords);
            return list;
        }

        /// <summary>
        /// How many documents the entry or folder parentKey has; every document when it is empty.
        /// </summary>
        public long ReadDocumentCount(string parentKey)
        {
            if (string.IsNullOrEmpty(parentKey))
                return Store.ReadAll<Document>().Count;
            if (Store.Read<MxAbObject>(parentKey) == null && MxKey.NewKindOf(parentKey) == null) // a new record has none
                throw MxStore.NotFound(parentKey);
            return Store.ReadChildren<Document>(parentKey).Count;
        }

        /// <summary>
        /// Whether document searches go through a full-text index of the files. The store has
        /// none: text conditions (WDOC, LIKE) are matched against the documents' text fields.
        /// </summary>
        public bool IsFullTextSearchingSupported()
        {
            return false;
        }

        #endregion

        #region Company library

        /// <summary>
        /// The folders in a folder; with an empty key, the library's top folder.
        /// </summary>
        public OptionList GetSubFolderList(string sFolderKey)
        {
            IEnumerable<DocumentFolder> folders = string.IsNullOrEmpty(sFolderKey)
                ? RootFolders() : Store.ReadChildren<DocumentFolder>(Folder(sFolderKey).Key);
            OptionList list = new OptionList();
            foreach (DocumentFolder folder in folders)
                list.Add(MakeOption(folder.Key, folder.Name.Value, FolderOptionValue, folder.Name.Value));
            return list;
        }

        /// <summary>
        /// The documents in a folder (none above the top folder, for an empty key).
        /// </summary>
        public OptionList GetDocumentList(string sFolderKey)
        {
            if (string.IsNullOrEmpty(sFolderKey))
                return new OptionList();
            return DocumentOptions(Store.ReadChildren<Document>(Folder(sFolderKey).Key));
        }

        /// <summary>
        /// The folder and the folders above it, the folder first and the top folder last.
        /// </summary>
        public OptionList GetParentFolderList(string sFolderKey)
        {
            OptionList list = new OptionList();
            for (DocumentFolder folder = Folder(sFolderKey); folder != null; )
            {
                list.Add(MakeOption(folder.Key, folder.Name.Value, FolderOptionValue, folder.Name.Value));
                string parent = Store.ParentOf(folder.Key);
                folder = parent == null ? null : Store.Read<DocumentFolder>(parent);
            }
            return list;
        }

        /// <summary>
        /// The documents of the library's Announcements folder; AlternateSortValue is their date.
        /// </summary>
        public OptionList ReadAnnouncementList()
        {
            return DocumentOptions(StandardFolderDocuments(AnnouncementsFolderName));
        }

        /// <summary>
        /// The documents of the library's Dashboards folder.
        /// </summary>
        public OptionList ReadDashboardList()
        {
            return DocumentOptions(StandardFolderDocuments(DashboardsFolderName));
        }

        /// <summary>
        /// The library documents the search string matches (in the folder sFolderKey and its
        /// subfolders, or in the whole library for an empty key), by key, with their names.
        /// </summary>
        public Hashtable ReadCompanyLibrarySearchHash(string sSearchString, string sFolderKey)
        {
            SearchEvaluator search = SearchEvaluator.Parse(sSearchString);
            SearchContext context = new SearchContext(Store);
            List<DocumentFolder> folders = new List<DocumentFolder>();
            Stack<DocumentFolder> pending = new Stack<DocumentFolder>(string.IsNullOrEmpty(sFolderKey) ? RootFolders() : new List<DocumentFolder> { Folder(sFolderKey) });
            while (pending.Count > 0)
            {
                DocumentFolder folder = pending.Pop();
                folders.Add(folder);
                foreach (DocumentFolder child in Store.ReadChildren<DocumentFolder>(folder.Key))
                    pending.Push(child);
            }
            Hashtable found = new Hashtable();
            foreach (DocumentFolder folder in folders)
                foreach (Document document in Store.ReadChildren<Document>(folder.Key))
                    if (search.Matches(document, context))
                        found[document.Key] = document.Description.Value;
            return found;
        }

        #endregion

        #region Template documents

        /// <summary>
        /// Stores a new e-mail template; it gets its key, record id, date and size.
        /// </summary>
        public void InsertTemplateDocument(TemplateDocument template)
        {
            if (string.IsNullOrEmpty(template.DateTime.Value) && string.IsNullOrEmpty(template.DateTime.DateValue))
                template.DateTime.SetValue(System.DateTime.Now);
            ValidateTemplate(template);
            InsertObject(template);
            template.RecordId.Value = RecordIdOf(template.Key);
            Store.Update(template);
        }

        /// <summary>
        /// Saves a stored template; record id and creator stay as stored, and a text left null
        /// keeps its stored value.
        /// </summary>
        public void UpdateTemplateDocument(TemplateDocument template)
        {
            TemplateDocument stored = ReadObject<TemplateDocument>(template.Key);
            KeepUnsent(template, stored);
            template.RecordId.Value = stored.RecordId.Value;
            template.Creator.Value = stored.Creator.Value;
            ValidateTemplate(template);
            UpdateObject(template);
        }

        public void DeleteTemplateDocument(string sKey)
        {
            DeleteObject<TemplateDocument>(sKey);
        }

        /// <summary>
        /// The templates of a type (all of them for an empty type), by description, at most
        /// iMaxRecords of them when that is above 0.
        /// </summary>
        public TemplateDocumentList ReadTemplateDocumentList(string templateType, int iMaxRecords)
        {
            IEnumerable<TemplateDocument> templates = Store.ReadAll<TemplateDocument>()
                .Where(t => string.IsNullOrEmpty(templateType) || string.Equals(t.TemplateType.Value, templateType, StringComparison.OrdinalIgnoreCase))
                .OrderBy(t => t.Description.Value ?? "", StringComparer.CurrentCultureIgnoreCase);
            TemplateDocumentList list = new TemplateDocumentList();
            list.AddRange(iMaxRecords > 0 ? templates.Take(iMaxRecords) : templates);
            return list;
        }

        #endregion

        #region Helpers

        private static void Validate(Document document)
        {
            if (string.IsNullOrEmpty(document.Description.Value))
                throw new MxException("A document needs a name.", "Neither a description nor a file name was given.");
            CheckLength(document.Description, "name");
            CheckLength(document.LongDescription, "description");
            CheckLength(document.Category, "category");
            if (document.IsANote.Value != 0 && document.IsANote.Value != 1)
                throw new MxException("Invalid note flag.", "IsANote is " + document.IsANote.Value.ToString(CultureInfo.InvariantCulture) + "; it must be 0 or 1.");
        }

        private static void ValidateTemplate(TemplateDocument template)
        {
            if (string.IsNullOrEmpty(template.Description.Value))
                throw new MxException("A template needs a name.", "The template's description is empty.");
            CheckLength(template.Description, "name");
            template.DocumentBytes.Value = Encoding.UTF8.GetByteCount(template.Text ?? template.TemplateText.Value ?? "");
        }

        private static void CheckLength(MxString field, string what)
        {
            if (field.MaximumCharacters > 0 && field.Value != null && field.Value.Length > field.MaximumCharacters)
                throw new MxException("The " + what + " is too long.", "It has " + field.Value.Length.ToString(CultureInfo.InvariantCulture)
                    + " characters; at most " + field.MaximumCharacters.ToString(CultureInfo.InvariantCulture) + " are allowed.");
        }

        /// <summary>
        /// Gives the values that an update left null (not sent) their stored values.
        /// </summary>
        internal static void KeepUnsent(MxAbObject given, MxAbObject stored)
        {
            Dictionary<string, string> storedValues = stored.GetValues();
            foreach (KeyValuePair<string, string> value in given.GetValues())
            {
                string kept;
                if (value.Value == null && storedValues.TryGetValue(value.Key, out kept) && kept != null)
                    given.SetValue(value.Key, kept);
            }
        }

        private static int RecordIdOf(string key)
        {
            uint machine, sequence;
            MxStore.SplitKey(key, out machine, out sequence);
            return (int)sequence;
        }

        /// <summary>
        /// The last part of a path as sent by a browser or a client (either separator), without
        /// characters that can't name a file.
        /// </summary>
        internal static string PlainFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            string name = fileName.Substring(Math.Max(fileName.LastIndexOf('\\'), fileName.LastIndexOf('/')) + 1);
            foreach (char invalid in Path.GetInvalidFileNameChars())
                name = name.Replace(invalid, '_');
            return name.Trim();
        }

        private static byte[] ReadAll(Stream data)
        {
            if (data == null)
                return new byte[0];
            MemoryStream memory = data as MemoryStream;
            if (memory != null)
                return memory.ToArray();
            using (MemoryStream copy = new MemoryStream())
            {
                data.CopyTo(copy);
                return copy.ToArray();
            }
        }

        private DocumentContent ContentOf(string documentKey)
        {
            return Store.ReadChildren<DocumentContent>(documentKey).FirstOrDefault();
        }

        private void WriteContent(string documentKey, byte[] bytes)
        {
            DocumentContent content = ContentOf(documentKey);
            if (content == null)
            {
                content = new DocumentContent();
                content.Bytes = bytes;
                Store.Insert(content, documentKey);
            }
            else
            {
                content.Bytes = bytes;
                Store.Update(content);
            }
        }

        /// <summary>
        /// A document of another user's private appointment is not handed out.
        /// </summary>
        private void CheckNotFromOthersPrivateAppointment(Document document)
        {
            string parentKey = Store.ParentOf(document.Key);
            Appointment appointment = parentKey == null ? null : Store.Read<Appointment>(parentKey);
            if (appointment != null && appointment.Private.Value != 0 && !Session.Admin
                && !string.Equals(appointment.OwnerId.Value, Session.UserKey, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(appointment.OwnerId.Value, Session.UserId, StringComparison.OrdinalIgnoreCase))
                throw new MxAppointmentLinkFromPersonalException("This document belongs to another user's private appointment.",
                    "The appointment '" + appointment.Key + "' is private.");
        }

        private DocumentFolder Folder(string key)
        {
            DocumentFolder folder = string.IsNullOrEmpty(key) ? null : Store.Read<DocumentFolder>(key);
            if (folder == null)
                throw new MxException("The folder was not found.", "No company library folder has the key '" + key + "'.");
            return folder;
        }

        /// <summary>
        /// The library's top folders; a library that has none gets its top folder with the
        /// Announcements and Dashboards folders in it.
        /// </summary>
        private List<DocumentFolder> RootFolders()
        {
            lock (libraryLock)
            {
                List<DocumentFolder> roots = Store.ReadAll<DocumentFolder>().Where(f => Store.ParentOf(f.Key) == null).ToList();
                if (roots.Count == 0)
                {
                    DocumentFolder root = NewFolder(LibraryFolderName, null);
                    NewFolder(AnnouncementsFolderName, root.Key);
                    NewFolder(DashboardsFolderName, root.Key);
                    roots.Add(root);
                }
                return roots;
            }
        }

        private DocumentFolder NewFolder(string name, string parentKey)
        {
            DocumentFolder folder = new DocumentFolder();
            folder.Name.Value = name;
            Store.Insert(folder, parentKey);
            return folder;
        }

        private IEnumerable<Document> StandardFolderDocuments(string folderName)
        {
            foreach (DocumentFolder root in RootFolders())
                foreach (DocumentFolder folder in Store.ReadChildren<DocumentFolder>(root.Key))
                    if (string.Equals(folder.Name.Value, folderName, StringComparison.OrdinalIgnoreCase))
                        foreach (Document document in Store.ReadChildren<Document>(folder.Key))
                            yield return document;
        }

        private static OptionList DocumentOptions(IEnumerable<Document> documents)
        {
            OptionList list = new OptionList();
            foreach (Document document in documents)
                list.Add(MakeOption(document.Key, document.Description.Value,
                    document.IsANote.Value != 0 ? NoteOptionValue : DocumentOptionValue, document.DateTime.StoredValue));
            return list;
        }

        private static Option MakeOption(string key, string display, string fieldValue, string sortValue)
        {
            Option option = new Option();
            option.Key = key;
            option.DisplayValue = display;
            option.FieldValue = fieldValue;
            option.AlternateSortValue = sortValue;
            return option;
        }

        #endregion
    }
}
