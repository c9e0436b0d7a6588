using System.Linq;
using System.Xml.Linq;
using Valraria.Data;
using Xunit;
using static WebService.Tests.SoapClient;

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

        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        [Fact]
        public void A_table_field_with_two_items_is_set_on_a_company_and_read_back()
        {
            string login = service.NewAddressBookLogin("Udfs");
            SoapClient soap = service.Soap;
            // The service has no web method that sets up a field or sets a value on a record: the library does those.
            var master = new AddressBookMaster();
            var acme = new Company();
            acme.CompanyName.Value = "Acme";
            master.CreateAbEntryAccess(login).Insert(acme);
            string company = acme.Key;
            var colour = new UdfSetupTable { ForAbEntry = true };   // a table field (no items yet) for address-book entries
            colour.Name.Value = "Colour";
            master.CreateUdfAccess(login).UdfSetupInsert(colour);
            string table = colour.Key;

            string[] items = new[] { "Red", "Blue" }.Select(name =>
            {
                XElement inserted = soap.Call("UdfAccessUdfSetupTableItemInsert", ("sLoginString", login), ("udfSetupKey", table), ("item", Field("Name", name)));
                Assert.Equal("true", Result(inserted));
                return (string)inserted.Element(Ns + "item").Element(Ns + "Key");
            }).ToArray();
            var chosen = new MxTable { Key = table };   // items[1] becomes the table field's chosen item on the company
            chosen.Items.Add(new Option { Key = items[1] });
            master.CreateUdfAccess(login).Insert(chosen, company);

            XElement read = soap.Call("UdfAccessReadUdfDefinitionAndUdfList", ("sLoginString", login), ("sParentKey", company), ("bEvenEmpty", false));
            Assert.Equal("true", Result(read));
            XElement definition = read.Element(Ns + "ReturnValue").Elements().Single(d => (string)d.Element(Ns + "Key") == table);
            Assert.Equal(new[] { "Red", "Blue" }, definition.Element(Ns + "Items").Elements(Ns + "Option").Select(o => (string)o.Element(Ns + "DisplayValue")));
            Assert.Equal(new[] { "Blue" }, definition.Element(Ns + "Field").Element(Ns + "Items").Elements(Ns + "Option").Select(o => (string)o.Element(Ns + "DisplayValue")));
        }

        [Fact]
        public void A_field_moves_up_in_a_key_fields_list()
        {
            string login = service.NewAddressBookLogin("Udfs");
            XElement[] list = new[] { "first", "second" }.Select(tag => new XElement(Ns + "UdfDefinition", new XElement(Ns + "Items"),
                new XElement(Ns + "Tag", new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), new XAttribute(Xsi + "type", "xsd:string"), tag))).ToArray();
            XElement moved = service.Soap.Call("UdfAccessMoveUdfDefinitionInKeyFieldsList", ("sLoginString", login), ("KeyFieldsList", list),
                ("KeyFieldDefinitionKey", "second"), ("DirectionUp", true));
            Assert.Equal("true", Result(moved));
            Assert.Equal(new[] { "second", "first" }, moved.Element(Ns + "ReturnValue").Elements().Select(d => (string)d.Element(Ns + "Key")));
            Assert.Equal(new[] { "second", "first" }, moved.Element(Ns + "KeyFieldsList").Elements().Select(d => (string)d.Element(Ns + "Key")));
        }

        [Fact]
        public void A_field_named_by_its_key_alone_is_loaded_with_its_definition()
        {
            string login = service.NewAddressBookLogin("Udfs");
            var setup = new UdfSetupAlphanumeric { ForOpportunity = true, ParentFolder = { Value = "" } };
            setup.Name.Value = "Region";
            new AddressBookMaster().CreateUdfAccess(login).UdfSetupInsert(setup);

            XElement loaded = service.Soap.Call("UdfAccessLoadCurrentUserDefaultOpportunityEntryValues", ("sLoginString", login),
                ("pUdfList", new[] { new XElement(Ns + "UdfDefinition", new XElement(Ns + "Key", setup.Key), new XElement(Ns + "Items")) }));

            Assert.Equal("true", Result(loaded));
            Assert.Equal("Region", (string)loaded.Element(Ns + "pUdfList").Element(Ns + "UdfDefinition").Element(Ns + "FieldName"));
        }

        [Fact]
        public void A_key_fields_list_is_saved_with_the_fields_named_by_their_keys()
        {
            string login = service.NewAddressBookLogin("Udfs");
            UdfAccess udfs = new AddressBookMaster().CreateUdfAccess(login);
            string[] keys = new[] { "Hobby", "Pet" }.Select(name =>
            {
                var setup = new UdfSetupAlphanumeric { ForAbEntry = true, ParentFolder = { Value = "" } };
                setup.Name.Value = name;
                udfs.UdfSetupInsert(setup);
                return setup.Key;
            }).Reverse().ToArray();
            XElement[] assigned = keys.Select(key => new XElement(Ns + "UdfDefinition", new XElement(Ns + "Key", key))).ToArray();

            XElement saved = service.Soap.Call("UdfAccessModifyKeyFieldDefinitionList", ("sLoginString", login), ("KfDefList", Field("Name", "Main")),
                ("iEntryType", 0), ("AssignedUdfList", assigned));

            Assert.Equal("true", Result(saved));
            Assert.Equal(keys, saved.Element(Ns + "AssignedUdfList").Elements().Select(d => (string)d.Element(Ns + "Key")));
        }

        [Fact]
        public void A_config_setting_is_saved_and_read_by_a_filter()
        {
            string login = service.NewAddressBookLogin("Udfs");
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
            string login = service.NewAddressBookLogin("Udfs");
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
    }
}
