using System.Web.SessionState;

namespace Valraria.External
{
	/// <summary>
	/// Which parts of the portal this session may use.
	/// </summary>
	public class Editions
	{
		/// <summary>
		/// Whether the knowledge base is available: the portal's knowledge-base section is on (the
		/// login page keeps that in the session as knowledgeBaseVisible).
		/// </summary>
		public static bool isKnowledgeBaseAvailable(HttpSessionState session)
		{
			return session["knowledgeBaseVisible"] is bool && (bool)session["knowledgeBaseVisible"];
		}
	}
}
