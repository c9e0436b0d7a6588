using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mail = System.Net.Mail;

namespace Valraria.Data
{
    /// <summary>
    /// News items of the portals. An item's KeyWords are its topics, one a line; Importance 0
    /// hides it, 1 to 5 rank it. Lists come newest release first. Only administrators add, change,
    /// remove and announce news.
    /// </summary>
    public partial class NewsItemAccess : MxAccess
    {
        internal const int MaximumImportance = 5;

        internal NewsItemAccess(MxSession session) : base(session) { }

        /// <summary>
        /// Stores a new news item, released now when it has no release date.
        /// </summary>
        public void Insert(NewsItem pNewsItem)
        {
            if (pNewsItem == null)
                throw new MxException("No news item was given.", "Insert needs a news item.");
            Session.RequireAdministrator("add news");
            if (string.IsNullOrEmpty(pNewsItem.ReleaseDate.StoredValue))
                pNewsItem.ReleaseDate.StoredValue = MxAccess.Now();
            Check(pNewsItem);
            InsertObject(pNewsItem);
        }

        /// <summary>
        /// Saves the fields of a stored news item that were given; the item then holds what is
        /// stored.
        /// </summary>
        public void Update(NewsItem pNewsItem)
        {
            if (pNewsItem == null || string.IsNullOrEmpty(pNewsItem.Key))
                throw new MxException("The news item to save has no key.", "Update needs the key of a stored news item.");
            Session.RequireAdministrator("change news");
            NewsItem stored = ReadObject<NewsItem>(pNewsItem.Key);
            stored.MergeFrom(pNewsItem);
            Check(stored);
            UpdateObject(stored);
            pNewsItem.CopyFrom(stored);
        }

        public void Delete(string sKey)
        {
            Session.RequireAdministrator("remove news");
            DeleteObject<NewsItem>(sKey);
        }

        public NewsItemList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }

        /// <summary>
        /// The news items that the search string matches, newest release first, at most
        /// iMaxRecords of them when that is above 0.
        /// </summary>
        public NewsItemList ReadList(string sSearchString, int iMaxRecords)
        {
            NewsItemList list = new NewsItemList();
            list.AddRange(ServiceRules.Search<NewsItem>(this, sSearchString, iMaxRecords,
                items => items.OrderByDescending(i => ServiceRules.DateOf(i.ReleaseDate) ?? DateTime.MinValue)));
            return list;
        }

        /// <summary>
        /// Mails a news item, from sFrom, to the address-book entries interested in it: those that
        /// chose one of its topics in the interests field (the table field numbered
        /// iInterestsTypeId) and, when sCategory is given, an item of that name in any table field.
        /// Each gets its own message: sSubjectPrefix and the headline as subject, the abstract and
        /// story between sBodyPrefix and sBodySuffix as body. Sent through the configured mail
        /// server (EmailAccess); MxException when none is configured.
        /// </summary>
        public void SendEmailAlerts(NewsItem pNewsItem, string sFrom, string sSubjectPrefix, string sBodyPrefix, string sBodySuffix, string sCategory, int iInterestsTypeId)
        {
            if (pNewsItem == null)
                throw new MxException("No news item was given.", "SendEmailAlerts needs a news item.");
            Session.RequireAdministrator("announce news");
            Mail.MailAddress from;
            try
            {
                from = new Mail.MailAddress((sFrom ?? "").Trim());
            }
            catch (FormatException)
            {
                throw new MxException("The sender's e-mail address is not valid.", "'" + sFrom + "' is no e-mail address.");
            }
            catch (ArgumentException)
            {
                throw new MxException("The sender's e-mail address is not valid.", "No sender address was given.");
            }
            List<string> recipients = AlertRecipients(pNewsItem, sCategory, iInterestsTypeId);
            using (Mail.SmtpClient client = EmailAccess.MailClient())
            {
                foreach (string address in recipients)
                {
                    using (Mail.MailMessage message = new Mail.MailMessage())
                    {
                        message.From = from;
                        message.To.Add(address);
                        message.Subject = (sSubjectPrefix ?? "") + (pNewsItem.Headline.Value ?? "");
                        message.SubjectEncoding = Encoding.UTF8;
                        message.BodyEncoding = Encoding.UTF8;
                        message.Body = AlertBody(pNewsItem, sBodyPrefix, sBodySuffix);
                        try
                        {
                            client.Send(message);
                        }
                        catch (Exception e) when (e is Mail.SmtpException || e is InvalidOperationException)
                        {
                            throw new MxException("The news alert could not be sent.", "To '" + address + "': " + e.Message + (e.InnerException == null ? "" : " " + e.InnerException.Message));
                        }
                    }
                }
            }
        }

