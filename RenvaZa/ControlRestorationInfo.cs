/*
 * Holds a control and the collection it belongs to so it can be put back later; Restore does
 * nothing unless both were given.
 */
using System.Web.UI;

namespace RenvaZa
{
	public class ControlRestorationInfo
	{
		private Control _ctrl = null;
		private ControlCollection _coll = null;

		public Control Control
		{
			get { return _ctrl; }
		}

		public ControlCollection Collection
		{
			get { return _coll; }
		}

		public bool IsValid
		{
			get { return (Control != null && Collection != null); }
		}

		public ControlRestorationInfo(Control ctrl, ControlCollection coll)
		{
			_ctrl = ctrl;
			_coll = coll;
		}

		// Restores the control to the client control collection.
		public void Restore()
		{
			// Add appends to the end, not the old position.
			if (IsValid)
				_coll.Add(_ctrl);
		}
	}
}
