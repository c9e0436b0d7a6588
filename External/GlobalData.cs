/*
 * Shared helpers and constant groups for grid pages. Common picks which column setup a grid shows,
 * reads and writes the records-per-page preference, and appends a suffix to non-empty text.
 * TypeImages maps type strings to image URLs. KeyFieldValues collects the display values of field
 * definitions into a table keyed by definition key. SetGridSize only changes the preference object
 * in memory, while SaveGridSize writes the setting and saves it.
 */
using System;
using System.Collections;

using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;

namespace Valraria.External
{
    public class Common
    {
        /// <summary>
        /// A non-empty session selection overrides the grid's current setup, and that key is
        /// returned only if some setup has an equal Key. Otherwise the setup whose Name matches
        /// defaultView, ignoring case, is used, and failing that the first setup. Example: session
        /// "B", list keys A and C named Main and Other, defaultView "main" gives "A". With a null
        /// list the chosen key is returned unchecked, and with an empty list the result is empty.
        /// </summary>
        public string GetColumnSetupKey(MaxGridBase grid, ColumnSetupList colsList, string defaultView, string colSetupSelectionFromSession)
        {
            string columnSetupKey = grid.CurrentColumnSetup;
            if (colSetupSelectionFromSession != null && colSetupSelectionFromSession != "")
                columnSetupKey = colSetupSelectionFromSession;

            ColumnSetup columnSetup;
            if (columnSetupKey != "" && colsList != null)
            {
                foreach (object item in colsList)
                {
                    columnSetup = (ColumnSetup)item;
                    if (columnSetup.Key.CompareTo(columnSetupKey) == 0)
                        return columnSetupKey;
                }
                // Clearing the key sends an unknown key on to the default-view search below.
                columnSetupKey = "";
            }

            if (columnSetupKey == "" && colsList != null)
            {
                foreach (object item in colsList)
                {
                    columnSetup = (ColumnSetup)item;
                    if (columnSetup.Name.Value.ToUpper().CompareTo(defaultView.ToUpper()) == 0)
                    {
                        columnSetupKey = columnSetup.Key;
                        break;
                    }
                }
                if (columnSetupKey == "" && colsList != null && colsList.Count > 0)
                    columnSetupKey = colsList.Item(0).Key;
            }
            return columnSetupKey;
        }

        /// <summary>
        /// The page must be a MaxData, or the casts throw InvalidCastException.
        /// </summary>
        public void SaveGridSize(MaxPage maxPage, Preferences prefs, int GridSize)
        {
            AddressBookMaster abMaster = ((Valraria.Web.MaxData)maxPage).Master;
            string loginString = ((Valraria.Web.MaxData)maxPage).LoginString;
            string settingKey = "DefaultRecordsPerPage";
            prefs.SetSetting(settingKey, GridSize.ToString());
            prefs.Save(abMaster, loginString);
        }

        /// <summary>
        /// AppRecPerPage wins unless it is -1; otherwise the stored DefaultRecordsPerPage is used,
        /// defaulting to 10. A missing setting is added as "10" but not saved. Any exception while
        /// reading or parsing, such as non-numeric text, is swallowed and leaves 10.
        /// </summary>
        public void SetGridSize(MaxGridBase grid, Preferences prefs)
        {
            int recordsPerPage = 10;
            try
            {
                if (prefs.GetSetting("DefaultRecordsPerPage") != null)
                    recordsPerPage = int.Parse(prefs.GetSetting("DefaultRecordsPerPage").StringValue.Value);
                else
                    prefs.SetSetting("DefaultRecordsPerPage", "10");
            }
            catch
            {
            }
            grid.PageSize = grid.AppRecPerPage == -1 ? recordsPerPage : grid.AppRecPerPage;
        }

        /// <summary>
        /// Returns an empty string when start is empty, so the suffix is only added after real
        /// text.
        /// </summary>
        public string StringWithEnd(string start, string end)
        {
            if (start != "")
                return start + end;
            else
                return "";
        }
    }

    /// <summary>
    /// The table is created on the first Add. Adding a type twice throws ArgumentException, and
    /// lookups return null for an unknown type or before any Add.
    /// </summary>
    public class TypeImages
    {
        private Hashtable typeImages;

        public void Add(string type, string imageUrl)
        {
            if (typeImages == null)
                typeImages = new Hashtable();
            typeImages.Add(type, imageUrl);
        }

        public string GetImage(string type)
        {
            return typeImages == null ? null : typeImages[type] as string;
        }

        public ImageTag GetImageTag(string type)
        {
            return new ImageTag(typeImages == null ? null : typeImages[type] as string);
        }
    }

    public class NoStrategyScheduledException : Exception
    {
    }
}

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// Regular definitions are read before system ones, and an existing key is never overwritten,
    /// so a regular definition wins over a system one with the same key. A definition without a
    /// field maps to an empty string.
    /// </summary>
    public class KeyFieldValues
    {
        public Hashtable Values;
        private UdfDefinitionList regUdfList;
        private UdfDefinitionList sysUdfList;

        public KeyFieldValues(UdfDefinitionList RegUdfList, UdfDefinitionList SysUdfList)
        {
            regUdfList = RegUdfList;
            sysUdfList = SysUdfList;
            Values = new Hashtable();
            SetUDFValues();
        }

        public void SetUDFValues()
        {
            UdfDefinition udf;
            string fieldValue;

            foreach (object item in regUdfList)
            {
                udf = (UdfDefinition)item;
                if (udf.Field != null)
                    fieldValue = udf.Field.ToFriendlyString(MaxData.GetPortalCultureString());
                else
                    fieldValue = "";
                if (Values[udf.Key] == null)
                    Values.Add(udf.Key, fieldValue);
            }

            foreach (object item in sysUdfList)
            {
                udf = (UdfDefinition)item;
                if (udf.Field != null)
                    fieldValue = udf.Field.ToFriendlyString(MaxData.GetPortalCultureString());
                else
                    fieldValue = "";
                if (Values[udf.Key] == null)
                    Values.Add(udf.Key, fieldValue);
            }
        }
    }
}

namespace Valraria.External
{
    public struct MaxFieldOwnerType
    {
        public const string AbEntry = "ABENTRY";
        public const string Opportunity = "OPPORTUNITY";
        public const string CustomerCase = "CSCASE";
    }

    public struct MaxFieldType
    {
        public const int Simple = 0;
        public const int UDF = 1;
        public const int SimpleTable = 2;
    }

    public struct MaxFieldUDFClass
    {
        public const int None = -1;
        public const int Common = 0;
        public const int Details = 1;
        public const int Essential = 2;
    }

    public enum PreferenceBooleanType
    {
        None = 0,
        Integer = 1,
        YesNo = 2,
        TrueFalse = 3,
    }

    public enum PreferenceChoiceType
    {
        MultipleChoice = 0,
        YesNo = 1,
        TextBox = 2,
    }

    public enum PreferenceType
    {
        String = 0,
        Integer = 1,
    }
}
