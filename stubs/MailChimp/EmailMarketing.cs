// Stand-in for the namespace MailChimp.emailMarketing of the MailChimp e-mail marketing library,
// which no package registry serves and whose service this program can't reach. The one caller
// (WebService/ValrariaWebServiceData.SearchCatalog.Note.Opportunity.More.cs) imports the namespace and calls none of its
// members, so the stand-in declares the namespace and nothing a caller could use.

namespace MailChimp.emailMarketing
{
    internal static class NamespaceMarker
    {
    }
}