        #region Helpers

        /// <summary>
        /// A news item needs a headline, a release date and an importance from 0 to 5.
        /// </summary>
        private static void Check(NewsItem item)
        {
            if (string.IsNullOrEmpty(item.Headline.Value) || item.Headline.Value.Trim().Length == 0)
                throw new MxException("A news item needs a headline.", "The news item's Headline is empty.");
            ServiceRules.CheckDate(item.ReleaseDate, "The release date");
            if (ServiceRules.DateOf(item.ReleaseDate) == null)
                throw new MxException("A news item needs a release date.", "The news item's ReleaseDate is empty.");
            if (item.Importance.Value < 0 || item.Importance.Value > MaximumImportance)
                throw new MxException("The importance of a news item is 0 (hidden) to 5.", "Importance " + item.Importance.Value + ".");
        }

        /// <summary>
        /// The topics of a news item: the lines of its KeyWords.
        /// </summary>
        internal static List<string> Topics(NewsItem item)
        {
            return (item.KeyWords.Value ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Trim()).Where(t => t.Length > 0).Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        /// <summary>
        /// The e-mail addresses of the entries interested in the item (see SendEmailAlerts), each
        /// once.
        /// </summary>
        private List<string> AlertRecipients(NewsItem item, string category, int interestsTypeId)
        {
            UdfSetupTable interests = Store.ReadAll<UdfSetupTable>().FirstOrDefault(t => UdfAccess.NumberOf(t) == interestsTypeId);
            if (interests == null)
                throw new MxException("The interests field was not found.", "No table field is numbered " + interestsTypeId + ".");
            HashSet<string> topics = new HashSet<string>(Topics(item), StringComparer.CurrentCultureIgnoreCase);
            HashSet<string> topicItems = new HashSet<string>(Store.ReadChildren<UdfSetupTableItem>(interests.Key)
                .Where(i => topics.Contains((i.Name.Value ?? "").Trim())).Select(i => i.Key));
            HashSet<string> categoryItems = string.IsNullOrWhiteSpace(category) ? null : new HashSet<string>(Store.ReadAll<UdfSetupTableItem>()
                .Where(i => string.Equals((i.Name.Value ?? "").Trim(), category.Trim(), StringComparison.CurrentCultureIgnoreCase)).Select(i => i.Key));
            EmailAccess email = new EmailAccess(Session);
            List<string> addresses = new List<string>();
            foreach (AbEntry entry in Store.ReadAll<AbEntry>().Where(e => !(e is DefaultEntry)))
            {
                List<string> chosen = Store.Linked(UdfAccess.TableValueLink, entry.Key, null);
                if (!chosen.Any(topicItems.Contains) || (categoryItems != null && !chosen.Any(categoryItems.Contains)))
                    continue;
                string address = email.GetBestEmailAddress(entry.Key, true, false);
                if (!string.IsNullOrWhiteSpace(address) && !addresses.Contains(address.Trim(), StringComparer.OrdinalIgnoreCase))
                    addresses.Add(address.Trim());
            }
            return addresses;
        }

        private static string AlertBody(NewsItem item, string prefix, string suffix)
        {
            StringBuilder body = new StringBuilder();
            if (!string.IsNullOrEmpty(prefix))
                body.AppendLine(prefix);
            body.AppendLine(item.Headline.Value ?? "");
            if (!string.IsNullOrEmpty(item.Abstract.Value))
                body.AppendLine().AppendLine(item.Abstract.Value);
            if (!string.IsNullOrEmpty(item.StoryText.Value))
                body.AppendLine().AppendLine(item.StoryText.Value);
            if (!string.IsNullOrEmpty(suffix))
                body.AppendLine().AppendLine(suffix);
            return body.ToString();
        }

        #endregion
    }
}
