using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Opportunities (children of their address book entry) with their stages, completion
    /// reasons, competitors and partners, sales teams, strategies, notes and documents.
    /// Status numbers: 0 new, 1 update, 2 in progress, 3 won, 4 lost, 5 abandoned, 6 suspended;
    /// 3 to 6 complete an opportunity and take a completion reason of their completion status
    /// (CompletionStatusId: 10, 11, 12, 16).
    /// </summary>
    public partial class OpportunityAccess : MxAbAccess
    {
        internal const int StatusInProgress = 2;
        internal const int FirstCompletedStatus = 3;
        internal const int LastStatus = 6;
        private const string KeyFieldKind = "Opportunity";
        private static readonly string[] StatusNames = { "New", "Update", "In Progress", "Won", "Lost", "Abandoned", "Suspended" };

        internal OpportunityAccess(MxSession session) : base(session) { }

        #region Opportunities

        /// <summary>
        /// Stores a new opportunity as a child of its entry (ParentKey), numbered, named after
        /// its entry, status, reason, team and strategy, with its revenue in the corporate currency.
        /// </summary>
        public void Insert(Opportunity opportunity)
        {
            Session.RequireRight(r => r.OpportunityInsert, "add opportunities");
            Complete(opportunity);
            if (string.IsNullOrEmpty(opportunity.OpportunityId.Value))
            {
                int last = 0, id;
                foreach (Opportunity other in Store.ReadAll<Opportunity>())
                    if (int.TryParse(other.OpportunityId.Value, NumberStyles.None, CultureInfo.InvariantCulture, out id))
                        last = Math.Max(last, id);
                opportunity.OpportunityId.Value = (last + 1).ToString(CultureInfo.InvariantCulture);
            }
            InsertObject(opportunity, opportunity.ParentKey);
        }

        /// <summary>
        /// Saves a stored opportunity; values left unset keep the stored ones. It stays with its
        /// entry.
        /// </summary>
        public void Update(Opportunity opportunity)
        {
            Session.RequireRight(r => r.OpportunityModify, "change opportunities");
            Opportunity stored = SalesRules.Merge(Store, opportunity, "opportunity");
            stored.ParentKey = Store.ParentOf(stored.Key);
            Complete(stored);
            UpdateObject(stored);
            opportunity.CopyFrom(stored);
        }

        /// <summary>
        /// Removes an opportunity with its notes, documents, competitors, partners and strategy.
        /// </summary>
        public void Delete(string sKey)
        {
            Session.RequireRight(r => r.OpportunityDelete, "delete opportunities");
            ReadOpportunity(sKey);
            Store.Delete(sKey);
        }

        /// <summary>
        /// The opportunities (not default entries) that the search string matches, at most
        /// iMaxRecords when that is above 0.
        /// </summary>
        public OpportunityList ReadList(string sSearchString, int iMaxRecords = 0)
        {
            OpportunityList list = new OpportunityList();
            SearchEvaluator search = SearchEvaluator.Parse(PartnerSearch(EntrySearch(sSearchString)));
            SearchContext context = new SearchContext(Store);
            foreach (Opportunity opportunity in Store.ReadAll<Opportunity>())
            {
                if (opportunity.GetType() != typeof(Opportunity) || !search.Matches(opportunity, context))
                    continue;
                list.Add(opportunity);
                if (iMaxRecords > 0 && list.Count >= iMaxRecords)
                    break;
            }
            return list;
        }

        /// <summary>
        /// The key made of a data machine id and a sequence number, when an opportunity has it.
        /// </summary>
        public string ReadOpportunityKeyFromIds(long dataMachineId, long sequenceNumber)
        {
            string key = dataMachineId.ToString(CultureInfo.InvariantCulture) + "-" + sequenceNumber.ToString(CultureInfo.InvariantCulture);
            return ReadOpportunity(key).Key;
        }

        /// <summary>
        /// The search string for the opportunities that a mobile device names by the ids it holds
        /// for them: their keys or the sequence numbers of their keys. Ids of no opportunity are
        /// left out, so the search may match nothing.
        /// </summary>
        public string GetSearchStringForMeciSyncIds(string deviceId, ArrayList deviceRecordIds)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
                throw new MxException("The device is not known.", "GetSearchStringForMeciSyncIds needs the id of the device.");
            Dictionary<string, string> bySequence = new Dictionary<string, string>();
            HashSet<string> keys = new HashSet<string>();
            foreach (Opportunity opportunity in Store.ReadAll<Opportunity>().Where(o => o.GetType() == typeof(Opportunity)))
            {
                keys.Add(opportunity.Key);
                bySequence[SalesRules.NumberOf(opportunity.Key).ToString(CultureInfo.InvariantCulture)] = opportunity.Key;
            }
            List<string> found = new List<string>();
            foreach (object id in deviceRecordIds ?? new ArrayList())
            {
                string text = Convert.ToString(id, CultureInfo.InvariantCulture)?.Trim();
                string key;
                if (string.IsNullOrEmpty(text))
                    continue;
                if (keys.Contains(text))
                    found.Add(text);
                else if (bySequence.TryGetValue(text, out key))
                    found.Add(key);
            }
            return MxSearchString.MakeLIST(found.Distinct().ToArray());
        }

        /// <summary>
        /// Whether activities (tasks or appointments) are scheduled for the opportunity.
        /// </summary>
        public bool ReadIsOpportunityScheduled(string sOpportunityKey)
        {
            if (!IsStored(sOpportunityKey))
                return false;   // not stored yet: nothing is scheduled for it
            ReadOpportunity(sOpportunityKey);
            return Store.ReadAll<Task>().Any(t => t.ParentKey.Value == sOpportunityKey)
                || Store.ReadAll<Appointment>().Any(a => a.ParentKey.Value == sOpportunityKey)
                || Store.ReadChildren<Task>(sOpportunityKey).Count > 0
                || Store.ReadChildren<Appointment>(sOpportunityKey).Count > 0;
        }

        /// <summary>
        /// The values a new opportunity of the user starts with: the user's stored default entry,
        /// else in progress, in the corporate currency.
        /// </summary>
        public DefaultOpportunityEntry ReadDefaultOpportunityEntry(string sUserKey)
        {
            SalesRules.RequireUser(Store, sUserKey);
            DefaultOpportunityEntry entry = Store.ReadChildren<DefaultOpportunityEntry>(sUserKey).FirstOrDefault();
            if (entry != null)
                return entry;
            entry = new DefaultOpportunityEntry();
            entry.Status.Value = StatusInProgress;
            entry.StatusName.Value = StatusName(StatusInProgress);
            entry.RevenueCurrencyKey.Value = ReadCorporateCurrencyKey();
            return entry;
        }

        public NoteList ReadNoteList(string sOpportunityKey)
        {
            ReadOpportunity(sOpportunityKey);
            return SalesRules.NotesOf(Session, sOpportunityKey);
        }

        public DocumentList ReadDocumentList(string sOpportunityKey)
        {
            ReadOpportunity(sOpportunityKey);
            return SalesRules.DocumentsOf(Session, sOpportunityKey);
        }

        public string ReadKeyFieldSettings()
        {
            return SalesRules.ReadKeyFieldSettings(Session, KeyFieldKind);
        }

        public void SaveKeyFieldSettings(string sKeyFieldListKey)
        {
            SalesRules.SaveKeyFieldSettings(Session, KeyFieldKind, sKeyFieldListKey);
        }

        /// <summary>
        /// Checks an opportunity against its entry, status, reason, probability, team, strategy
        /// and currency, and fills the names and corporate amounts that follow from them.
        /// </summary>
        private void Complete(Opportunity opportunity)
        {
            AbEntry parent = SalesRules.RequireEntry(Store, opportunity.ParentKey, "address book entry of the opportunity");
            if (string.IsNullOrWhiteSpace(opportunity.Objective.Value))
                throw new MxException("The objective is required.", "An opportunity needs an objective.");
            int status = opportunity.Status.Value;
            if (status < 0 || status > LastStatus)
                throw new MxException("The status is not valid.", "Opportunity status " + status + " is not between 0 and " + LastStatus + ".");
            if (opportunity.ProbabilityClosing.Value < 0 || opportunity.ProbabilityClosing.Value > 100)
                throw new MxException("The probability of closing must be between 0 and 100.", "It was " + opportunity.ProbabilityClosing.Value + ".");
            opportunity.ParentName.Value = SalesRules.NameOf(parent);
            opportunity.ClientId.Value = parent.ClientId.Value;
            opportunity.ContactNumber.Value = parent.ContactNumber.Value;
            opportunity.StatusName.Value = StatusName(status);

            opportunity.ReasonName.Value = "";
            if (opportunity.Reason.Value != 0)
            {
                OpportunityCompletionReason reason = Store.ReadAll<OpportunityCompletionReason>().FirstOrDefault(r => SalesRules.NumberOf(r.Key) == opportunity.Reason.Value);
                if (status < FirstCompletedStatus)
                    throw new MxException("Only a completed opportunity has a completion reason.", "Status " + StatusName(status) + " takes no reason.");
                if (reason == null || reason.StatusId.Value != CompletionStatusId(status))
                    throw new MxException("The completion reason does not belong to the status.", "Reason " + opportunity.Reason.Value + " is not a reason of status " + StatusName(status) + ".");
                opportunity.ReasonName.Value = reason.Name.Value;
            }
            if (status >= FirstCompletedStatus && string.IsNullOrEmpty(opportunity.CloseDate.Value))
                opportunity.CloseDate.Value = MxAccess.Now();

            opportunity.TeamName.Value = "";
            if (!string.IsNullOrEmpty(opportunity.Team.Value))
                opportunity.TeamName.Value = ReadSalesTeam(opportunity.Team.Value).Name.Value;
            if (!string.IsNullOrEmpty(opportunity.TeamLeader.Value))
                SalesRules.RequireUser(Store, opportunity.TeamLeader.Value);
            opportunity.StrategyName.Value = "";
            if (!string.IsNullOrEmpty(opportunity.Strategy.Value))
                opportunity.StrategyName.Value = ReadStrategy(opportunity.Strategy.Value).Name.Value;

            if (string.IsNullOrEmpty(opportunity.RevenueCurrencyKey.Value))
                opportunity.RevenueCurrencyKey.Value = ReadCorporateCurrencyKey();
            if (string.IsNullOrEmpty(opportunity.RevenueCurrencyKey.Value))
            {
                opportunity.CorporateActualRevenue.Value = opportunity.ActualRevenue.Value;
                opportunity.CorporateForecastRevenue.Value = opportunity.ForecastRevenue.Value;
            }
            else
            {
                string when = string.IsNullOrEmpty(opportunity.StartDate.Value) ? null : opportunity.StartDate.Value;
                opportunity.CorporateActualRevenue.Value = CalculateCorporateCurrencyEquivalent(opportunity.RevenueCurrencyKey.Value, opportunity.ActualRevenue.Value, when);
                opportunity.CorporateForecastRevenue.Value = CalculateCorporateCurrencyEquivalent(opportunity.RevenueCurrencyKey.Value, opportunity.ForecastRevenue.Value, when);
            }
        }

        private static string StatusName(int status)
        {
            return status >= 0 && status < StatusNames.Length ? StatusNames[status] : "";
        }

        private Opportunity ReadOpportunity(string key)
        {
            Opportunity opportunity = string.IsNullOrEmpty(key) ? null : Store.Read<Opportunity>(key);
            if (opportunity == null || opportunity.GetType() != typeof(Opportunity))
                throw new MxException("The opportunity was not found.", "No opportunity has the key '" + key + "'.");
            return opportunity;
        }

        #endregion

        #region Competitors and partners

        // An opportunity's competitors and partners are entries linked to it (store links of
        // kind Competitor or Partner from the opportunity to the entry, as the entries' own
        // partners are); the comment on each is the address-book setting "Kind:opportunity:entry".
        internal const string CompetitorLink = "Competitor";
        internal const string PartnerLink = "Partner";

        /// <summary>
        /// Makes the entry a competitor of the opportunity, with a comment; bReplace first drops
        /// the opportunity's other competitors. An entry already linked gets the new comment.
        /// </summary>
        public void AddCompetitorLink(string pParentKey, string sCompetitorKey, bool bReplace, string sDescription)
        {
            AddRelation(CompetitorLink, pParentKey, sCompetitorKey, bReplace, sDescription);
        }

        public void AddPartnerLink(string pParentKey, string sPartnerKey, bool bReplace, string sDescription)
        {
            AddRelation(PartnerLink, pParentKey, sPartnerKey, bReplace, sDescription);
        }

        public void DeleteCompetitorLink(string pParentKey, string sCompetitorKey)
        {
            DeleteRelation(CompetitorLink, pParentKey, sCompetitorKey);
        }

        public void DeletePartnerLink(string pParentKey, string sPartnerKey)
        {
            DeleteRelation(PartnerLink, pParentKey, sPartnerKey);
        }

        /// <summary>
        /// The opportunity's competitors; comments gets each one's comment by its key.
        /// </summary>
        public AbEntryList ReadCompetitorList(string sOpportunityKey, ref Hashtable comments)
        {
            return ReadRelated(CompetitorLink, sOpportunityKey, ref comments);
        }

        public AbEntryList ReadPartnerList(string sOpportunityKey, ref Hashtable comments)
        {
            return ReadRelated(PartnerLink, sOpportunityKey, ref comments);
        }

        private AbEntryList ReadRelated(string kind, string opportunityKey, ref Hashtable comments)
        {
            if (comments == null)
                comments = new Hashtable();
            AbEntryList entries = new AbEntryList();
            if (!IsStored(opportunityKey))
                return entries;   // a new opportunity has none yet
            ReadOpportunity(opportunityKey);
            foreach (string entryKey in Store.Linked(kind, opportunityKey, null))
            {
                AbEntry entry = Store.Read<AbEntry>(entryKey);
                if (entry == null)
                    continue;
                entries.Add(entry);
                comments[entry.Key] = Store.GetInfo(CommentName(kind, opportunityKey, entryKey)) ?? "";
            }
            return entries;
        }

        /// <summary>Whether the opportunity of the key is stored (a new one, not yet saved, is not).</summary>
        private bool IsStored(string opportunityKey)
        {
            return !string.IsNullOrEmpty(opportunityKey) && Store.Read<Opportunity>(opportunityKey) != null;
        }

        private void AddRelation(string kind, string opportunityKey, string entryKey, bool replace, string description)
        {
            Session.RequireRight(r => r.OpportunityModify, "change opportunities");
            Opportunity opportunity = ReadOpportunity(opportunityKey);
            AbEntry entry = SalesRules.RequireEntry(Store, entryKey, kind.ToLowerInvariant());
            if (kind == CompetitorLink && entry.Key == Store.ParentOf(opportunity.Key))
                throw new MxException("An entry can't compete for its own opportunity.", "'" + entryKey + "' is the entry of the opportunity.");
            if (replace)
                foreach (string other in Store.Linked(kind, opportunityKey, null).Where(k => k != entry.Key))
                    Unrelate(kind, opportunityKey, other);
            Store.Link(kind, opportunityKey, entry.Key);
            Store.SetInfo(CommentName(kind, opportunityKey, entry.Key), description ?? "");
        }

        private void DeleteRelation(string kind, string opportunityKey, string entryKey)
        {
            Session.RequireRight(r => r.OpportunityModify, "change opportunities");
            ReadOpportunity(opportunityKey);
            if (!Store.Linked(kind, opportunityKey, null).Contains(entryKey))
                throw new MxException("The " + kind.ToLowerInvariant() + " is not linked to the opportunity.", "'" + entryKey + "' is no " + kind.ToLowerInvariant() + " of '" + opportunityKey + "'.");
            Unrelate(kind, opportunityKey, entryKey);
        }

        private void Unrelate(string kind, string opportunityKey, string entryKey)
        {
            Store.Unlink(kind, opportunityKey, entryKey);
            Store.SetInfo(CommentName(kind, opportunityKey, entryKey), null);
        }

        private static string CommentName(string kind, string opportunityKey, string entryKey)
        {
            return kind + ":" + opportunityKey + ":" + entryKey;
        }

        #endregion

        #region Stages

        /// <summary>
        /// The stages in their order, each marked when its probability range overlaps another's.
        /// </summary>
        public OpportunityStageList ReadOpportunityStageList()
        {
            OpportunityStageList stages = new OpportunityStageList();
            stages.AddRange(Store.ReadAll<OpportunityStage>().OrderBy(s => s.Order.Value).ThenBy(s => s.From.Value));
            MarkOverlaps(stages);
            return stages;
        }

        /// <summary>
        /// Adds a stage: a name, a probability range within 0..100 and, when none is given, the
        /// next order. IsOverlapping tells whether its range overlaps another stage's.
        /// </summary>
        public void InsertOpportunityStage(OpportunityStage stage)
        {
            Session.RequireAdministrator("change the opportunity stages");
            List<OpportunityStage> others = Store.ReadAll<OpportunityStage>();
            if (stage.Order.Value <= 0)
                stage.Order.Value = others.Count == 0 ? 1 : others.Max(s => s.Order.Value) + 1;
            stage.IsSystemStage.Value = false;
            CheckStage(stage, others);
            Store.Insert(stage);
            stage.IsOverlapping = others.Any(o => Overlap(o, stage));
        }

        /// <summary>
        /// Saves a stage; a system stage keeps its name and range.
        /// </summary>
        public void UpdateOpportunityStage(OpportunityStage stage)
        {
            Session.RequireAdministrator("change the opportunity stages");
            OpportunityStage stored = ReadObject<OpportunityStage>(stage.Key);
            if (stored.IsSystemStage.Value && (stored.From.Value != stage.From.Value || stored.To.Value != stage.To.Value || !SalesRules.Same(stored.Name.Value, stage.Name.Value ?? stored.Name.Value)))
                throw new MxException("A system stage can't be changed.", "The stage '" + stored.Name.Value + "' is a system stage.");
            if (stage.Name.Value == null)
                stage.Name.Value = stored.Name.Value;
            stage.IsSystemStage.Value = stored.IsSystemStage.Value;
            List<OpportunityStage> others = Store.ReadAll<OpportunityStage>().Where(s => s.Key != stage.Key).ToList();
            CheckStage(stage, others);
            Store.Update(stage);
            stage.IsOverlapping = others.Any(o => Overlap(o, stage));
        }

        /// <summary>
        /// Removes a stage; system stages stay.
        /// </summary>
        public void DeleteOpportunityStage(OpportunityStage stage)
        {
            Session.RequireAdministrator("change the opportunity stages");
            OpportunityStage stored = ReadObject<OpportunityStage>(stage.Key);
            if (stored.IsSystemStage.Value)
                throw new MxException("A system stage can't be deleted.", "The stage '" + stored.Name.Value + "' is a system stage.");
            Store.Delete(stored.Key);
            stage.CopyFrom(stored);
        }

        /// <summary>
        /// Marks each stage of the list whose range overlaps another's; bStagesTableIncomplete
        /// tells whether the ranges leave part of 0..100 uncovered.
        /// </summary>
        public void ValidateOpportunityStages(OpportunityStageList list, ref bool bStagesTableIncomplete)
        {
            foreach (OpportunityStage stage in list)
                CheckRange(stage);
            MarkOverlaps(list);
            int covered = -1;
            foreach (OpportunityStage stage in list.OrderBy(s => s.From.Value))
            {
                if (stage.From.Value > covered + 1)
                    break;
                covered = Math.Max(covered, stage.To.Value);
            }
            bStagesTableIncomplete = covered < 100;
        }

        private static void CheckStage(OpportunityStage stage, List<OpportunityStage> others)
        {
            if (string.IsNullOrWhiteSpace(stage.Name.Value))
                throw new MxException("The stage name is required.", "An opportunity stage needs a name.");
            if (others.Any(o => SalesRules.Same(o.Name.Value, stage.Name.Value)))
                throw new MxException("A stage of that name exists.", "The stage '" + stage.Name.Value + "' exists.");
            CheckRange(stage);
        }

        private static void CheckRange(OpportunityStage stage)
        {
            if (stage.From.Value < 0 || stage.To.Value > 100 || stage.From.Value > stage.To.Value)
                throw new MxException("The stage's range must lie within 0 to 100, from its low end to its high end.",
                    "The stage '" + stage.Name.Value + "' runs from " + stage.From.Value + " to " + stage.To.Value + ".");
        }

        private static void MarkOverlaps(IList<OpportunityStage> stages)
        {
            foreach (OpportunityStage stage in stages)
                stage.IsOverlapping = stages.Any(o => !ReferenceEquals(o, stage) && Overlap(o, stage));
        }

        private static bool Overlap(OpportunityStage a, OpportunityStage b)
        {
            return a.From.Value <= b.To.Value && b.From.Value <= a.To.Value;
        }

        #endregion

        #region Completion reasons

        /// <summary>
        /// The completion reasons of a completion status (10 won, 11 lost, 12 abandoned, 16
        /// suspended), by name.
        /// </summary>
        public OpportunityCompletionReasonList ReadOpportunityCompletionReasonList(int StatusId)
        {
            OpportunityCompletionReasonList reasons = new OpportunityCompletionReasonList();
            reasons.AddRange(Store.ReadAll<OpportunityCompletionReason>().Where(r => r.StatusId.Value == StatusId)
                .OrderBy(r => r.Name.Value, StringComparer.CurrentCultureIgnoreCase));
            return reasons;
        }

        /// <summary>
        /// The completion reasons of an opportunity status (3 to 6) as options: the field value is
        /// the number an opportunity's Reason holds.
        /// </summary>
        public OptionList GetReasonListForStatus(int status)
        {
            OptionList options = new OptionList();
            foreach (OpportunityCompletionReason reason in ReadOpportunityCompletionReasonList(CompletionStatusId(status)))
                options.Add(SalesRules.NewOption(reason.Key, reason.Name.Value, SalesRules.NumberOf(reason.Key).ToString(CultureInfo.InvariantCulture)));
            return options;
        }

        /// <summary>
        /// Adds a completion reason: a name not yet used by its status, which must be one that
        /// completes an opportunity.
        /// </summary>
        public void InsertOpportunityCompletionReason(OpportunityCompletionReason reason)
        {
            Session.RequireAdministrator("change the completion reasons");
            if (string.IsNullOrWhiteSpace(reason.Name.Value))
                throw new MxException("The reason name is required.", "A completion reason needs a name.");
            if (!CompletionStatusIds.Contains(reason.StatusId.Value))
                throw new MxException("Completion reasons belong to won, lost, abandoned or suspended opportunities.", "Status " + reason.StatusId.Value + " completes no opportunity.");
            if (ReadOpportunityCompletionReasonList(reason.StatusId.Value).Any(r => SalesRules.Same(r.Name.Value, reason.Name.Value)))
                throw new MxException("A reason of that name exists for the status.", "The reason '" + reason.Name.Value + "' exists.");
            Store.Insert(reason);
        }

        /// <summary>
        /// Removes a completion reason that no opportunity gives.
        /// </summary>
        public void DeleteOpportunityCompletionReason(OpportunityCompletionReason reason)
        {
            Session.RequireAdministrator("change the completion reasons");
            OpportunityCompletionReason stored = ReadObject<OpportunityCompletionReason>(reason.Key);
            if (IsCompletionReasonActive(stored.Key))
                throw new MxException("The reason is in use.", "Opportunities give the reason '" + stored.Name.Value + "'.");
            Store.Delete(stored.Key);
            reason.CopyFrom(stored);
        }

        /// <summary>
        /// Whether an opportunity gives the reason; a reason not yet stored (no key) is not given.
        /// </summary>
        public bool IsCompletionReasonActive(string ReasonKey)
        {
            if (string.IsNullOrEmpty(ReasonKey))
                return false;
            int number = SalesRules.NumberOf(ReadObject<OpportunityCompletionReason>(ReasonKey).Key);
            return Store.ReadAll<Opportunity>().Any(o => o.GetType() == typeof(Opportunity) && o.Reason.Value == number);
        }

        #endregion

        #region Sales teams and strategies

        /// <summary>
        /// The sales teams as options (field value: the team's key), by name.
        /// </summary>
        public OptionList ReadSalesTeamList()
        {
            OptionList options = new OptionList();
            foreach (SalesTeam team in Store.ReadAll<SalesTeam>().OrderBy(t => t.Name.Value, StringComparer.CurrentCultureIgnoreCase))
                options.Add(SalesRules.NewOption(team.Key, team.Name.Value, team.Key));
            return options;
        }

        /// <summary>
        /// The users of a sales team as options (field value: the user's key); every user when no
        /// team is given.
        /// </summary>
        public OptionList ReadUserList(string sSalesTeamKey)
        {
            IEnumerable<User> users;
            if (string.IsNullOrEmpty(sSalesTeamKey))
                users = Store.ReadAll<User>();
            else
            {
                ReadSalesTeam(sSalesTeamKey);
                users = Store.ReadChildren<TeamMember>(sSalesTeamKey).Select(m => Store.Read<User>(m.User)).Where(u => u != null);
            }
            OptionList options = new OptionList();
            foreach (User user in users.OrderBy(u => SalesRules.NameOf(u), StringComparer.CurrentCultureIgnoreCase))
                options.Add(SalesRules.NewOption(user.Key, SalesRules.NameOf(user), user.Key));
            return options;
        }

        /// <summary>
        /// What the logged-in user is to an opportunity of a sales team whose leader is given, as
        /// "Member=1;Leader=0;Right=Edit": whether a member of the team, whether its leader (the
        /// opportunity's or the team's), and the member's right (None for others).
        /// </summary>
        public void EvaluateCurrentUserInSalesTeam(string sSalesTeamKey, string sOpportunitySalesTeamLeaderKey, ref string sProperties)
        {
            string me = Session.UserKey;
            TeamMember member = null;
            if (!string.IsNullOrEmpty(sSalesTeamKey))
            {
                ReadSalesTeam(sSalesTeamKey);
                member = Store.ReadChildren<TeamMember>(sSalesTeamKey).FirstOrDefault(m => m.User == me);
            }
            bool leader = me == sOpportunitySalesTeamLeaderKey || (member != null && member.MemberRole == TeamMemberRoles.Leader);
            sProperties = "Member=" + (member != null ? "1" : "0") + ";Leader=" + (leader ? "1" : "0")
                + ";Right=" + (member != null ? member.MemberRight.ToString() : "None");
        }

        /// <summary>
        /// The strategies of the library as options (field value: the key), by name: those with
        /// steps, those without, or both.
        /// </summary>
        public OptionList ReadLibraryOpportunityStrategyList(bool bWithSteps, bool bWithoutSteps)
        {
            OptionList options = new OptionList();
            foreach (OpportunityStrategy strategy in Store.ReadAll<OpportunityStrategy>().Where(s => Store.ParentOf(s.Key) == null)
                .OrderBy(s => s.Name.Value, StringComparer.CurrentCultureIgnoreCase))
            {
                bool hasSteps = Store.ReadChildren<OpportunityStep>(strategy.Key).Count > 0;
                if (hasSteps ? bWithSteps : bWithoutSteps)
                    options.Add(SalesRules.NewOption(strategy.Key, strategy.Name.Value, strategy.Key));
            }
            return options;
        }

        /// <summary>
        /// How many steps a strategy has.
        /// </summary>
        public int ReadOpportunityStepCount(string sStrategyKey)
        {
            return Store.ReadChildren<OpportunityStep>(ReadStrategy(sStrategyKey).Key).Count;
        }

        private SalesTeam ReadSalesTeam(string key)
        {
            SalesTeam team = string.IsNullOrEmpty(key) ? null : Store.Read<SalesTeam>(key);
            if (team == null)
                throw new MxException("The sales team was not found.", "No sales team has the key '" + key + "'.");
            return team;
        }

        private OpportunityStrategy ReadStrategy(string key)
        {
            OpportunityStrategy strategy = string.IsNullOrEmpty(key) ? null : Store.Read<OpportunityStrategy>(key);
            if (strategy == null)
                throw new MxException("The strategy was not found.", "No strategy has the key '" + key + "'.");
            return strategy;
        }

        #endregion
    }
}
