using System;
using System.Xml;

namespace Valraria.External
{
	public class AutoBase
	{
		protected string NodeName = "";

		public AutoBase()
		{
		}

		/// <summary>
		/// nodecheck - determines if the 'node' param matches the NodeName
		/// property of the class.
		/// </summary>
		protected void NodeCheck( XmlNode node )
		{
			// Match is case-insensitive.
			if (node.Name.ToLower() != NodeName.ToLower())
				throw new Exception(string.Format("AutoXXX::Load: '{0}' node expected.", 
					NodeName));
		}

		/// <summary>
		/// setattribute - attempts to set the Attribute object to the value stored
		/// in an XmlNode's attribute indicated by AttributeKey.
		/// </summary>
		protected void SetAttribute( ref string Attribute, XmlNode node, string AttributeKey )
		{
			try 
			{
				Attribute = _setAttribute( node, AttributeKey );
			}
			catch( NullReferenceException ){}
		}

		/// <summary>
		/// SetAttribute - overloaded version of the above, for dealing with ints.
		/// </summary>
		protected void SetAttribute( ref int Attribute, XmlNode node, string AttributeKey )
		{
			try 
			{
				// Only a missing attribute is ignored; a present non-numeric value throws
				// FormatException.
				Attribute = Int32.Parse( _setAttribute( node, AttributeKey ) );
			}
			catch( NullReferenceException ){}
		}

		/// <summary>
		/// SetAttribute - overloaded version of the above for dealing with bools!
		/// </summary>
		protected void SetAttribute( ref bool Attribute, XmlNode node, string AttributeKey )
		{
			try 
			{
				// Convert.ToBoolean accepts only "true" or "false" in any case; other text throws.
				Attribute = System.Convert.ToBoolean( _setAttribute( node, AttributeKey ) );
			}
			catch( NullReferenceException ){}
		}

		// grabs the actual value contained in the node's attribute
		// examples: node, Title = ""
		private string _setAttribute( XmlNode node, string key )
		{
			// The key is lowercased but attribute lookup is case-sensitive, so XML attribute names
			// must be lowercase.
			if ( node.Attributes[ key.ToLower() ] == null )
				throw new NullReferenceException();

			return node.Attributes[ key.ToLower() ].Value;
		}
	}
}
