using System.Xml;

namespace Valraria.External
{
	/// <summary>
	/// The AutoForms object represents a 'forms' node.
	/// Node syntax: <forms> AutoForm[0..] </forms>
	/// </summary>
	public class AutoForms : AutoBase
	{
		/// <summary>
		/// Forms
		/// </summary>
		public AutoForm[] Forms;

		public void Load( XmlNode node )
		{
			NodeName = "forms";
			NodeCheck(node);

			// One slot per child node, so comments or whitespace nodes also reach AutoForm.Load
			// and fail its name check.
			Forms = new AutoForm[ node.ChildNodes.Count ];
			int i = 0;

			foreach (XmlNode ChildNode in node.ChildNodes)
			{
				Forms[ i ] = new AutoForm();
				Forms[ i++].Load( ChildNode );
			}
		}
	}
}
