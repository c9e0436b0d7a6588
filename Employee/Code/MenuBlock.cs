using System.Collections;

namespace Valraria.Employee
{
	/// <summary>
	/// A section of the header's side menu: its caption, whether it is open, and the panel
	/// (Panels/&lt;IFrameSource&gt;) it shows.
	/// </summary>
	public class MenuBlock
	{
		public string Name;
		public bool Visible;
		public string IFrameSource;
		public bool CaptionIsMenu;
		public ArrayList Items;

		public MenuBlock(string name, bool visible)
		{
			Name = name;
			Items = new ArrayList();
			Visible = visible;
			CaptionIsMenu = false;
		}

		/// <summary>
		/// The block's title bar: the open/close link "ml{id}" and the caption "sectionname{id}",
		/// which opens the drop-down "ddmenulist_s{id}" when the caption is a menu and
		/// showDropdown is set.
		/// </summary>
		public DivTag BlockDiv(int id, bool showDropdown)
		{
			DivTag blockTag = new DivTag("", "menublock");
			DivTag titleTag = new DivTag("", "menublocktitle");
			string onclick = string.Format("javascript:sh({0}, 'ml{0}')", id);
			HtmlTag expColTag = new HtmlTag("a");
			expColTag.AddAttribute("id", "ml" + id);
			expColTag.AddAttribute("class", "sectionexpcol");
			expColTag.AddAttribute("href", onclick);
			expColTag.InsertTag(new ImageTag(@"..\images\AbGrid\collapse.gif"));
			DivTag nameDiv = new DivTag("sectionname" + id, "sectionname");
			nameDiv.SetText(this.Name);
			titleTag.InsertTag(expColTag);
			if (CaptionIsMenu && showDropdown)
			{
				DivTag btnTag = new DivTag("", "ddmenuhead_s");
				btnTag.AddAttribute("onclick", string.Format("openddmenu(this, 'ddmenulist_s{0}')", id));
				btnTag.AddAttribute("onmouseover", "ddmh(this,'over')");
				btnTag.AddAttribute("onmouseout", "ddmh(this,'out')");
				ImageTag imgTag = new ImageTag("../images/ddm_downarrow.gif");
				imgTag.AddAttribute("align", "absmiddle");
				imgTag.AddAttribute("hspace", "1");
				imgTag.AddAttribute("class", "ddmenuimg");
				btnTag.InsertTag(nameDiv);
				btnTag.InsertTag(imgTag);
				titleTag.InsertTag(btnTag);
			}
			else
			{
				nameDiv.AddAttribute("onclick", onclick);
				titleTag.InsertTag(nameDiv);
			}
			blockTag.InsertTag(titleTag);
			return blockTag;
		}
	}

	/// <summary>
	/// A module of the header's tabs (sales, marketing, service): its name, its images, and
	/// whether the user may use it.
	/// </summary>
	public class ModuleTab
	{
		public string Name;
		public string ImageOff;
		public string ImageOn;
		public bool Enabled;

		public ModuleTab(string name, string imageOff, string imageOn, bool enabled)
		{
			Name = name;
			ImageOff = imageOff;
			ImageOn = imageOn;
			Enabled = enabled;
		}
	}

	/// <summary>
	/// Which folders and documents of the company library tree are open or checked, by key.
	/// </summary>
	[System.Serializable]
	public class CompanyLibraryStatusManager
	{
		private readonly Hashtable states = new Hashtable();

		public void SetState(string key, bool state)
		{
			states[key] = state;
		}

		/// <summary>The state last set for the key; false when none was.</summary>
		public bool GetState(string key)
		{
			object state = states[key];
			return state != null && (bool)state;
		}
	}
}

namespace Valraria.Front
{
	/// <summary>
	/// The portal's images, as the company library page names them.
	/// </summary>
	public class Images : Valraria.Employee.Images
	{
	}
}
