using System.Web;

// What the Employee portal's pages still miss of the shared web classes.
namespace Valraria.Web.UI
{
    public partial class MaxPage
    {
        /// <summary>The request's profile (the pages' generated Profile property reads it).</summary>
        protected System.Web.Profile.ProfileBase Profile
        {
            get { return Context.Profile; }
        }

        /// <summary>The application of the request (the pages' generated ApplicationInstance property reads it).</summary>
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
    }
}
