using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;

namespace Valraria.Data
{
    /// <summary>
    /// The logins of address-book entries to the portals (the partner and customer publishing
    /// centers, context MA_PARTNER or MA_CUSTOMER, and the e-store): each context has its own login
    /// ids, each standing for one entry; the password is the entry's portal password. A sub-context
    /// (a portal's SubContext) has login ids of its own, and a portal that names a required category
    /// (AlternateRequiredCategory) lets in only entries holding a table item of that name.
    /// </summary>
    public partial class AddressBookMaster
    {
        public string ExternalLogin(string sContext, string sSubContext, string sAlternateRequiredCategory, string sUserId, string sPassword, ref string sLoggedInAbEntryKey)
        {
            MxStore store = CurrentStore();
            string entryKey = ExternalEntryKey(store, sContext + sSubContext, sUserId);
            AbEntry entry = entryKey == null ? null : store.Read<AbEntry>(entryKey);
            if (entry == null || !AbEntryRules.CheckExternalPassword(store, entry, sPassword))
                throw new MxLoginException("The user ID or password is not correct.", "Portal login to '" + sContext + "' failed for '" + sUserId + "'.");
            CheckCategory(store, entryKey, sAlternateRequiredCategory);
            return OpenExternal(store, entryKey, sUserId, ref sLoggedInAbEntryKey);
        }

        /// <summary>
        /// The portal login of the caller's Windows identity, which must be a login id of the context.
        /// </summary>
        public string ExternalLoginAuth(string sContext, string sSubContext, string sAlternateRequiredCategory, string sUserId, string sPassword, ref string sLoggedInAbEntryKey)
        {
            MxStore store = CurrentStore();
            string userId = WindowsIdentityName();
            string entryKey = ExternalEntryKey(store, sContext + sSubContext, userId);
            if (entryKey == null)
                throw new MxException("You have no portal login.", "The Windows identity '" + userId + "' is not a login of '" + sContext + "'.");
            return OpenExternal(store, entryKey, userId, ref sLoggedInAbEntryKey);
        }

        /// <summary>
        /// Gives the entry that has this last name, e-mail address and portal PIN the login id and
        /// password.
        /// </summary>
        public void ExternalLoginCreate(string sContext, string sSubContext, string sAlternateRequiredCategory, string sLastName, string sEmailAddress, string sPIN, string sUserId, string sPassword)
        {
            MxStore store = CurrentStore();
            if (string.IsNullOrEmpty(sPIN))
                throw new MxException("A PIN is required.", "ExternalLoginCreate needs the entry's portal PIN.");
            AbEntry entry = store.ReadAll<AbEntry>().FirstOrDefault(e => SameText(e.PortalPin.Value, sPIN)
                && SameText(e.EmailAddress1.Value, sEmailAddress) && SameText(e.GetFieldValue("LastName"), sLastName));
            if (entry == null)
                throw new MxException("No entry has that last name, e-mail address and PIN.", "No entry matched for '" + sEmailAddress + "'.");
            CheckCategory(store, entry.Key, sAlternateRequiredCategory);
            CreateExternalLogin(store, sContext + sSubContext, sUserId, entry.Key, sPassword);
        }

        public void EStoreLogin(string sContext, string sSubContext, string sAlternateRequiredCategory, string sUserId, string sPassword, ref string sLoggedInAbEntryKey, ref string sLoginString)
        {
            sLoginString = ExternalLogin(sContext, sSubContext, sAlternateRequiredCategory, sUserId, sPassword, ref sLoggedInAbEntryKey);
        }

        /// <summary>
        /// A new customer of the e-store: a new company or individual entry with a client ID, the login
        /// id and password, and the categories sAlternateRequiredCategory names (table items of those
        /// names, separated by commas or semicolons), logged in.
        /// </summary>
        public void EStoreLoginCreate(string sContext, string sSubContext, string sAlternateRequiredCategory, bool bIsCompany, string sUserId, string sPassword, ref string sLoggedInAbEntryKey, ref string sLoginString)
        {
            MxStore store = CurrentStore();
            if (ExternalEntryKey(store, sContext + sSubContext, sUserId) != null)
                throw new MxExternalLoginUniqueIdException("That user ID is taken.", "'" + sUserId + "' is a login of '" + sContext + "' already.");
            AbEntry entry = bIsCompany ? (AbEntry)new Company() : new Individual();
            entry.FullName.Value = sUserId;
            entry.SetValue(bIsCompany ? "CompanyName" : "LastName", sUserId);
            entry.CreationDate.SetValue(DateTime.Now);
            entry.LastModifyDate.SetValue(DateTime.Now);
            entry.ClientId.Value = AbEntryAccess.NextClientId(store);
            List<string> categories = (sAlternateRequiredCategory ?? "").Split(',', ';').Where(c => c.Trim().Length > 0).ToList();
            List<UdfSetupTableItem> items = store.ReadAll<UdfSetupTableItem>().Where(i => categories.Any(c => SameText(c, i.Name.Value))).ToList();
            string unknown = categories.FirstOrDefault(c => !items.Any(i => SameText(c, i.Name.Value)));
            if (unknown != null)
                throw new MxException("A category for new accounts is not known.", "No table field has the item '" + unknown.Trim() + "'.");
            store.Insert(entry);
            foreach (UdfSetupTableItem item in items)
                store.Link(UdfAccess.TableValueLink, entry.Key, item.Key);
            CreateExternalLogin(store, sContext + sSubContext, sUserId, entry.Key, sPassword);
            sLoginString = OpenExternal(store, entry.Key, sUserId, ref sLoggedInAbEntryKey);
        }

