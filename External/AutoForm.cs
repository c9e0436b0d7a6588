using System;
using System.Xml;

namespace Valraria.External
{
	/// <summary>
	/// The AutoForm object represents a 'form' node.
	/// Node syntax: <form> AutoColumn[0..] </form>
	/// </summary>
	public class AutoForm : AutoBase
	{
		/// <summary>
		/// Title
		/// </summary>
		public string Title;
		/// <summary>
		/// ObjectType
		/// </summary>
		public string ObjectType;
		/// <summary>
		/// Parameters
		/// </summary>
		public String[] Parameters;
		/// <summary>
		/// Columns
		/// </summary>
		public AutoColumn[] Columns;

		/// <summary>
		/// Load
		/// </summary>
		public void Load( XmlNode node )
		{
			NodeName = "form";
			NodeCheck(node);
			SetAttribute(ref Title, node, "title");
			SetAttribute(ref ObjectType, node, "objecttype");

			// Sized for every child, then trimmed to the columns actually loaded.
			Columns = new AutoColumn[ node.ChildNodes.Count ];
			
			int i = 0;
			foreach (XmlNode ChildNode in node.ChildNodes)
			{
				if( ChildNode.Name.ToLower() == "parameters" )
				{
					Parameters = new String[ ChildNode.ChildNodes.Count ];
					int j = 0;
					foreach( XmlNode ParameterNode in ChildNode.ChildNodes )
						Parameters[ j++ ] = ParameterNode.InnerText;
				}
				else
				{
					Columns[ i ] = new AutoColumn();
					Columns[ i++ ].Load( ChildNode );
				}
			}
			Array.Resize( ref Columns, i );
		}
	}
}
