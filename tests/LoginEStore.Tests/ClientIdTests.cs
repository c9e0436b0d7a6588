using Xunit;

namespace LoginEStore.Tests
{
    [Collection("estore")]
    public class ClientIdTests
    {
        readonly StoreFixture store;
        public ClientIdTests(StoreFixture store) { this.store = store; }

        [Fact]
        public void ANewAccountIsPostedBackWithItsClientId()
        {
            Shopper shopper = new Shopper(store.BaseUrl).Arrive(store.Book).Submit(("btnCreateAccount", "Create Account"));
            shopper.Submit(("ddlUserType", "0"), ("txtUserId", "ivy"), ("txtUserPwd", "pw"), ("txtUserPwd2", "pw"), ("btnNext", "Next"));
            shopper.Submit(("txtFirstName", "Eve"), ("txtLastName", "Ray"), ("txtAddress1", "2 Main St"), ("txtCity", "Troy"),
                ("ddlState", "NY"), ("ddlCountry", "USA"), ("txtZip", "12180"), ("txtPhone", "555-0103"), ("txtEmail", "eve@example.com"),
                ("btnNext", "Next"));

            Assert.Contains("MaEmgrOrder.exe", shopper.Html);
            Assert.NotEqual("", shopper.Field("ClientID"));
        }
    }
}