        /// <summary>
        /// Mails the entry with this login id, last name and e-mail address a new password, through
        /// the mail server of the configuration (system.net/mailSettings).
        /// </summary>
        public void EmailForgottenCredentials(string sContext, string sSubContext, string sAlternateRequiredCategory, string sAddressBookKey, string sLastName, string sLoginId, string sEmailAddress)
        {
            EmailForgottenCredentials2(sContext, sSubContext, sAlternateRequiredCategory, sAddressBookKey, sLastName, sLoginId, sEmailAddress,
                null, "Your login", "Your login to the portal is below.");
        }

        public void EmailForgottenCredentials2(string sContext, string sSubContext, string sAlternateRequiredCategory, string sAddressBookKey, string sLastName, string sLoginId, string sEmailAddress, string sEmailFrom, string sEmailSubject, string sEmailBody)
        {
            MxStore store = StoreNamed(sAddressBookKey);
            string entryKey = ExternalEntryKey(store, sContext + sSubContext, sLoginId);
            AbEntry entry = entryKey == null ? null : store.Read<AbEntry>(entryKey);
            if (entry == null || !SameText(entry.EmailAddress1.Value, sEmailAddress) || !SameText(entry.GetFieldValue("LastName"), sLastName))
                throw new MxException("No login has that user ID, last name and e-mail address.", "No portal login of '" + sContext + "' matched '" + sLoginId + "'.");
            string password = NewPassword();
            try
            {
                using (SmtpClient smtp = EmailAccess.MailClient())
                using (MailMessage mail = sEmailFrom == null ? new MailMessage() : new MailMessage { From = new MailAddress(sEmailFrom) })
                {
                    mail.To.Add(sEmailAddress);
                    mail.Subject = sEmailSubject;
                    mail.Body = sEmailBody + Environment.NewLine + Environment.NewLine + "User ID: " + sLoginId + Environment.NewLine + "Password: " + password;
                    smtp.Send(mail);
                }
            }
            catch (Exception e) when (e is SmtpException || e is InvalidOperationException || e is FormatException)
            {
                throw new MxException("The e-mail could not be sent.", e.Message);
            }
            AbEntryRules.SetExternalPassword(store, entryKey, password);
        }

        /// <summary>
        /// A forced password change completes the login that asked for it; no login asks for one
        /// here, so no token is known.
        /// </summary>
        public void CompleteForcedPasswordChange(string sPasswordPolicyErrorToken, string sNewPassword)
        {
            throw new MxException("The password change request is not known.", "No forced password change is pending for that token.");
        }

        private string OpenExternal(MxStore store, string entryKey, string userId, ref string loggedInAbEntryKey)
        {
            MxSession session = MxSession.Open(store, entryKey, userId, false);
            loggedInAbEntryKey = entryKey;
            return session.LoginString;
        }

        private static void CreateExternalLogin(MxStore store, string context, string userId, string entryKey, string password)
        {
            if (string.IsNullOrEmpty(userId))
                throw new MxException("A user ID is required.", "A portal login needs a user ID.");
            if (ExternalEntryKey(store, context, userId) != null)
                throw new MxExternalLoginUniqueIdException("That user ID is taken.", "'" + userId + "' is a login of '" + context + "' already.");
            SetLogin(store, ExternalLoginId(context, userId), entryKey, password);
            AbEntryRules.SetExternalPassword(store, entryKey, password);
        }

        /// <summary>
        /// Refuses an entry that holds no table item named category, when one is named.
        /// </summary>
        private static void CheckCategory(MxStore store, string entryKey, string category)
        {
            if (string.IsNullOrWhiteSpace(category))
                return;
            HashSet<string> chosen = new HashSet<string>(store.Linked(UdfAccess.TableValueLink, entryKey, null));
            if (!store.ReadAll<UdfSetupTableItem>().Any(i => chosen.Contains(i.Key) && SameText(i.Name.Value, category)))
                throw new MxLoginException("You may not log in to this portal.", "The entry '" + entryKey + "' is not in the category '" + category + "'.");
        }

        private static string ExternalEntryKey(MxStore store, string context, string userId)
        {
            using (Mono.Data.Sqlite.SqliteConnection connection = store.Open())
                return MxStore.Scalar(connection, "SELECT UserKey FROM MxLogins WHERE UserId = @p0", ExternalLoginId(context, userId)) as string;
        }

        private static string ExternalLoginId(string context, string userId)
        {
            return (context ?? "") + ":" + userId;
        }

        private static bool SameText(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static string NewPassword()
        {
            byte[] bytes = new byte[9];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return Convert.ToBase64String(bytes).Replace('+', 'x').Replace('/', 'y');
        }
    }
}
