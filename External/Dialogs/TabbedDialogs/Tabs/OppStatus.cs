namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// This class abstracts the enumerator of Opportunity Status that the Y3K Kb uses,
	/// and the enumerator of Opportunity Status that the native app uses.
    /// </summary>
	public partial class OppStatus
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
		/// These are static, so the tables are shared by all callers. Indexed by RealStatus, with
		/// NativeStatus values.
		/// </summary>
		static int[] myStatus  = {(int)NativeStatus.New,(int)NativeStatus.Update,(int)NativeStatus.InProgress,(int)NativeStatus.Won,(int)NativeStatus.LostTo, (int)NativeStatus.Abandoned, (int)NativeStatus.Suspended  };
		/// <summary>
		/// The inverse table, indexed by NativeStatus, with RealStatus values; it must stay in step
		/// with the table above.
		/// </summary>
		static int[] realStatus= {(int)RealStatus.New,(int)RealStatus.Won,(int)RealStatus.Abandoned,(int)RealStatus.InProgress,(int)RealStatus.LostTo,   (int)RealStatus.Suspended, (int)RealStatus.Update   };
		
		//converter from a Y3K Kb value to a native value
		public static int RealToNative(int realStatus)
		{
			// Input has to be between 0 and 6, or IndexOutOfRangeException is thrown.
			return myStatus[realStatus];
		}
		
		//converter from a native value to a Y3K Kb value
		public static int NativeToReal(int nativeStatus)
		{
			// Input has to be between 0 and 6, or IndexOutOfRangeException is thrown.
			return realStatus[nativeStatus];
		}
	}
}
