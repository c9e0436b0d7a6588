/*
 * Describes a collapsible menu section and renders its heading as nested HTML tag objects.
 * BlockDiv builds an outer div holding a title div with an expand/collapse link. The title also
 * holds either a clickable name or, when CaptionIsMenu is set, a dropdown-style button wrapping
 * the name. The link and the plain name both call the page script sh with the block id.
 */
using System.Collections;

namespace Valraria.External
{
	public class MenuBlock
	{
		public string Name;
		public bool Visible;
        public string IFrameSource;
        public bool CaptionIsMenu;
        public ArrayList Items;
		
		public MenuBlock(string name)
		{
			Name = name;
			Items = new ArrayList();
			Visible = true;
            CaptionIsMenu = false;
		}
        public MenuBlock(string name, string iFrameSrc)
        {
            Name = name;
            Items = new ArrayList();
            Visible = true;
            IFrameSource = iFrameSrc;
            CaptionIsMenu = false;
        }
		public MenuBlock(string name, bool visible)
		{
			Name = name;
			Items = new ArrayList();
			Visible = visible;
            CaptionIsMenu = false;
		}
		
		/// <summary>
		/// The id ties the link (ml{id}), the name div (sectionname{id}) and any dropdown list
		/// (ddmenulist_s{id}) together; for example, id 3 gives the href javascript:sh(3, 'ml3').
		/// </summary>
		public DivTag BlockDiv (int id)
		{
			DivTag blockTag = new DivTag("","menublock");

			DivTag titleTag = new DivTag("","menublocktitle");
			string onclick = string.Format("javascript:sh({0}, 'ml{0}')",id);

            bool collapsed = true;

			HtmlTag expColTag = new HtmlTag("a");
			expColTag.AddAttribute("id", "ml"+id);
			expColTag.AddAttribute("class", "sectionexpcol");
			expColTag.AddAttribute("href",onclick);
			
			if (collapsed)
			{
				ImageTag imageTag = new ImageTag(@"..\images\AbGrid\collapse.gif");
				expColTag.InsertTag(imageTag);
			}
			else
				expColTag.SetText("4");

			DivTag nameDiv = new DivTag("sectionname"+id, "sectionname");
			nameDiv.SetText(this.Name);
			
			titleTag.InsertTag(expColTag);
			// In menu mode the name div gets no onclick of its own; the button's onclick opens the
			// dropdown instead of toggling the block.
			if (CaptionIsMenu)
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
			
			// A hidden block gets a script tag that collapses it once the page is loaded, when its
			// content, which the caller adds after this script, exists.
			if (!this.Visible)
			{
				HtmlTag script = new HtmlTag("script");
				script.AddAttribute("language","javascript");
				// The doubled braces are format escapes that produce literal braces in the script.
				script.SetText(string.Format("document.addEventListener('DOMContentLoaded', function () {{ sh({0}, 'ml{0}'); }});",id));
				blockTag.InsertTag(script);
			}
			
			return blockTag;
		}
	}
}
