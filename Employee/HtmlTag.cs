/*
 * Builds HTML markup as strings from a small tree of tag objects. An HtmlTag holds a lower-cased
 * name, attributes, child tags and optional text; reading Code renders the tag and its children
 * recursively, and Control wraps that string in a LiteralControl. OptionTag, ImageTag and DivTag
 * only preset attributes and text through the base methods.
 */
using System;
using System.Web.UI;
using System.Text;
using System.Collections;

namespace Valraria.Employee
{
	public class HtmlTag
	{
		protected const string MAND_ARRAY_DECL = "MandatoryArrayDeclaration";
		private string tagName;
		private Hashtable attributes;
		private ArrayList innerTags;
		private string innerText;
		/// <summary>
		/// Set by SetText even for an empty string, and it forces a separate closing tag: after
		/// SetText("") an img renders as &lt;img&gt;&lt;/img&gt;, not &lt;img/&gt;.
		/// </summary>
		private bool innerTextSet;
    public HtmlTag(string Name)
		{
			// Lower-casing here lets the br/img/input test in Code match names given in any case,
			// such as "IMG".
			tagName = Name.ToLower();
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
			get { return new LiteralControl(Code); }
		}
		public virtual string Code
		{
			get
			{
				StringBuilder Tag = new StringBuilder("<");
				Tag.Append(tagName);
				foreach(object Key in attributes.Keys)
				{
					// Attributes come out in Hashtable order, not insertion order; only double
					// quotes in values become &quot;, which keeps each value inside its quotes.
					Tag.AppendFormat(" {0}=\"{1}\"", Key.ToString(), attributes[Key.ToString()].ToString().Replace("\"", "&quot;"));
				}
				if((innerTags.Count>0) || innerTextSet)
				{
					Tag.Append(">");
					for(int iTag=0;iTag<innerTags.Count;iTag++)
						Tag.Append(((HtmlTag)innerTags[iTag]).Code);
					Tag.Append(innerText);
					Tag.Append("</");
					Tag.Append(tagName);
				} else
				{
				  // With no children and no text, br, img and input close themselves, as in <br/>,
				  // while any other name gets an empty pair such as <div></div>.
				  if((tagName!="br")&&(tagName!="img")&&(tagName!="input")) {
				    Tag.Append("></"); 
				    Tag.Append(tagName); 
				  } else
				    Tag.Append("/");
				} 
				Tag.Append(">");
				return Tag.ToString();
			}
		}
		public void InsertTag(HtmlTag tag)
		{
			innerTags.Add(tag);
		}
		public void AddAttribute(string Key, object Value)
		{
			// Hashtable.Add throws ArgumentException on a key already present, so each attribute
			// can be set only once per tag.
			attributes.Add(Key, Value);
		}
	}

  public class OptionTag : HtmlTag
  {
    private void Init(string FieldValue, string DisplayValue, bool Selected) {
      if(Selected) 
        AddAttribute("selected","selected");
      AddAttribute("value",FieldValue);
      // The display text is HTML-encoded here, while the value attribute only gets the quote
      // escaping done in Code.
      SetText(System.Web.HttpUtility.HtmlEncode(DisplayValue));
    }
    public OptionTag() : base("option") {
      SetText("");
    }
    public OptionTag(string FieldValue) : base("option") {
      Init(FieldValue, FieldValue, false);      
    }
    public OptionTag(string FieldValue, string DisplayValue) : base("option") {
      Init(FieldValue, DisplayValue, false);
    }
    public OptionTag(string FieldValue, string DisplayValue, bool Selected) : base("option") {
      Init(FieldValue, DisplayValue, Selected);
    }
  }

  public class ImageTag : HtmlTag
  {
    private void Init(string src, string onClick) {
      AddAttribute("border", "0");
      AddAttribute("src",src);
      if(onClick != "")
        AddAttribute("onclick", onClick);
    }
    public ImageTag(string src) : base("img") {
      Init(src,"");
    }
    public ImageTag(string src, string onClick) : base("img") {
      Init(src, onClick);
    }
  }

  public class DivTag : HtmlTag
  {
    private void Init(string id, string className) {
      // Empty strings leave the attribute out, so new DivTag() renders as <div></div>.
      if(id != "")
        AddAttribute("id", id);
      if(className != "")
        AddAttribute("class", className);      
    }
    public DivTag() : base("div") {
      Init("","");
    }
    public DivTag(string id) : base("div") {
      Init(id,"");
    }
    public DivTag(string id, string className) : base("div") {
      Init(id,className);
    }
  }
}
