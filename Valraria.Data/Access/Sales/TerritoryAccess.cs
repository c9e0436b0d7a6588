using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Territories in their order, each with a description and the search string of the entries
    /// it takes; the catch-all territory takes those no other takes. Aligning gives companies and
    /// individuals the first territory that takes them (TerritoryStatus: 0 none, 1 aligned, 2 set
    /// by a manager, which alignment leaves alone unless told to overwrite).
    /// </summary>
    public class TerritoryAccess : MxAccess
    {
        internal const int StatusNone = 0;
        internal const int StatusAligned = 1;
        internal const int StatusSetByManager = 2;
        private const string AlignStatsInfo = "TerritoryAlignStats";

        internal TerritoryAccess(MxSession session) : base(session) { }

        /// <summary>
        /// Stores a new territory, last in the order.
        /// </summary>
        public void Insert(Territory territory)
        {
            Session.RequireAdministrator("change territories");
            List<Territory> all = Ordered();
            territory.AlternateSortValue.Value = Position(all.Count == 0 ? 1 : Number(all[all.Count - 1]) + 1);
            territory.LastApplyDate.Value = null;
            Check(territory, all);
            InsertObject(territory);
        }

        /// <summary>
        /// Saves a stored territory; values left unset keep the stored ones. Its place in the
        /// order and last alignment stay (MoveUp and MoveDown change the order).
        /// </summary>
        public void Update(Territory territory)
        {
            Session.RequireAdministrator("change territories");
            Territory original = ReadObject<Territory>(territory.Key);
            Territory stored = SalesRules.Merge(Store, territory, "territory");
            stored.AlternateSortValue.Value = original.AlternateSortValue.Value;
            stored.LastApplyDate.Value = original.LastApplyDate.Value;
            stored.Creator.Value = original.Creator.Value;
            stored.CreationDate.Value = original.CreationDate.Value;
            Check(stored, Ordered());
            UpdateObject(stored);
            territory.CopyFrom(stored);
        }

        /// <summary>
        /// Removes a territory; its entries are left without one.
        /// </summary>
        public void Delete(string sKey)
        {
            Session.RequireAdministrator("change territories");
            ReadObject<Territory>(sKey);
            foreach (AbEntry entry in Entries().Where(e => e.GetFieldValue("Territory") == sKey))
            {
                entry.SetValue("Territory", "");
                entry.SetValue("TerritoryStatus", StatusNone.ToString(CultureInfo.InvariantCulture));
                Store.Update(entry);
            }
            Store.Delete(sKey);
        }

        /// <summary>
        /// The territories that the search string matches, in their order.
        /// </summary>
        public TerritoryList ReadList(string sSearchString, int iMaxRecords = 0)
        {
            SearchEvaluator search = SearchEvaluator.Parse(sSearchString);
            SearchContext context = new SearchContext(Store);
            TerritoryList list = new TerritoryList();
            foreach (Territory territory in Ordered().Where(t => search.Matches(t, context)))
            {
                list.Add(territory);
                if (iMaxRecords > 0 && list.Count >= iMaxRecords)
                    break;
            }
            return list;
        }

        /// <summary>
        /// Moves a territory one place up in the order; the first stays.
        /// </summary>
        public void MoveUp(string sTerritoryKey)
        {
            Move(sTerritoryKey, -1);
        }

        public void MoveDown(string sTerritoryKey)
        {
            Move(sTerritoryKey, 1);
        }

        public string GetDescription(string territoryKey)
        {
            return Rule(territoryKey).Description.Value ?? "";
        }

        public void SetDescription(string territoryKey, string description)
        {
            Session.RequireAdministrator("change territories");
            TerritoryRule rule = Rule(territoryKey);
            rule.Description.Value = description ?? "";
            SaveRule(territoryKey, rule);
        }

        /// <summary>
        /// The search string of the entries the territory takes; "" when none is set.
        /// </summary>
        public string ReadSearchStringForTerritory(string territoryKey)
        {
            return Rule(territoryKey).SearchString.Value ?? "";
        }

        /// <summary>
        /// Sets the search string of the entries the territory takes; it must be a search string.
        /// </summary>
        public void SaveSearchStringForTerritory(string territoryKey, string searchString)
        {
            Session.RequireAdministrator("change territories");
            SearchEvaluator.Parse(searchString);
            TerritoryRule rule = Rule(territoryKey);
            rule.SearchString.Value = searchString ?? "";
            SaveRule(territoryKey, rule);
        }

        /// <summary>
        /// Gives the companies and individuals that the search string matches the first territory
        /// (in order) whose search string takes them, else the catch-all territory, else none;
        /// bResetOnly takes their territory away instead. An entry whose territory a manager set
        /// is left alone unless bOverwriteSetByManager. An aligned entry gets its territory's
        /// account manager, when it has one. The counts are kept for ReadAlignStats.
        /// </summary>
        public void AlignAbEntryList(string sSearchString, bool bOverwriteSetByManager, bool bResetOnly)
        {
            Session.RequireAdministrator("align entries to territories");
            SearchEvaluator search = SearchEvaluator.Parse(sSearchString);
            SearchContext context = new SearchContext(Store);
            List<Territory> territories = Ordered();
            Territory catchAll = territories.FirstOrDefault(t => t.CatchAll.Value);
            List<KeyValuePair<Territory, SearchEvaluator>> rules = territories.Where(t => !t.CatchAll.Value)
                .Select(t => new KeyValuePair<Territory, string>(t, Rule(t.Key).SearchString.Value))
                .Where(r => !string.IsNullOrWhiteSpace(r.Value))
                .Select(r => new KeyValuePair<Territory, SearchEvaluator>(r.Key, SearchEvaluator.Parse(r.Value))).ToList();
            int retrieved = 0, aligned = 0, unassigned = 0, skipped = 0, failed = 0;
            HashSet<Territory> applied = new HashSet<Territory>();
            foreach (AbEntry entry in Entries().Where(e => search.Matches(e, context)))
            {
                retrieved++;
                if (!bOverwriteSetByManager && entry.GetFieldValue("TerritoryStatus") == StatusSetByManager.ToString(CultureInfo.InvariantCulture))
                {
                    skipped++;
                    continue;
                }
                Territory territory = bResetOnly ? null
                    : rules.Where(r => r.Value.Matches(entry, context)).Select(r => r.Key).FirstOrDefault() ?? catchAll;
                entry.SetValue("Territory", territory == null ? "" : territory.Key);
                entry.SetValue("TerritoryStatus", (territory == null ? StatusNone : StatusAligned).ToString(CultureInfo.InvariantCulture));
                if (territory != null && !string.IsNullOrEmpty(territory.AccountManager.Value))
                    entry.AccountManager.Value = territory.AccountManager.Value;
                try
                {
                    Store.Update(entry);
                }
                catch (MxException)
                {
                    failed++;
                    continue;
                }
                if (territory != null)
                    applied.Add(territory);
                if (territory != null || bResetOnly)
                    aligned++;
                else
                    unassigned++;
            }
            foreach (Territory territory in applied)
            {
                territory.LastApplyDate.Value = MxAccess.Now();
                Store.Update(territory);
            }
            Store.SetInfo(AlignStatsInfo, string.Join(",", new[] { retrieved, aligned, unassigned, skipped, failed }.Select(n => n.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// The counts of the latest alignment: entries retrieved, aligned, left without a
        /// territory, skipped (set by a manager) and failed; all 0 before any.
        /// </summary>
        public void ReadAlignStats(ref int retrieved, ref int aligned, ref int unassigned, ref int skipped, ref int failed)
        {
            string[] counts = (Store.GetInfo(AlignStatsInfo) ?? "0,0,0,0,0").Split(',');
            retrieved = int.Parse(counts[0], CultureInfo.InvariantCulture);
            aligned = int.Parse(counts[1], CultureInfo.InvariantCulture);
            unassigned = int.Parse(counts[2], CultureInfo.InvariantCulture);
            skipped = int.Parse(counts[3], CultureInfo.InvariantCulture);
            failed = int.Parse(counts[4], CultureInfo.InvariantCulture);
        }

        private void Move(string key, int step)
        {
            Session.RequireAdministrator("change territories");
            ReadObject<Territory>(key);
            List<Territory> all = Ordered();
            int at = all.FindIndex(t => t.Key == key);
            int to = at + step;
            if (to < 0 || to >= all.Count)
                return;
            Territory other = all[to];
            all[to] = all[at];
            all[at] = other;
            for (int i = 0; i < all.Count; i++)
            {
                string position = Position(i + 1);
                if (all[i].AlternateSortValue.Value != position)
                {
                    all[i].AlternateSortValue.Value = position;
                    Store.Update(all[i]);
                }
            }
        }

        private void Check(Territory territory, List<Territory> all)
        {
            if (string.IsNullOrWhiteSpace(territory.Name.Value))
                throw new MxException("The territory name is required.", "A territory needs a name.");
            if (all.Any(t => t.Key != territory.Key && SalesRules.Same(t.Name.Value, territory.Name.Value)))
                throw new MxException("A territory of that name exists.", "The territory '" + territory.Name.Value + "' exists.");
            if (!string.IsNullOrEmpty(territory.AccountManager.Value))
                SalesRules.RequireUser(Store, territory.AccountManager.Value);
            Territory catchAll = all.FirstOrDefault(t => t.Key != territory.Key && t.CatchAll.Value);
            if (territory.CatchAll.Value && catchAll != null)
                throw new MxException("There is a catch-all territory already.", "'" + catchAll.Name.Value + "' takes the entries no other territory takes.");
        }

        private List<Territory> Ordered()
        {
            return Store.ReadAll<Territory>().OrderBy(Number).ToList();
        }

        private static int Number(Territory territory)
        {
            int number;
            return int.TryParse(territory.AlternateSortValue.Value, NumberStyles.None, CultureInfo.InvariantCulture, out number) ? number : int.MaxValue;
        }

        private static string Position(int number)
        {
            return number.ToString("D4", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The companies and individuals (the entries that have a territory).
        /// </summary>
        private IEnumerable<AbEntry> Entries()
        {
            return Store.ReadAll<AbEntry>().Where(e => e is Company || (e is Individual && !(e is DefaultEntry)));
        }

        private TerritoryRule Rule(string territoryKey)
        {
            ReadObject<Territory>(territoryKey);
            return Store.ReadChildren<TerritoryRule>(territoryKey).FirstOrDefault() ?? new TerritoryRule();
        }

        private void SaveRule(string territoryKey, TerritoryRule rule)
        {
            if (rule.Key == null)
                Store.Insert(rule, territoryKey);
            else
                Store.Update(rule);
        }
    }

    /// <summary>
    /// A territory's description and the search string of the entries it takes; its child.
    /// </summary>
    internal class TerritoryRule : MxAbObject
    {
        public MxString Description = new MxString();
        public MxString SearchString = new MxString();
    }
}
