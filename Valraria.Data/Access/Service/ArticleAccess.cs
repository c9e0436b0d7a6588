using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Valraria.Data
{
    /// <summary>
    /// Knowledge-base articles. A text article keeps its text in Data (extension ".txt"); a file
    /// article keeps its file as its child. Every article has a title (Name) and an article number
    /// that no other article has.
    /// </summary>
    public class ArticleAccess : MxAccess
    {
        internal const string TextExtension = ".txt";

        internal ArticleAccess(MxSession session) : base(session) { }

        public void Insert(Article oArticle)
        {
            Insert(oArticle, null, null);
        }

        /// <summary>
        /// Stores a new article; with a file name or bytes, the file is the article's content and
        /// names its extension (and its title when it has none). The article gets its key, record
        /// number, an article number when it has none and the logged-in user as owner when it has
        /// none. Needs the right to add knowledge-base articles.
        /// </summary>
        public void Insert(Article oArticle, string sFilename, byte[] pArray)
        {
            if (oArticle == null)
                throw new MxException("No article was given.", "Insert needs an article.");
            Session.RequireRight(r => r.KnowledgeBaseInsert, "add knowledge-base articles");
            bool hasFile = !string.IsNullOrEmpty(sFilename) || (pArray != null && pArray.Length > 0);
            if (hasFile)
            {
                string fileName = FileNameOf(sFilename);
                if (string.IsNullOrEmpty(oArticle.Name.Value))
                    oArticle.Name.Value = Path.GetFileNameWithoutExtension(fileName);
                oArticle.Extension.Value = Path.GetExtension(fileName);
            }
            else if (string.IsNullOrEmpty(oArticle.Extension.Value))
                oArticle.Extension.Value = TextExtension;
            if (string.IsNullOrEmpty(oArticle.Owner.Value))
                oArticle.Owner.Value = Session.UserKey;
            int number = Store.NextNumber("Article");
            if (string.IsNullOrEmpty(oArticle.ArticleNumber.Value))
                oArticle.ArticleNumber.Value = NextFreeArticleNumber(number);
            Check(oArticle, null);
            oArticle.RecordId.Value = number;
            InsertObject(oArticle);
            if (hasFile)
                SaveContent(oArticle.Key, FileNameOf(sFilename), pArray);
        }

        /// <summary>
        /// Saves the fields of a stored article that callers may change and that were given; the
        /// article then holds what is stored. Needs the right to change knowledge-base articles.
        /// </summary>
        public void Update(Article oArticle)
        {
            if (oArticle == null || string.IsNullOrEmpty(oArticle.Key))
                throw new MxException("The article to save has no key.", "Update needs the key of a stored article.");
            Session.RequireRight(r => r.KnowledgeBaseModify, "change knowledge-base articles");
            Article stored = ReadObject<Article>(oArticle.Key);
            stored.MergeFrom(oArticle);
            Check(stored, stored.Key);
            UpdateObject(stored);
            oArticle.CopyFrom(stored);
        }

        /// <summary>
        /// Gives a stored article a file as its content; the file's name gives the extension.
        /// Needs the right to change knowledge-base articles.
        /// </summary>
        public void SetData(string sKey, string sFilename, byte[] pArray)
        {
            Session.RequireRight(r => r.KnowledgeBaseModify, "change knowledge-base articles");
            Article article = ReadObject<Article>(sKey);
            string fileName = FileNameOf(sFilename);
            SaveContent(article.Key, fileName, pArray);
            article.Extension.Value = Path.GetExtension(fileName);
            UpdateObject(article);
        }

        /// <summary>
        /// Removes an article with its file. Needs the right to delete knowledge-base articles.
        /// </summary>
        public void Delete(string sKey)
        {
            Session.RequireRight(r => r.KnowledgeBaseDelete, "delete knowledge-base articles");
            DeleteObject<Article>(sKey);
        }

        public ArticleList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }

        /// <summary>
        /// The articles that the search string matches, at most iMaxRecords of them when that is
        /// above 0. Needs the right to read knowledge-base articles.
        /// </summary>
        public ArticleList ReadList(string sSearchString, int iMaxRecords)
        {
            Session.RequireRight(r => r.KnowledgeBaseRead, "read knowledge-base articles");
            ArticleList list = new ArticleList();
            list.AddRange(ServiceRules.Search<Article>(this, sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// Writes the content of an article into the existing folder sPath as a file of its own
        /// name (made unique there) and returns the file's full path: the article's file, or the
        /// text of a text article.
        /// </summary>
        public string Download(string sKey, string sPath)
        {
            Session.RequireRight(r => r.KnowledgeBaseRead, "read knowledge-base articles");
            Article article = ReadObject<Article>(sKey);
            if (string.IsNullOrEmpty(sPath) || !Directory.Exists(sPath))
                throw new MxException("The folder to download to was not found.", "'" + sPath + "' is not a folder.");
            ArticleContent content = Store.ReadChildren<ArticleContent>(article.Key).FirstOrDefault();
            byte[] bytes;
            string fileName;
            if (content != null)
            {
                bytes = content.Bytes;
                fileName = content.FileName.Value;
            }
            else if (!string.IsNullOrEmpty(article.Data.Value))
            {
                bytes = Encoding.UTF8.GetBytes(article.Data.Value);
                fileName = (article.Name.Value ?? "") + (string.IsNullOrEmpty(article.Extension.Value) ? TextExtension : article.Extension.Value);
            }
            else
                throw new MxException("The article has no content.", "The article '" + sKey + "' has neither a file nor text.");
            string path = UniquePath(sPath, SafeFileName(fileName, article));
            try
            {
                File.WriteAllBytes(path, bytes);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new MxException("The article could not be written.", e.Message);
            }
            return path;
        }

        /// <summary>
        /// Whether article searches go through a full-text index. The store has none: text
        /// conditions (EQ, LIKE) are matched against each article's fields, its text included.
        /// </summary>
        public bool IsFullTextSearchingSupported()
        {
            return false;
        }

        #region Helpers

        /// <summary>
        /// An article needs a title and an article number that no other article has; its owner is
        /// a user.
        /// </summary>
        private void Check(Article article, string key)
        {
            if (string.IsNullOrEmpty(article.Name.Value) || article.Name.Value.Trim().Length == 0)
                throw new MxException("An article needs a title.", "The article's Name is empty.");
            if (string.IsNullOrEmpty(article.ArticleNumber.Value) || article.ArticleNumber.Value.Trim().Length == 0)
                throw new MxException("An article needs an article number.", "The article's ArticleNumber is empty.");
            string number = article.ArticleNumber.Value.Trim();
            if (Store.ReadAll<Article>().Any(a => a.Key != key && string.Equals((a.ArticleNumber.Value ?? "").Trim(), number, StringComparison.OrdinalIgnoreCase)))
                throw new MxException("Another article has that article number.", "Article number '" + number + "' is taken.");
            if (!string.IsNullOrEmpty(article.Owner.Value) && Store.Read<User>(article.Owner.Value) == null)
                throw new MxException("The owner of the article is not a user.", "No user has the key '" + article.Owner.Value + "'.");
        }

        private string NextFreeArticleNumber(int number)
        {
            HashSet<string> taken = new HashSet<string>(Store.ReadAll<Article>().Select(a => (a.ArticleNumber.Value ?? "").Trim()), StringComparer.OrdinalIgnoreCase);
            while (taken.Contains(number.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                number++;
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string FileNameOf(string sFilename)
        {
            string name = string.IsNullOrEmpty(sFilename) ? null : Path.GetFileName(sFilename.Replace('\\', '/').Split('/').Last());
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
                throw new MxException("The file needs a name.", "No file name was given with the article's file.");
            return name.Trim();
        }

        private void SaveContent(string articleKey, string fileName, byte[] bytes)
        {
            ArticleContent content = Store.ReadChildren<ArticleContent>(articleKey).FirstOrDefault();
            bool isNew = content == null;
            if (isNew)
                content = new ArticleContent();
            content.FileName.Value = fileName;
            content.Bytes = bytes;
            if (isNew)
                Store.Insert(content, articleKey);
            else
                Store.Update(content);
        }

        private static string SafeFileName(string fileName, Article article)
        {
            string name = string.IsNullOrEmpty(fileName) ? "article" + article.ArticleNumber.Value : fileName;
            foreach (char c in Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':' }))
                name = name.Replace(c, '_');
            return name.Trim().Length == 0 || name.StartsWith(".", StringComparison.Ordinal) ? "article" + name : name;
        }

        private static string UniquePath(string folder, string fileName)
        {
            string path = Path.Combine(folder, fileName);
            string stem = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            for (int i = 2; File.Exists(path); i++)
                path = Path.Combine(folder, stem + " (" + i + ")" + extension);
            return path;
        }

        #endregion
    }
}
