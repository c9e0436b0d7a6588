using Valraria.Data;
using Xunit;

namespace LoginEStore.Tests
{
    [Collection("estore")]
    public class EStoreTests
    {
        readonly StoreFixture store;
        public EStoreTests(StoreFixture store) { this.store = store; }

        Shopper Visitor() => new Shopper(store.BaseUrl).Arrive(store.Book);

        [Fact]
        public void CreateAccount_SavesTheDetailsAndPostsTheShopperBackToTheStore()
        {
            Shopper shopper = Visitor().Submit(("btnCreateAccount", "Create Account"));
            Assert.Equal("createaccount.aspx", shopper.Page);
            shopper.Submit(("ddlUserType", "0"), ("txtUserId", "ann"), ("txtUserPwd", "pw"), ("txtUserPwd2", "pw"), ("btnNext", "Next"));
            Assert.Equal("getuserdetails.aspx", shopper.Page);
            shopper.Submit(("txtFirstName", "Ann"), ("txtLastName", "Lee"), ("txtAddress1", "1 Main St"), ("txtCity", "Albany"),
                ("ddlState", "NY"), ("ddlCountry", "USA"), ("txtZip", "12207"), ("txtPhone", "555-0101"), ("txtEmail", "ann@example.com"),
                ("btnNext", "Next"));

            Assert.Contains("ACTION=\"/cgi-bin/MaEmgrOrder.exe\"", shopper.Html);
            Assert.Equal("7", shopper.Field("FileID"));
            Assert.Equal("Ann", shopper.Field("Ecom_BillTo_Postal_Name_First"));
            Assert.Equal("Albany", shopper.Field("Ecom_ShipTo_Postal_City"));
            string key = "", login = "";
            AddressBookMaster master = new AddressBookMaster(store.Book);
            master.EStoreLogin("MA_CUSTOMER", "", "", "ann", "pw", ref key, ref login);
            Individual saved = (Individual)master.CreateAbEntryAccess(login).ReadList("KEY(\"" + key + "\")", 1).Item(0);
            Assert.Equal("Lee", saved.LastName.Value);
            Assert.Equal("Albany", saved.CurrentAddress.City.Value);
        }

        [Fact]
        public void Login_PostsTheShopperBackToTheStore()
        {
            store.NewAccount("bob", "pw", out _);
            Shopper shopper = Visitor().Submit(("btnLogin", "Login"));
            Assert.Equal("login.aspx", shopper.Page);
            shopper.Submit(("txtUserId", "bob"), ("txtUserPwd", "pw"), ("btnNext", "Next"));

            Assert.Contains("ACTION=\"/cgi-bin/MaEmgrOrder.exe\"", shopper.Html);
            Assert.Equal(store.Book, shopper.Field("WorkspaceName"));
            Assert.Equal("bob", shopper.Field("Ecom_BillTo_Postal_Name_Last"));
        }

        [Fact]
        public void Login_WithAWrongPasswordIsRefused()
        {
            store.NewAccount("cat", "pw", out _);
            Shopper shopper = Visitor().Submit(("btnLogin", "Login")).Submit(("txtUserId", "cat"), ("txtUserPwd", "nope"), ("btnNext", "Next"));

            Assert.Equal("error.aspx", shopper.Page);
            Assert.Contains("incorrect User ID or Password", shopper.Html);
        }

        [Fact]
        public void EditInfo_ShowsTheShoppersDetails()
        {
            string key = store.NewAccount("dan", "pw", out string masterLogin);
            AbEntryAccess entries = new AddressBookMaster(store.Book).CreateAbEntryAccess(masterLogin);
            AbEntry entry = entries.ReadList("KEY(\"" + key + "\")", 1).Item(0);
            entry.CurrentAddress.City.Value = "Boston";
            entry.Phone1.Value = "555-0102";
            entries.Update(entry);

            Shopper shopper = Visitor().Submit(("btnEdit", "Edit Info")).Submit(("txtUserId", "dan"), ("txtUserPwd", "pw"), ("btnNext", "Next"));

            Assert.Equal("getuserdetails.aspx", shopper.Page);
            Assert.Contains("Edit Info", shopper.Html);
            Assert.Equal("dan", shopper.Field("txtLastName"));
            Assert.Equal("Boston", shopper.Field("txtCity"));
            Assert.Equal("555-0102", shopper.Field("txtPhone"));
        }

        [Fact]
        public void CreateAccount_WithATakenUserIdIsRefused()
        {
            store.NewAccount("eve", "pw", out _);
            Shopper shopper = Visitor().Submit(("btnCreateAccount", "Create Account"))
                .Submit(("ddlUserType", "1"), ("txtUserId", "eve"), ("txtUserPwd", "pw"), ("txtUserPwd2", "pw"), ("btnNext", "Next"));

            Assert.Equal("error.aspx", shopper.Page);
            Assert.Contains("Login already exists", shopper.Html);
        }

        [Fact]
        public void Arriving_FromAStoreOfAnUnknownAddressBookIsRefused()
        {
            Shopper shopper = new Shopper(store.BaseUrl).Arrive("NoSuchBook");

            Assert.Equal("error.aspx", shopper.Page);
            Assert.Contains("not in the address book list", shopper.Html);
        }
    }
}
