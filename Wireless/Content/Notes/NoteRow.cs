/*
 * Holds a single mobile Link, which is created new each time a row is built from a note.
 */
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless.Content.Notes
{
	public class NoteRow
	{
		public Link entryLink;

		public NoteRow(Note entry) 
		{
			entryLink		= new Link();
		}
	}
}
