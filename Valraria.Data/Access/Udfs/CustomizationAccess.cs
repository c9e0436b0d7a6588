using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public CustomizationAccess CreateCustomizationAccess(string loginString)
        {
            return new CustomizationAccess(Session(loginString));
        }

        public CustomizationList ReadCustomizationList(string loginString)
        {
            return CreateCustomizationAccess(loginString).ReadCustomizationList();
        }

        /// <summary>
        /// The strings of a customization for one module (every module's when moduleName is empty).
        /// </summary>
        public CustomizationStringList ReadCustomizationStringList(int customizationId, string moduleName, string loginString)
        {
            return CreateCustomizationAccess(loginString).ReadCustomizationStrList(customizationId, moduleName);
        }

        /// <summary>
        /// Removes the strings of every customization of the address book.
        /// </summary>
        public void ClearCustomizationStrs(string loginString)
        {
            CustomizationAccess access = CreateCustomizationAccess(loginString);
            foreach (Customization customization in access.ReadCustomizationList())
                access.ClearCustomizationStr(customization.CustomizationId);
        }

        /// <summary>
        /// A customization with its strings as an XML document (see CustomizationAccess.ExportToXml).
        /// </summary>
        public string ExportToXMLFromDb(int customizationId, string loginString)
        {
            return CreateCustomizationAccess(loginString).ExportToXml(customizationId);
        }

        /// <summary>
        /// Writes the XML of a customization to a file.
        /// </summary>
        public void ExportFromDb(int customizationId, string filePath, string loginString)
        {
            string xml = CreateCustomizationAccess(loginString).ExportToXml(customizationId);
            try
            {
                File.WriteAllText(filePath, xml, System.Text.Encoding.UTF8);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                throw new MxException("The customization could not be written.", e.Message);
            }
        }

        /// <summary>
        /// Reads a customization's XML into the customization customizationId (when 0: the one the
        /// document names, made when missing), as action says; customizationId comes back as the
        /// customization that was filled.
        /// </summary>
        public void ImportXmlToDb(ref int customizationId, string xmlString, CustomizationAction action, string loginString)
        {
            customizationId = CreateCustomizationAccess(loginString).ImportXml(customizationId, xmlString, action);
        }
    }

    /// <summary>
    /// Customizations: numbered sets (CustomizationId) of strings that replace the program's own
    /// texts. A string is named by its module (CustomizationType) and ResourceId within its
    /// customization, and is a child of the customization's record.
    /// </summary>
    public class CustomizationAccess : MxAccess
    {
        internal const string DocumentType = "Valraria.Customization";
        internal const string DocumentVersion = "1";

        internal CustomizationAccess(MxSession session) : base(session) { }

        #region Customizations

        public CustomizationList ReadCustomizationList()
        {
            CustomizationList list = new CustomizationList();
            list.AddRange(Store.ReadAll<Customization>().OrderBy(c => c.CustomizationId));
            return list;
        }

        public Customization GetCustomization(int customizationId)
        {
            return Find(customizationId);
        }

        /// <summary>
        /// Stores a new customization; a CustomizationId of 0 gets the next free number.
        /// </summary>
        public void InsertCustomization(Customization customization)
        {
            RequireAdministrator();
            if (customization.CustomizationId < 0)
                throw new MxException("A customization number can't be negative.", customization.CustomizationId.ToString(CultureInfo.InvariantCulture));
            List<Customization> all = Store.ReadAll<Customization>();
            if (customization.CustomizationId == 0)
                customization.CustomizationId = all.Count == 0 ? 1 : all.Max(c => c.CustomizationId) + 1;
            else if (all.Any(c => c.CustomizationId == customization.CustomizationId))
                throw new MxException("A customization of that number exists.", customization.CustomizationId.ToString(CultureInfo.InvariantCulture));
            InsertObject(customization);
        }

        /// <summary>
        /// Saves a customization's description (found by Key, else by CustomizationId); it comes
        /// back as stored.
        /// </summary>
        public void UpdateCustomization(Customization customization)
        {
            RequireAdministrator();
            Customization stored = string.IsNullOrEmpty(customization.Key) ? Find(customization.CustomizationId) : ReadObject<Customization>(customization.Key);
            if (customization.CustomizationId != 0 && customization.CustomizationId != stored.CustomizationId)
                throw new MxException("A customization's number can't be changed.", stored.CustomizationId.ToString(CultureInfo.InvariantCulture));
            stored.Description = customization.Description;
            UpdateObject(stored);
            customization.SetValues(stored.GetValues());
            customization.Key = stored.Key;
        }

        /// <summary>
        /// Removes a customization with its strings.
        /// </summary>
        public void DeleteCustomization(string customizationKey)
        {
            RequireAdministrator();
            DeleteObject<Customization>(customizationKey);
        }

        #endregion

        #region Strings

        /// <summary>
        /// The strings of a customization, of one module when customizationType is given, by module
        /// and resource.
        /// </summary>
        public CustomizationStringList ReadCustomizationStrList(int customizationId, string customizationType)
        {
            CustomizationStringList list = new CustomizationStringList();
            list.AddRange(Strings(Find(customizationId))
                .Where(s => string.IsNullOrEmpty(customizationType) || SameName(s.CustomizationType, customizationType))
                .OrderBy(s => s.CustomizationType, StringComparer.OrdinalIgnoreCase).ThenBy(s => s.ResourceId, StringComparer.OrdinalIgnoreCase));
            return list;
        }

        /// <summary>
        /// The string resourceId of a customization (of any module); MxException when it has none.
        /// </summary>
        public CustomizationString GetCustomizationStr(int customizationId, string resourceId)
        {
            CustomizationString found = Strings(Find(customizationId)).FirstOrDefault(s => SameName(s.ResourceId, resourceId));
            if (found == null)
                throw new MxException("The customized string was not found.", "Customization " + customizationId.ToString(CultureInfo.InvariantCulture) + " has no string '" + resourceId + "'.");
            return found;
        }

        /// <summary>
        /// Stores a new string of a customization; its module and resource must be new to it.
        /// </summary>
        public void InsertCustomizationStr(CustomizationString customizationStr)
        {
            RequireAdministrator();
            Customization customization = Find(customizationStr.CustomizationId);
            CheckString(customization, customizationStr, null);
            InsertObject(customizationStr, customization.Key);
        }

        /// <summary>
        /// Saves a string of a customization (found by Key, else by module and resource); it comes
        /// back as stored.
        /// </summary>
        public void UpdateCustomizationStr(CustomizationString customizationStr)
        {
            RequireAdministrator();
            CustomizationString stored = FindString(customizationStr);
            customizationStr.Key = stored.Key;
            customizationStr.CustomizationId = stored.CustomizationId;
            CheckString(Find(stored.CustomizationId), customizationStr, stored.Key);
            UpdateObject(customizationStr);
        }

        /// <summary>
        /// Removes a string of a customization (found by Key, else by module and resource); the
        /// string given comes back as it was stored.
        /// </summary>
        public void DeleteCustomizationStr(CustomizationString customizationStr)
        {
            RequireAdministrator();
            CustomizationString stored = FindString(customizationStr);
            Store.Delete(stored.Key);
            customizationStr.SetValues(stored.GetValues());
            customizationStr.Key = stored.Key;
        }

        /// <summary>
        /// Removes every string of a customization.
        /// </summary>
        public void ClearCustomizationStr(int customizationId)
        {
            RequireAdministrator();
            foreach (CustomizationString s in Strings(Find(customizationId)))
                Store.Delete(s.Key);
        }

        #endregion

        #region Export and import

        /// <summary>
        /// A customization as XML: its number and description, and its strings grouped by module
        /// (Customization_Entity, whose Class is the module).
        /// </summary>
        internal string ExportToXml(int customizationId)
        {
            Customization customization = Find(customizationId);
            XElement entities = new XElement(Customization.XmlTag_Customization_Entities);
            foreach (IGrouping<string, CustomizationString> module in Strings(customization)
                .OrderBy(s => s.CustomizationType, StringComparer.OrdinalIgnoreCase).ThenBy(s => s.ResourceId, StringComparer.OrdinalIgnoreCase)
                .GroupBy(s => s.CustomizationType ?? "", StringComparer.OrdinalIgnoreCase))
            {
                entities.Add(new XElement(Customization.XmlTag_Customization_Entity,
                    new XElement(Customization.XmlTag_Class, module.Key),
                    new XElement(Customization.XmlTag_Customization_Strings, module.Select(s =>
                        new XElement(Customization.XmlTag_String,
                            new XElement(Customization.XmlTag_Resource_Category, s.ResourceType.ToString()),
                            new XElement(Customization.XmlTag_Resource_ID, s.ResourceId ?? ""),
                            new XElement(Customization.XmlTag_Default_Value, s.DefaultValue ?? ""),
                            new XElement(Customization.XmlTag_Custom_Value, s.Value ?? ""),
                            new XElement(Customization.XmlTag_Comment, s.Comment ?? ""),
                            new XElement(Customization.XmlTag_Modify_By, s.ModifiedBy ?? ""),
                            new XElement(Customization.XmlTag_Last_Modify_Date, s.LastModifyDate ?? ""))))));
            }
            XDocument document = new XDocument(new XElement(Customization.XmlTag_Customization,
                new XElement(Customization.XmlTag_Type, DocumentType),
                new XElement(Customization.XmlTag_Version, DocumentVersion),
                new XElement(Customization.XmlTag_Customization_ID, customization.CustomizationId.ToString(CultureInfo.InvariantCulture)),
                new XElement(Customization.XmlTag_Description, customization.Description ?? ""),
                entities));
            return document.Declaration == null ? document.ToString() : document.Declaration + Environment.NewLine + document;
        }

        /// <summary>
        /// Reads a customization's XML into the customization customizationId (when 0: the one the
        /// document names, made when missing). Reset empties the customization first; Overwrite
        /// replaces strings it has; Merge keeps them. Returns the customization's number.
        /// </summary>
        internal int ImportXml(int customizationId, string xmlString, CustomizationAction action)
        {
            RequireAdministrator();
            XElement root;
            try
            {
                root = XDocument.Parse(xmlString ?? "").Root;
            }
            catch (XmlException e)
            {
                throw new MxException("The customization file is not valid XML.", e.Message);
            }
            if (root == null || root.Name.LocalName != Customization.XmlTag_Customization)
                throw new MxException("The file is not a customization.", "The root element must be " + Customization.XmlTag_Customization + ".");
            string type = (string)root.Element(Customization.XmlTag_Type);
            if (type != null && type != DocumentType)
                throw new MxException("The file is not a customization.", "Its type is '" + type + "'.");
            string version = (string)root.Element(Customization.XmlTag_Version);
            if (version != null && version != DocumentVersion)
                throw new MxException("The customization file is of another version.", "Version '" + version + "'; this program reads version " + DocumentVersion + ".");
            List<CustomizationString> strings = new List<CustomizationString>();
            foreach (XElement entity in root.Descendants(Customization.XmlTag_Customization_Entity))
            {
                string module = (string)entity.Element(Customization.XmlTag_Class) ?? "";
                foreach (XElement element in entity.Descendants(Customization.XmlTag_String))
                {
                    CustomizationString s = new CustomizationString();
                    s.CustomizationType = module;
                    CustomizationResType resType;
                    s.ResourceType = Enum.TryParse((string)element.Element(Customization.XmlTag_Resource_Category) ?? "", true, out resType) ? resType : CustomizationResType.Unknown;
                    s.ResourceId = (string)element.Element(Customization.XmlTag_Resource_ID);
                    s.DefaultValue = (string)element.Element(Customization.XmlTag_Default_Value);
                    s.Value = (string)element.Element(Customization.XmlTag_Custom_Value);
                    s.Comment = (string)element.Element(Customization.XmlTag_Comment);
                    if (string.IsNullOrWhiteSpace(s.ResourceId))
                        throw new MxException("A customized string of the file has no resource ID.", "Module '" + module + "'.");
                    strings.Add(s);
                }
            }
            int id = customizationId;
            if (id <= 0)
            {
                int named;
                id = int.TryParse((string)root.Element(Customization.XmlTag_Customization_ID), NumberStyles.Integer, CultureInfo.InvariantCulture, out named) ? named : 0;
            }
            Customization customization = id > 0 ? Store.ReadAll<Customization>().FirstOrDefault(c => c.CustomizationId == id) : null;
            if (customization == null)
            {
                customization = new Customization();
                customization.CustomizationId = Math.Max(0, id);
                customization.Description = (string)root.Element(Customization.XmlTag_Description);
                InsertCustomization(customization);
            }
            List<CustomizationString> existing = Strings(customization);
            if (action == CustomizationAction.Reset)
            {
                foreach (CustomizationString old in existing)
                    Store.Delete(old.Key);
                existing.Clear();
            }
            foreach (CustomizationString s in strings)
            {
                s.CustomizationId = customization.CustomizationId;
                CustomizationString old = existing.FirstOrDefault(e => SameName(e.CustomizationType, s.CustomizationType) && SameName(e.ResourceId, s.ResourceId));
                if (old == null)
                {
                    InsertObject(s, customization.Key);
                    existing.Add(s);
                }
                else if (action != CustomizationAction.Merge)
                {
                    s.Key = old.Key;
                    UpdateObject(s);
                }
            }
            return customization.CustomizationId;
        }

        #endregion

        #region Helpers

        private Customization Find(int customizationId)
        {
            Customization found = Store.ReadAll<Customization>().FirstOrDefault(c => c.CustomizationId == customizationId);
            if (found == null)
                throw new MxException("The customization was not found.", "No customization is numbered " + customizationId.ToString(CultureInfo.InvariantCulture) + ".");
            return found;
        }

        private List<CustomizationString> Strings(Customization customization)
        {
            List<CustomizationString> strings = Store.ReadChildren<CustomizationString>(customization.Key);
            foreach (CustomizationString s in strings)
                s.CustomizationId = customization.CustomizationId;
            return strings;
        }

        private CustomizationString FindString(CustomizationString customizationStr)
        {
            CustomizationString stored;
            if (!string.IsNullOrEmpty(customizationStr.Key))
                stored = ReadObject<CustomizationString>(customizationStr.Key);
            else
                stored = Strings(Find(customizationStr.CustomizationId)).FirstOrDefault(s => SameName(s.ResourceId, customizationStr.ResourceId)
                    && (string.IsNullOrEmpty(customizationStr.CustomizationType) || SameName(s.CustomizationType, customizationStr.CustomizationType)));
            if (stored == null)
                throw new MxException("The customized string was not found.", "Customization " + customizationStr.CustomizationId.ToString(CultureInfo.InvariantCulture) + " has no string '" + customizationStr.ResourceId + "'.");
            Customization owner = Store.Read<Customization>(Store.ParentOf(stored.Key));
            if (owner != null)
                stored.CustomizationId = owner.CustomizationId;
            return stored;
        }

        private void CheckString(Customization customization, CustomizationString s, string ignoreKey)
        {
            if (string.IsNullOrWhiteSpace(s.ResourceId))
                throw new MxException("A customized string needs a resource ID.", "ResourceId is empty.");
            if (Strings(customization).Any(e => e.Key != ignoreKey && SameName(e.CustomizationType, s.CustomizationType) && SameName(e.ResourceId, s.ResourceId)))
                throw new MxException("The customization already has that string.", "'" + s.CustomizationType + "/" + s.ResourceId + "'.");
        }

        private static bool SameName(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
        }

        private void RequireAdministrator()
        {
            UdfAccess.RequireRight(this, r => r.Administrator, "change customizations");
        }

        #endregion
    }
}
