using System;
using System.Collections.Generic;
using System.Linq;
using Mail = System.Net.Mail;

// What assigning, escalating and resolving a case do besides changing it: the notices by mail, the follow-up task
// and the draft article.
namespace Valraria.Data
{
    public partial class CSCaseAccess
    {
        /// <summary>
        /// The customer notification template of an action (Assign, Escalate, Resolve) when bCustomer asks for the
        /// customer's notice; MxFindObjectException when none is kept. Null when no notice is asked for.
        /// </summary>
        private TemplateDocument CustomerTemplate(string action, bool bCustomer)
        {
            if (!bCustomer)
                return null;
            TemplateDocument template = Template(CustomerTemplatePrefix + action);
            if (template == null)
                throw new MxFindObjectException("No template has been assigned to the customer notice.", "No template of type '" + CustomerTemplatePrefix + action + "' is kept.");
            return template;
        }

        private TemplateDocument Template(string templateType)
        {
            return Store.ReadAll<TemplateDocument>().FirstOrDefault(t => string.Equals(t.TemplateType.Value, templateType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Mails the notices of an action on a stored case through the configured mail server, from the logged-in
        /// user: to each of the users who has an e-mail address (from the action's user template when one is kept),
        /// and with a customer template to the case's contact, else its parent. With an article, the users' notices
        /// (bArticleForUsers) and the customer's (bArticleForCustomer) carry its number, title and text.
        /// </summary>
        private void SendNotices(CSCase oCase, string action, IEnumerable<string> userKeys, TemplateDocument customerTemplate,
            Article article, bool bArticleForUsers, bool bArticleForCustomer)
        {
            List<string[]> notices = new List<string[]>();
            TemplateDocument userTemplate = Template(UserTemplatePrefix + action);
            foreach (User user in userKeys.Where(k => !string.IsNullOrEmpty(k)).Distinct().Select(k => Store.Read<User>(k)).Where(u => u != null))
                if (!string.IsNullOrWhiteSpace(user.Details.EmailAddress.Value))
                    notices.Add(new[] { user.Details.EmailAddress.Value.Trim(), NoticeBody(oCase, userTemplate, bArticleForUsers ? article : null) });
            if (customerTemplate != null)
            {
                EmailAccess mail = new EmailAccess(Session);
                string address = string.IsNullOrEmpty(oCase.ContactKey.Value) ? "" : mail.GetBestEmailAddress(oCase.ContactKey.Value, true, true);
                if (address.Length == 0 && !string.IsNullOrEmpty(oCase.ParentKey))
                    address = mail.GetBestEmailAddress(oCase.ParentKey, true, false);
                if (address.Length == 0)
                    throw new MxException("The customer of the case has no e-mail address.", "Neither the contact nor the parent of case " + oCase.CaseNumber.Value + " has one.");
                notices.Add(new[] { address, NoticeBody(oCase, customerTemplate, bArticleForCustomer ? article : null) });
            }
            if (notices.Count == 0)
                return;
            User sender = Session.ReadActingUser();
            string from = sender == null ? "" : (sender.Details.EmailAddress.Value ?? "").Trim();
            string subject = "Case " + oCase.CaseNumber.Value + " " + (action.EndsWith("e") ? action + "d" : action + "ed").ToLowerInvariant() + ": " + oCase.Subject.Value;
            try
            {
                using (Mail.SmtpClient client = EmailAccess.MailClient())
                    foreach (string[] notice in notices)
                        using (Mail.MailMessage message = new Mail.MailMessage())
                        {
                            if (from.Length > 0)
                                message.From = new Mail.MailAddress(from);
                            message.To.Add(notice[0]);
                            message.Subject = subject;
                            message.Body = notice[1];
                            client.Send(message);
                        }
            }
            catch (Exception e) when (e is Mail.SmtpException || e is InvalidOperationException || e is FormatException)
            {
                throw new MxException("The notice could not be sent.", e.Message + (e.InnerException == null ? "" : " " + e.InnerException.Message));
            }
        }

        /// <summary>
        /// A notice's text: the template's text, then the case (and the article when one is given).
        /// </summary>
        private string NoticeBody(CSCase oCase, TemplateDocument template, Article article)
        {
            string text = template == null ? "" : (string.IsNullOrEmpty(template.Text) ? template.TemplateText.Value ?? "" : template.Text);
            text += (text.Length > 0 ? "\r\n\r\n" : "") + "Case " + oCase.CaseNumber.Value + ": " + oCase.Subject.Value + "\r\nStatus: " + oCase.StatusName.Value
                + "\r\nContact: " + oCase.ContactName.Value + "\r\n\r\n" + oCase.Description.Value;
            if (article != null)
                text += "\r\n\r\nArticle " + article.ArticleNumber.Value + ": " + article.Name.Value + "\r\n" + article.Data.Value;
            return text;
        }

        /// <summary>
        /// A task in the logged-in user's hotlist to follow up the case.
        /// </summary>
        private void AddFollowUpTask(CSCase oCase)
        {
            Task task = new Task(oCase.Key, null);
            User me = Session.ReadActingUser();
            task.Owner.Value = me == null ? Session.UserKey : me.Key;
            task.Text.Value = ("Follow up case " + oCase.CaseNumber.Value + ": " + oCase.Subject.Value).Trim();
            if (task.Text.Value.Length > task.Text.MaximumCharacters)
                task.Text.Value = task.Text.Value.Substring(0, task.Text.MaximumCharacters);
            new TaskAccess(Session).Insert(task);
        }

        /// <summary>
        /// A draft knowledge-base article made from a case and its resolution: titled after the case, its text the
        /// resolution. Needs the right to add articles.
        /// </summary>
        private Article AddDraftArticle(CSCase oCase, string sResolution)
        {
            Article article = new Article();
            article.Name.Value = string.IsNullOrWhiteSpace(oCase.Subject.Value) ? "Case " + oCase.CaseNumber.Value : oCase.Subject.Value;
            article.Description.Value = oCase.Description.Value;
            article.Data.Value = sResolution ?? "";
            new ArticleAccess(Session).Insert(article);
            return article;
        }
    }
}
