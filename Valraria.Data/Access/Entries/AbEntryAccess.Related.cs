using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Copying and moving what belongs to one entry (the source) to another (the target), as
    /// merging entries and moving contacts need it.
    /// </summary>
    public partial class AbEntryAccess
    {
        /// <summary>
        /// The source and target entries; the user must have full access to both.
        /// </summary>
        private void SourceAndTarget(string sourceKey, string targetKey, out AbEntry source, out AbEntry target)
        {
            source = AbEntryRules.ReadEntry<AbEntry>(Store, sourceKey);
            target = AbEntryRules.ReadEntry<AbEntry>(Store, targetKey);
            if (AbEntryRules.Same(source.Key, target.Key))
                throw new MxException("The source and the target are the same entry.", "'" + sourceKey + "' was given as both source and target.");
            AbEntryRules.CheckFullAccess(Session, source);
            AbEntryRules.CheckFullAccess(Session, target);
        }

        /// <summary>
        /// The target named by its key or, without one, by its client id and contact number.
        /// </summary>
        private string ResolveTarget(string targetKey, string targetId, int targetNumber)
        {
            if (!string.IsNullOrEmpty(targetKey))
                return targetKey;
            AbEntry entry = Store.ReadAll<AbEntry>().FirstOrDefault(e => !(e is DefaultEntry)
                && AbEntryRules.Same(e.ClientId.Value, targetId) && e.ContactNumber.Value == targetNumber);
            if (entry == null)
                throw new MxException("The target entry was not found.", "No entry has client id '" + targetId + "' and contact number " + targetNumber + ".");
            return entry.Key;
        }

        #region Copies

        /// <summary>
        /// Copies the notes of the source to the target, each text after prefixText when one is
        /// given; deleteSource removes the source's notes.
        /// </summary>
        public void CopyNotes(string sourceKey, string targetKey, string targetId, int targetNumber, string prefixText, bool deleteSource)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, ResolveTarget(targetKey, targetId, targetNumber), out source, out target);
            AbEntryRules.CopyBelonging<Note>(Store, source.Key, target.Key, deleteSource, n => Prefix(n.Text, prefixText));
        }

        public void CopyDocuments(string sourceKey, string targetKey, bool deleteSource)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.CopyBelonging<Document>(Store, source.Key, target.Key, deleteSource, null);
        }

        public void CopyOpportunities(string sourceKey, string targetKey, bool deleteSource)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.CopyBelonging<Opportunity>(Store, source.Key, target.Key, deleteSource,
                o => o.ParentName.Value = AbEntryRules.Same(o.ParentKey, target.Key) ? target.FullName.Value : o.ParentName.Value, "ParentKey", "ContactKey");
        }

        public void CopyCSCases(string sourceKey, string targetKey, bool deleteSource)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.CopyBelonging<CSCase>(Store, source.Key, target.Key, deleteSource,
                c => c.ParentName.Value = AbEntryRules.Same(c.ParentKey, target.Key) ? target.FullName.Value : c.ParentName.Value, "ParentKey", "ContactKey");
        }

        /// <summary>
        /// Copies one address of the source (its index in ReadAddressList) to the target and
        /// returns the new address's key; deleteSource removes it from the source.
        /// </summary>
        public string CopyAddress(string sourceKey, string targetKey, int addressIndex, bool deleteSource)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            List<Address> addresses = Store.ReadChildren<Address>(source.Key);
            if (addressIndex < 0 || addressIndex >= addresses.Count)
                throw new MxException("The entry has no such address.", "'" + sourceKey + "' has " + addresses.Count + " addresses; index " + addressIndex + " was asked for.");
            Address copy = AbEntryRules.Clone(addresses[addressIndex]);
            Store.Insert(copy, target.Key);
            if (deleteSource)
                new AddressAccess(Session).Delete(addresses[addressIndex].Key);
            return copy.Key;
        }

        /// <summary>
        /// Copies the source's values of user-defined fields (its children that name a UDF setup
        /// in SetupKey, and its links to table items) to the target, over the target's values of
        /// the same fields; an empty source value is copied only when evenEmpty. deleteSource
        /// removes the source's values.
        /// </summary>
        public void CopyUdfs(string sourceKey, string targetKey, string type, bool evenEmpty, bool deleteSource)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            List<MxAbObject> targetValues = UdfValues(target.Key);
            foreach (MxAbObject value in UdfValues(source.Key))
            {
                string text = value.GetFieldValue("Value");
                if (evenEmpty || !string.IsNullOrEmpty(text))
                {
                    MxAbObject existing = targetValues.FirstOrDefault(v => AbEntryRules.Same(v.GetFieldValue("SetupKey"), value.GetFieldValue("SetupKey")));
                    if (existing == null)
                        Store.Insert(AbEntryRules.Clone(value), target.Key);
                    else
                    {
                        existing.SetValue("Value", text);
                        Store.Update(existing);
                    }
                }
                if (deleteSource)
                    Store.Delete(value.Key);
            }
            // A table field's choice (links to its items) replaces the target's choice of that table.
            List<KeyValuePair<string, string>> targetItems = Store.LinksOf(target.Key, null).Where(l => Store.Read<UdfSetupTableItem>(l.Value) != null).ToList();
            foreach (IGrouping<string, KeyValuePair<string, string>> table in Store.LinksOf(source.Key, null)
                .Where(l => Store.Read<UdfSetupTableItem>(l.Value) != null).GroupBy(l => Store.ParentOf(l.Value)))
            {
                foreach (KeyValuePair<string, string> old in targetItems.Where(l => Store.ParentOf(l.Value) == table.Key))
                    Store.Unlink(old.Key, target.Key, old.Value);
                foreach (KeyValuePair<string, string> link in table)
                {
                    Store.Link(link.Key, target.Key, link.Value);
                    if (deleteSource)
                        Store.Unlink(link.Key, source.Key, link.Value);
                }
            }
        }

        private List<MxAbObject> UdfValues(string entryKey)
        {
            return Store.ReadChildren<MxAbObject>(entryKey).Where(c => !string.IsNullOrEmpty(c.GetFieldValue("SetupKey"))).ToList();
        }

        private static void Prefix(MxString text, string prefixText)
        {
            if (!string.IsNullOrEmpty(prefixText))
                text.Value = prefixText + (text.Value ?? "");
        }

        #endregion

        #region Moves

        /// <summary>
        /// Makes the tasks of the source belong to the target (named by key, or by client id and
        /// contact number).
        /// </summary>
        public void UpdateTasks(string sourceKey, string targetKey, string targetId, int targetNumber)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, ResolveTarget(targetKey, targetId, targetNumber), out source, out target);
            foreach (Task task in AbEntryRules.Belonging<Task>(Store, source.Key, "ParentKey"))
            {
                task.Parent.Value = target.FullName.Value;
                Store.Update(task);
            }
            AbEntryRules.Repoint<Task>(Store, source.Key, target.Key, "ParentKey", "ParentContactKey");
        }

        public void UpdateAppointments(string sourceParentKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceParentKey, targetKey, out source, out target);
            AbEntryRules.Repoint<Appointment>(Store, source.Key, target.Key, "ParentKey");
            AbEntryRules.RelinkMemberships<Appointment>(Store, source.Key, target.Key);
        }

        public void UpdateCSCases(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            foreach (CSCase cscase in AbEntryRules.Belonging<CSCase>(Store, source.Key, "ParentKey"))
            {
                cscase.ParentName.Value = target.FullName.Value;
                Store.Update(cscase);
            }
            AbEntryRules.Repoint<CSCase>(Store, source.Key, target.Key, "ParentKey", "ContactKey");
        }

        public void UpdateOpportunities(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            foreach (Opportunity opportunity in AbEntryRules.Belonging<Opportunity>(Store, source.Key, "ParentKey"))
            {
                opportunity.ParentName.Value = target.FullName.Value;
                Store.Update(opportunity);
            }
            AbEntryRules.Repoint<Opportunity>(Store, source.Key, target.Key, "ParentKey", "ContactKey");
        }

        /// <summary>
        /// The source's roles in opportunities (its links from opportunities other than as partner
        /// or competitor) go to the target.
        /// </summary>
        public void UpdateOpportunityRoleContacts(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.RelinkMemberships<Opportunity>(Store, source.Key, target.Key, AbEntryRules.PartnerLink, AbEntryRules.CompetitorLink);
        }

        public void UpdateActionPlan(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.Repoint<ActionPlan>(Store, source.Key, target.Key, "ParentKey", "ClientKey");
        }

        /// <summary>
        /// The source's memberships in campaigns, and its campaign accounts, go to the target.
        /// </summary>
        public void UpdateCampaigns(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.RelinkMemberships<Campaign>(Store, source.Key, target.Key);
            AbEntryRules.Repoint<CampaignAccount>(Store, source.Key, target.Key, "ClientKey");
        }

        /// <summary>
        /// Every favourite list that holds the source holds the target instead.
        /// </summary>
        public void UpdateFavoriteLists(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.Relink(Store, FavoriteListLink, source.Key, target.Key, false);
        }

        /// <summary>
        /// The entries related to the source are related to the target, and contacts that
        /// reported to the source report to the target.
        /// </summary>
        public void UpdateRelatedEntries(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.Relink(Store, AbEntryRules.RelatedEntryLink, source.Key, target.Key, true);
            AbEntryRules.Repoint<Contact>(Store, source.Key, target.Key, "ReportsTo");
        }

        /// <summary>
        /// The source's partners and competitors, and the entries and opportunities that have the
        /// source as partner or competitor, go to the target.
        /// </summary>
        public void UpdateCompetitorsAndPartners(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            foreach (string member in Store.Linked(AbEntryRules.PartnerLink, source.Key, null))
                Store.SetInfo("Partner:" + target.Key + ":" + member, Store.GetInfo("Partner:" + source.Key + ":" + member));
            AbEntryRules.Relink(Store, AbEntryRules.PartnerLink, source.Key, target.Key, true);
            AbEntryRules.Relink(Store, AbEntryRules.CompetitorLink, source.Key, target.Key, true);
            foreach (Opportunity opportunity in Store.ReadAll<Opportunity>())
            {
                bool changed = false;
                if (AbEntryRules.Same(opportunity.CompetitorAssigned.Value, source.Key))
                {
                    opportunity.CompetitorAssigned.Value = target.Key;
                    changed = true;
                }
                if (AbEntryRules.Same(opportunity.PartnerAssigned.Value, source.Key))
                {
                    opportunity.PartnerAssigned.Value = target.Key;
                    changed = true;
                }
                if (changed)
                    Store.Update(opportunity);
            }
        }

        /// <summary>
        /// The source's order desk records go to the target.
        /// </summary>
        public void UpdateOrderDesk(string sourceKey, string targetKey)
        {
            AbEntry source, target;
            SourceAndTarget(sourceKey, targetKey, out source, out target);
            AbEntryRules.Relink(Store, AbEntryRules.OrderDeskLink, source.Key, target.Key, true);
        }

        /// <summary>
        /// Moves a contact to another company: a new contact of the target company with the
        /// source's values (and the company's main address when useMainAddress), its notes
        /// (after prefixText when prefixNotes), documents and addresses; maintainAssociation
        /// relates the new contact to the old company; the update flags move the source's
        /// related entries, favourite list places and campaigns to the new contact;
        /// deleteSourceEntry removes the source. Returns the new contact's key.
        /// </summary>
        public string MoveContact(string sourceKey, string targetKey, bool useMainAddress, bool prefixNotes, string prefixText, bool maintainAssociation, bool updateRelatedEntries, bool updateFavoriteLists, bool updateCampaigns, bool deleteSourceEntry)
        {
            Contact source = AbEntryRules.ReadEntry<Contact>(Store, sourceKey);
            Company company = AbEntryRules.ReadEntry<Company>(Store, targetKey);
            AbEntryRules.CheckFullAccess(Session, source);
            if (AbEntryRules.Same(source.ParentKey.Value, company.Key))
                throw new MxException("The contact is already in that company.", "'" + sourceKey + "' is a contact of '" + targetKey + "'.");

            Contact moved = AbEntryRules.Clone(source);
            moved.ParentKey.Value = company.Key;
            if (AbEntryRules.Same(moved.CompanyName.Value, source.Parent.Value) || string.IsNullOrEmpty(moved.CompanyName.Value))
                moved.CompanyName.Value = company.CompanyName.Value;
            if (useMainAddress)
            {
                moved.CurrentAddress = AbEntryRules.Clone(company.CurrentAddress);
                moved.CurrentAddress.Key = company.CurrentAddress.Key;
            }
            Insert(moved);

            string oldCompanyKey = source.ParentKey.Value;
            AbEntryRules.CopyBelonging<Note>(Store, source.Key, moved.Key, false, n => Prefix(n.Text, prefixNotes ? prefixText : null));
            AbEntryRules.CopyBelonging<Document>(Store, source.Key, moved.Key, false, null);
            if (!useMainAddress)
                AbEntryRules.CopyBelonging<Address>(Store, source.Key, moved.Key, false, null);
            if (maintainAssociation && !string.IsNullOrEmpty(oldCompanyKey))
                Store.Link(AbEntryRules.RelatedEntryLink, oldCompanyKey, moved.Key);
            if (updateRelatedEntries)
                UpdateRelatedEntries(source.Key, moved.Key);
            if (updateFavoriteLists)
                UpdateFavoriteLists(source.Key, moved.Key);
            if (updateCampaigns)
                UpdateCampaigns(source.Key, moved.Key);
            if (deleteSourceEntry)
                Delete(source.Key);
            return moved.Key;
        }

        #endregion
    }
}
