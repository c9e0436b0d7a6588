/*
 * Turns a note list into one NoteRow per note and records whether it had any notes.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Content.Notes {
	public class SearchResult {
		NoteList list;
		public ArrayList Rows;
		public bool IsEmpty;
		public SearchResult(NoteList noteList) {
			// Rows and list stay null for an empty list, which IsEmpty marks.
			IsEmpty = true;
			if (noteList.Count > 0) {
				IsEmpty = false;
				Rows = new ArrayList(noteList.Count + 1);
				list = noteList;
				ConvertListToRows();
			}
		}
		private void ConvertListToRows() {
			foreach( Note note in list ) {
				Rows.Add(new NoteRow(note));
			}
		}
	}
}
