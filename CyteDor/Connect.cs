using Microsoft.Office.Interop.Word;

namespace CyteDor
{
    /// <summary>
    /// The add-in the word processor loads: it keeps the host for the toolbar code and starts the
    /// link to the portal's merge service, which reads the portal's address and login at once.
    /// </summary>
    public class Connect
    {
        public static Application m_Application;
        internal static TalkToServer m_Server;

        public void OnConnection(object application)
        {
            m_Application = (Application)application;
            m_Server = new TalkToServer();
            bool wasChanged = false;
            m_Server.LoadBaseURL(ref wasChanged);
        }

        public void OnDisconnection()
        {
            Utilities.HideValrariaToolbar();
            ToolbarPosCache.SaveAll();
            m_Server = null;
            m_Application = null;
        }
    }
}
