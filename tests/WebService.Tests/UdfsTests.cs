using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace WebService.Tests
{
    /// <summary>
    /// User-defined fields, key-field lists, configuration settings and customizations through the
    /// running service.
    /// </summary>
    [Collection("service")]
    public class UdfsTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        readonly ServiceFixture service;
        public UdfsTests(ServiceFixture service) { this.service = service; }

        static string Result(XElement response) => (string)response.Elements().First(e => e.Name.LocalName.EndsWith("Result"));

        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        /// <summary>A new address book with its administrator MASTER logged in; returns the login string.</summary>
        string Login(out string dbName)
        {
            string book = "Udfs" + Guid.NewGuid().ToString("N").Substring(0, 8);
            dbName = book.ToLowerInvariant();
            SoapClient soap = service.Soap;
            Assert.Equal("true", Result(soap.Call("AddressBookMasterCreateAddressBookDB", ("addressBookName", book), ("dbName", dbName),
                ("dbServer", "(local)"), ("dbCollation", ""), ("dbUser", ""), ("password", ""))));
            Assert.Equal("true", Result(soap.Call("AddressBookMasterInitializeAddressBook", ("dsnName", ""), ("addrBookName", book), ("dbName", dbName),
                ("dbServer", "(local)"), ("resetUser", "MASTER"), ("resetPwd", "secret"), ("isPartialReset", false))));
            return (string)soap.Call("AddressBookMasterLogin", ("sAddressBookKey", book), ("sUserId", "MASTER"), ("sPassword", "secret"),
                ("bAdminAuthentication", false)).Element(Ns + "ReturnValue");
        }

        [Fact]
        public void A_table_field_with_two_items_is_set_on_a_company_and_read_back()
        {
            string dbName;
            string login = Login(out dbName);
            SoapClient soap = service.Soap;
            // The service has no web method that sets up a field or sets a value on a record: the library does those.
            string company = Library.InsertCompany(service.DataFolder, dbName, "Acme");
            string table = Library.InsertTableField(service.DataFolder, login, "Colour");

            string[] items = new[] { "Red", "Blue" }.Select(name =>
            {
                XElement inserted = soap.Call("UdfAccessUdfSetupTableItemInsert", ("sLoginString", login), ("udfSetupKey", table), ("item", Field("Name", name)));
                Assert.Equal("true", Result(inserted));
                return (string)inserted.Element(Ns + "item").Element(Ns + "Key");
            }).ToArray();
            Library.ChooseItem(service.DataFolder, login, table, items[1], company);

            XElement read = soap.Call("UdfAccessReadUdfDefinitionAndUdfList", ("sLoginString", login), ("sParentKey", company), ("bEvenEmpty", false));
            Assert.Equal("true", Result(read));
            XElement definition = read.Element(Ns + "ReturnValue").Elements().Single(d => (string)d.Element(Ns + "Key") == table);
            Assert.Equal(new[] { "Red", "Blue" }, definition.Element(Ns + "Items").Elements(Ns + "Option").Select(o => (string)o.Element(Ns + "DisplayValue")));
            Assert.Equal(new[] { "Blue" }, definition.Element(Ns + "Field").Element(Ns + "Items").Elements(Ns + "Option").Select(o => (string)o.Element(Ns + "DisplayValue")));
        }

        [Fact]
        public void A_field_moves_up_in_a_key_fields_list()
        {
            string dbName;
            string login = Login(out dbName);
            XElement[] list = new[] { "first", "second" }.Select(tag => new XElement(Ns + "UdfDefinition", new XElement(Ns + "Items"),
                new XElement(Ns + "Tag", new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), new XAttribute(Xsi + "type", "xsd:string"), tag))).ToArray();
            XElement moved = service.Soap.Call("UdfAccessMoveUdfDefinitionInKeyFieldsList", ("sLoginString", login), ("KeyFieldsList", list),
                ("KeyFieldDefinitionKey", "second"), ("DirectionUp", true));
            Assert.Equal("true", Result(moved));
            Assert.Equal(new[] { "second", "first" }, moved.Element(Ns + "ReturnValue").Elements().Select(d => (string)d.Element(Ns + "Key")));
            Assert.Equal(new[] { "second", "first" }, moved.Element(Ns + "KeyFieldsList").Elements().Select(d => (string)d.Element(Ns + "Key")));
        }

        [Fact]
        public void A_config_setting_is_saved_and_read_by_a_filter()
        {
            string dbName;
            string login = Login(out dbName);
            SoapClient soap = service.Soap;
            XElement inserted = soap.Call("ConfigSettingAccessInsert", ("sLoginString", login),
                ("pConfigSetting", new object[] { Field("ApplicationCode", "Portal"), Field("KeyCode", "Theme"), Field("KeyName", "Colour"), Field("StringValue", "Blue") }));
            Assert.Equal("true", Result(inserted));

            XElement found = soap.Call("ConfigSettingAccessReadList", ("sLoginString", login),
                ("sSearchString", "AND(EQ(ApplicationCode,\"Portal\"),EQ(KeyCode,\"Theme\"))"), ("iMaxRecords", 0));
            Assert.Equal("true", Result(found));
            XElement setting = found.Element(Ns + "ReturnValue").Elements(Ns + "ConfigSetting").Single();
            Assert.Equal("Blue", (string)setting.Element(Ns + "StringValue").Element(Ns + "Value"));
            Assert.Equal((string)inserted.Element(Ns + "pConfigSetting").Element(Ns + "Key"), (string)setting.Element(Ns + "Key"));
            Assert.Empty(soap.Call("ConfigSettingAccessReadList", ("sLoginString", login), ("sSearchString", "EQ(KeyCode,\"Other\")"), ("iMaxRecords", 0))
                .Element(Ns + "ReturnValue").Elements());
        }

        [Fact]
        public void A_customized_string_is_stored_and_read()
        {
            string dbName;
            string login = Login(out dbName);
            SoapClient soap = service.Soap;
            XElement customization = soap.Call("CustomizationAccessInsertCustomization", ("sLoginString", login),
                ("customization", new XElement(Ns + "Description", "Our words")));
            Assert.Equal("true", Result(customization));
            string id = (string)customization.Element(Ns + "customization").Element(Ns + "CustomizationId");

            Assert.Equal("true", Result(soap.Call("CustomizationAccessInsertCustomizationStr", ("sLoginString", login), ("customizationStr", new object[] {
                new XElement(Ns + "Value", "Clients"), new XElement(Ns + "DefaultValue", "Companies"), new XElement(Ns + "ResourceId", "GEN_COMPANIES"),
                new XElement(Ns + "CustomizationType", "PortalShared"), new XElement(Ns + "CustomizationId", id) }))));
            XElement read = soap.Call("CustomizationAccessGetCustomizationStr", ("sLoginString", login), ("customizationId", id), ("resourceId", "GEN_COMPANIES"));
            Assert.Equal("true", Result(read));
            Assert.Equal("Clients", (string)read.Element(Ns + "ReturnValue").Element(Ns + "Value"));
            Assert.Equal("false", Result(soap.Call("CustomizationAccessGetCustomizationStr", ("sLoginString", login), ("customizationId", id), ("resourceId", "NONE"))));
        }

        /// <summary>The data library of the service's bin, for what the service offers no web method for.</summary>
        static class Library
        {
            static Assembly data;

            static Assembly Data(string dataFolder)
            {
                Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", dataFolder);
                if (data == null)
                {
                    string dir = Path.GetDirectoryName(new Uri(typeof(Library).Assembly.CodeBase).LocalPath);
                    while (dir != null && !File.Exists(Path.Combine(dir, "WebService", "bin", "Valraria.Data.dll")))
                        dir = Path.GetDirectoryName(dir);
                    Assert.NotNull(dir);
                    data = Assembly.LoadFrom(Path.Combine(dir, "WebService", "bin", "Valraria.Data.dll"));
                }
                return data;
            }

            static object New(Assembly asm, string type) => Activator.CreateInstance(asm.GetType("Valraria.Data." + type, true));

            static void Set(object obj, string path, object value)
            {
                string[] names = path.Split('.');
                for (int i = 0; i < names.Length - 1; i++)
                    obj = obj.GetType().GetField(names[i]).GetValue(obj);
                obj.GetType().GetField(names[names.Length - 1]).SetValue(obj, value);
            }

            static object UdfAccess(Assembly asm, string login)
            {
                object master = New(asm, "AddressBookMaster");
                return master.GetType().GetMethod("CreateUdfAccess").Invoke(master, new object[] { login });
            }

            public static string InsertCompany(string dataFolder, string dbName, string name)
            {
                Assembly asm = Data(dataFolder);
                Type storeType = asm.GetType("Valraria.Data.MxStore", true);
                object store = storeType.GetMethod("ForDatabase", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { dbName });
                object company = New(asm, "Company");
                Set(company, "CompanyName.Value", name);
                return (string)storeType.GetMethod("Insert", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(store, new object[] { company, null });
            }

            /// <summary>A table field (no items yet) for address-book entries; returns its key.</summary>
            public static string InsertTableField(string dataFolder, string login, string name)
            {
                Assembly asm = Data(dataFolder);
                object setup = New(asm, "UdfSetupTable");
                Set(setup, "Name.Value", name);
                Set(setup, "ForAbEntry", true);
                object access = UdfAccess(asm, login);
                access.GetType().GetMethod("UdfSetupInsert").Invoke(access, new[] { setup });
                return (string)setup.GetType().GetField("Key").GetValue(setup);
            }

            /// <summary>Makes itemKey the chosen item of the table field on the record.</summary>
            public static void ChooseItem(string dataFolder, string login, string tableKey, string itemKey, string recordKey)
            {
                Assembly asm = Data(dataFolder);
                object field = New(asm, "MxTable");
                Set(field, "Key", tableKey);
                object option = New(asm, "Option");
                Set(option, "Key", itemKey);
                object items = field.GetType().GetField("Items").GetValue(field);
                items.GetType().GetMethod("Add").Invoke(items, new[] { option });
                object access = UdfAccess(asm, login);
                Type mxField = asm.GetType("Valraria.Data.MxField", true);
                access.GetType().GetMethod("Insert", new[] { mxField, typeof(string) }).Invoke(access, new[] { field, recordKey });
            }
        }
    }
}
