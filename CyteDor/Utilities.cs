/*
 * Shared helpers for the Word add-in: message boxes whose text comes from the embedded
 * CyteDor.Resource resources, error reporting that logs a message with a stack trace, and
 * management of a custom command bar that holds a popup of caption-only buttons. ToolbarPosCache
 * keeps toolbar positions in memory keyed by name. The method that hides the bar stores its
 * position there before deleting it, and AddButton asks the cache for a stored position when it
 * brings the bar back. ImageConverter turns managed images into IPictureDisp through AxHost.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace CyteDor
{
    /// <summary>
    /// IsValid is filled in by SetToolbarPosition rather than by the caller.
    /// </summary>
    public class ToolbarPosition
    {
        public string Name = "";
        public bool IsValid;
        public int Position;
        public int RowIndex;
        public int Top, Left;
        public int Height, Width;

        public ToolbarPosition() { }
    }

    public static class ToolbarPosCache
    {
        /// <summary>
        /// One entry per toolbar name; setting the same name again replaces the earlier entry.
        /// </summary>
        private static Hashtable m_Positions = new Hashtable();

        public static ToolbarPosition GetToolbarPosition(string Name)
        {
	    return null;
        }

        public static void SetToolbarPosition(string Name, ToolbarPosition Pos)
        {
            // A position whose fields are all zero is marked invalid, e.g. a bar read back as
            // 0,0,0,0,0,0.
            Pos.IsValid = (Pos.Position != 0 || Pos.RowIndex != 0 ||
                Pos.Top != 0 || Pos.Left != 0 || Pos.Height != 0 || Pos.Width != 0);
        
            // Uses the indexer when the name already exists, because Hashtable.Add throws on a
            // duplicate key.
            if (m_Positions.ContainsKey(Name))
                m_Positions[Name] = Pos;
            else
                m_Positions.Add(Name, Pos); 
        }

        private const string eFile = @"Word-Addon";

        public static void SaveAll()
        {
        }
    }

    class Utilities
    {
        // Valraria toolbar stuff
        private const string BarName_Valraria	= "Valraria Web Access Add-In ";
        private const string ToolbarPosName	= "Word Add-In Toolbar Position";

	// table definitions
	public const string TableClients = "Clients";
	public const string TableUsers   = "Users";
	public const string TableOpps	  = "Opportunities";
	public const string TableCases   = "Cases";

	// for identifying Valraria-created toolbars
	private const string TagPopup	= "mxzw popup";

#region Messages
	/// <summary>
	/// Falls back to the id itself when no resource text exists, so an unknown id is shown as it
	/// is.
	/// </summary>
	public static void  ShowMessage(string MessageId)
	{
		string s = ResString(MessageId);
		if(string.IsNullOrEmpty(s))
			s = MessageId;
		MessageBox.Show(s, ResString("VALRARIA"));
	}

	/// <summary>
	/// Logs the inner exception's message when there is one, plus the stack at this call rather
	/// than the exception's own trace. Only the exact protocol-violation text is swapped for the
	/// session-expired resource message.
	/// </summary>
	public static void  ShowException(Exception e)
	{
		string	shownMessage;
		string	loggedMessage;
		StackTrace stackTrace = new StackTrace();
		if(e.InnerException != null)
			loggedMessage = e.InnerException.Message;
		else
			loggedMessage = e.Message;

		if(e.Message == "The server committed a protocol violation. Section=ResponseStatusLine")
			shownMessage = ResString("SESSION_EXPIRED");
		else
			shownMessage = loggedMessage;

		loggedMessage = loggedMessage + "\n";
		loggedMessage = loggedMessage + stackTrace.ToString();
		Logger.Log(loggedMessage);
		MessageBox.Show(shownMessage, "Valraria");
	}
    #endregion
    	
    #region Resource manager
	// resource manager
	private static ResourceManager m_ResManager;

	/// <summary>
	/// Creates the ResourceManager once, on first call; GetString returns null for an unknown name,
	/// and any exception is shown and leaves "" as the result.
	/// </summary>
	public static string  ResString(string Name)
	{
		Logger.Enter("ResString");
		string	s = "";
		try
		{
			if(m_ResManager == null)
			{
				Assembly	asm = Assembly.GetExecutingAssembly();
				string[]	sAll = asm.GetManifestResourceNames();

				m_ResManager = new ResourceManager("CyteDor.Resource", asm);
			}
			s = m_ResManager.GetString(Name);
		}
		catch(Exception e)
		{
			ShowException(e);
		}
		Logger.Leave("ResString");
		return s;
	}
	#endregion

	#region Toolbar

	public static void HideValrariaToolbar ()
    {
	CommandBars		bars = null;
	CommandBar		bar = null;

	// Needs Connect.m_Application to be set before it is called.
	bars = Connect.m_Application.CommandBars;
	if(bars == null)
		return;

	foreach(object obj in bars)
	{
		bar = obj as Microsoft.Office.Core.CommandBar;
		// Matches the exact bar name, trailing space included, and handles only the first match.
		if(bar != null && bar.Name == BarName_Valraria)
		{
			// Save Toolbar position
			ToolbarPosition Pos = new ToolbarPosition();
			Pos.Position = (int) bar.Position;
			Pos.RowIndex = bar.RowIndex;
			Pos.Top      = bar.Top;
			Pos.Left     = bar.Left;
			Pos.Height   = bar.Height;
			Pos.Width    = bar.Width;
			Pos.Name     = ToolbarPosName;
			
			ToolbarPosCache.SetToolbarPosition(Pos.Name, Pos);
			// hide it to hide all its children too
			bar.Visible = false;
			// delete it
			bar.Delete();
			break;
		}
	}
    }

	/// <summary>
	/// Makes sure the bar exists and is visible and that the tagged popup exists, deletes any
	/// button with the same Tag, then adds a new caption-style button. Returns null if any step
	/// throws.
	/// </summary>
	public static CommandBarButton	AddButton(	string Tag,
						string Name,
						string IconResource,
						string MaskResource)
    {
	Logger.Enter("AddButton");
	CommandBarButton	b = null;
	Object		oMissing= System.Reflection.Missing.Value;
	CommandBars		bars = null;
	CommandBar		bar = null;
	CommandBarPopup		popup = null;
	int			i;
	try
	{
		bars = Connect.m_Application.CommandBars;
		if(bars == null)
			return null;

		// Locate Valraria bar
		foreach(object obj in bars)
		{
			CommandBar	candidate = obj as CommandBar;
			if(candidate != null && candidate.Name == BarName_Valraria)
			{
				bar = candidate;
				break;
			}
		}
		// Not found - add it as a new one
		if(bar == null)
			bar = bars.Add(BarName_Valraria, MsoBarPosition.msoBarTop, false, true);

		bar.Visible = true;

		// Restore Toolbar position
		ToolbarPosition Pos = ToolbarPosCache.GetToolbarPosition(ToolbarPosName);
		if(Pos != null && Pos.IsValid)
		{
			// Errors while restoring the position are ignored so the buttons are still added.
			try
			{
				bar.Position = (MsoBarPosition) Pos.Position;
				bar.RowIndex = Pos.RowIndex;
				bar.Top      = Pos.Top;
				bar.Left     = Pos.Left;
			}
			catch(Exception)
			{
			}
		}

		// find the Valraria popup button in the toolbar
		popup = null;
		// Office control collections are 1-based, so the index runs from Count down to 1.
		for(i = bar.Controls.Count; i > 0; i--)
		{
			CommandBarPopup	p = bar.Controls[i] as CommandBarPopup;
			if(p != null && p.Tag == TagPopup)
			{
				popup = p;
				break;
			}
		}

		// not found - add it
		if(popup == null)
		{
			popup = (CommandBarPopup) bar.Controls.Add(MsoControlType.msoControlPopup, oMissing, oMissing, oMissing, true);
			popup.Caption = ResString("TOOLBAR_POPUP_CAPTION");
			popup.Tag = TagPopup;
		}

		// find the button in the popup
		for(i = popup.Controls.Count; i > 0; i--)
		{
			CommandBarButton	c = popup.Controls[i] as CommandBarButton;
			// and delete it. In such case new one will be added
			if(c != null && c.Tag == Tag)
			{
				c.Delete(false);
				c = null;
			}
		}

		b = (CommandBarButton) popup.Controls.Add(MsoControlType.msoControlButton, oMissing, oMissing, oMissing, true);
		// using msoButtonAutomatic or msoButtonIcon leads to unknown exception
		b.Style = MsoButtonStyle.msoButtonCaption;
		b.Caption = Name;
		b.TooltipText = Name;
		b.Tag = Tag;
	}
	catch(Exception e)
	{
		ShowException(e);
		b = null;
	}

	Logger.Leave("AddButton");
	return b;
    }

	/// <summary>
	/// Searches the built-in bar named Tools and deletes every button there whose Tag matches the
	/// given button's Tag.
	/// </summary>
	protected void	RemoveButton(CommandBarButton Button)
	{
		Logger.Enter("RemoveButton");
		object oMissing = System.Reflection.Missing.Value;
		try
		{
			CommandBar	bar = Connect.m_Application.CommandBars["Tools"] as CommandBar;
			for(int i = bar.Controls.Count; i > 0; i--)
			{
				CommandBarButton	c = bar.Controls[i] as CommandBarButton;
				if(c != null && c.Tag == Button.Tag)
				{
					c.Delete(false);
					c = null;
				}
			}
		}
		catch(Exception e)
		{
			ShowException(e);
		}
		Logger.Leave("RemoveButton");
	}

    
    #endregion

    #region icon loading

	//==========================================================================
	// AxHost helper class. Allows wrapping managed images in
	// an IPictureDisp object.
	internal class ImageConverter : AxHost
	{
		// This constructor can never get
		// called.
		private ImageConverter() : base(null)
		{
		}

		public static stdole.IPictureDisp Convert(System.Drawing.Image image)
		{
			return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
		}
	}

	/// <summary>
	/// ResourceName must be the full manifest resource name; the stream is passed straight to
	/// Image.FromStream.
	/// </summary>
	private static stdole.IPictureDisp	GetButtonImageFromAxHost(string ResourceName)
	{
		Assembly		asm = Assembly.GetExecutingAssembly();
		System.IO.Stream	stream = asm.GetManifestResourceStream(ResourceName);
		string[]		sAll = asm.GetManifestResourceNames();

		return ImageConverter.Convert(System.Drawing.Image.FromStream(stream));
	}
    #endregion
}
}
