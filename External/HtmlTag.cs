/*
 * Builds HTML markup as a string from a tree of tags. Each HtmlTag holds a name, an attribute
 * table, child tags and optional text, and Code renders them recursively. OptionTag, ImageTag and
 * DivTag only preset the tag name and common attributes through their constructors. Control wraps
 * the rendered markup in a LiteralControl so it can be added to a page.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Valraria.External
{
	/// <summary>
	/// Builds the markup of a single HTML tag with attributes and inner content.
	/// </summary>
	public class HtmlTag
	{
		protected const string MAND_ARRAY_DECL="MandatoryArrayDeclaration";
		private string tagName;
		private Hashtable attributes;
		private ArrayList innerTags;
		private string innerText;
		/// <summary>
		/// Records that SetText was called, so a tag given empty text still renders with separate
		/// open and close parts.
		/// </summary>
		private bool innerTextSet;

		public HtmlTag(string Name)
		{
			tagName = Name;
			attributes = new Hashtable();
			innerTags = new ArrayList();

			innerText = "";
			innerTextSet = false;
		}

		public void SetText(string text)
		{
			innerText = text;
			innerTextSet = true;
		}

		public virtual LiteralControl Control
		{
			get 
			{
				return new LiteralControl(Code);
			}
		}

		public virtual string Code
		{
			get 
			{
				StringBuilder tag = new StringBuilder("<");
				tag.Append(tagName);
				// Hashtable keys come back in no fixed order, so the order of attributes in the
				// output is not guaranteed.
				foreach (object key in attributes.Keys)
				{
					// Attributes whose value is null are left out. Double quotes inside a value
					// become single quotes so they cannot end the attribute early.
					if (null != attributes[key.ToString()])  // workaround: explicitely check for null
						tag.AppendFormat(" {0}=\"{1}\"", key.ToString(), attributes[key.ToString()].ToString().Replace("\"", "'"));
				}

				// The children's markup comes first, then the text, then the closing tag.
				if (innerTags.Count > 0 || innerTextSet)
				{
					tag.Append(">");

					for(int i = 0; i < innerTags.Count; i++)
					{
						tag.Append(((HtmlTag)(innerTags[i])).Code);
					}
					tag.Append(innerText);
					
					tag.Append("</");
					tag.Append(tagName);
				}
				else
				{
					// Empty br and img tags render self-closed, as in "<br/>". Any other empty tag
					// renders with a separate close, as in "<div></div>".
					if (tagName != "br" && tagName != "img")
					{
						tag.Append("></");
						tag.Append(tagName);
					}
					else
					{
						tag.Append("/");
					}
				}

				tag.Append(">");

				return tag.ToString();
			}
		}

		public void InsertTag(HtmlTag tag)
		{
			innerTags.Add(tag);
		}

		public void AddAttribute(string Key, object Value)
		{
			// Hashtable.Add throws on a duplicate key, so each attribute can be added only once
			// per tag.
			attributes.Add(Key, Value);
		}

	}

	public class OptionTag : HtmlTag
	{
		private void Init(string FieldValue, string DisplayValue, bool Selected)
		{
			if (Selected)
			{
				AddAttribute("selected", "selected");
			}
			AddAttribute("value", FieldValue);
			// Only the display text is HTML-encoded; the value attribute gets only the quote
			// replacement done in Code.
			SetText(HttpUtility.HtmlEncode(DisplayValue));
		}

		public OptionTag() : base("option")
		{
			SetText("");
		}

		public OptionTag(string FieldValue) : base("option")
		{
			Init(FieldValue, FieldValue, false);
		}

		public OptionTag(string FieldValue, string DisplayValue) : base("option")
		{
			Init(FieldValue, DisplayValue, false);
		}

		public OptionTag(string FieldValue, string DisplayValue, bool Selected) : base("option")
		{
			Init(FieldValue, DisplayValue, Selected);
		}
	}

	public class ImageTag : HtmlTag
	{
		private void Init(string src, string onClick)
		{
			AddAttribute("border", "0");
			AddAttribute("src", src);

			// The border attribute is always "0"; onclick is added only for a non-empty handler.
			if (onClick != "")
				AddAttribute("onclick", onClick);
		}

		public ImageTag(string src) : base("img")
		{
			Init(src,"");
		}

		public ImageTag(string src, string onClick) : base("img")
		{ 
			Init(src, onClick);
		}
	}

	public class DivTag : HtmlTag
	{
		private void Init(string id, string className)
		{
			// An empty id or class leaves that attribute out, so DivTag() renders "<div></div>".
			if (id != "")
				AddAttribute("id", id);

			if (className != "")
				AddAttribute("class", className);
		}

		public DivTag() : base("div")
		{ 
			Init("","");
		}

		public DivTag(string id) : base("div")
		{
			Init(id, "");
		}

		public DivTag(string id, string className) : base("div")
		{
			Init(id, className);
		}
	}
}
