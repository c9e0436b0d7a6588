namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// This class abstracts the enumerator of Opportunity Status that the Y3K Kb uses,
	/// and the enumerator of Opportunity Status that the native app uses.
    /// </summary>
	public class OppStatus
	{
		//an array of the Y3K Kb values, to translate them into the native
		//values.
		//indices of this array are the Keyboard enumerator, and
		//the values of this array are the native enumerator
		public enum NativeStatus {
            New = 0,
            Won,
            Abandoned,
            InProgress,
            LostTo, 
            Suspended,
            Update
        }

		//an array of the native values, to translate them into the Y3K Kb
		//values.
		//indices of this array are the native enumerator
		//and values of this array are the Keyboard enumerator
        public enum RealStatus {
            New = 0,
            Update,
            InProgress,
            Won,
            LostTo, 
            Abandoned,
            Suspended
        }


		/// <summary>
		/// Indexed by a RealStatus value and holding the matching NativeStatus value, so
		/// RealStatus.Won (3) maps to NativeStatus.Won (1). Each array must keep seven entries in
		/// enum order.
		/// </summary>
		private int[] myStatus  = {(int)NativeStatus.New,(int)NativeStatus.Update,(int)NativeStatus.InProgress,(int)NativeStatus.Won,(int)NativeStatus.LostTo, (int)NativeStatus.Abandoned, (int)NativeStatus.Suspended  };
		/// <summary>
		/// The inverse table, indexed by NativeStatus, so NativeStatus.Update (6) maps to
		/// RealStatus.Update (1). Any reordering of either enum means both arrays have to change
		/// together.
		/// </summary>
		private int[] realStatus= {(int)RealStatus.New,(int)RealStatus.Won,(int)RealStatus.Abandoned,(int)RealStatus.InProgress,(int)RealStatus.LostTo,   (int)RealStatus.Suspended, (int)RealStatus.Update   };
		
		//converter from a Y3K Kb value to a native value
		public int RealToNative(int realStatus)
		{
			// There is no range check, so a value outside 0..6 throws IndexOutOfRangeException.
			return myStatus[realStatus];
		}
		
		//converter from a native value to a Y3K Kb value
		public int NativeToReal(int nativeStatus)
		{
			// Expects a value from 0 to 6; anything else throws IndexOutOfRangeException.
			return realStatus[nativeStatus];
		}
	}
}
