/*
 * Keeps a per-session table of appointment records keyed by appointment key, each holding a
 * product and a category UDF definition plus a description. The manager reads the table from the
 * HTTP session on first use and caches it in the instance. It writes the table back to the session
 * whenever the Data setter runs, which Store and Clear do; Retrieve and SetFlagForUdfs only read
 * it. Flags are applied by OR-ing a bit into each record's UDF UserInt.
 */
using System.Web.SessionState;
using System.Collections;

namespace Valraria.Employee
{	
	public class ActionAppointmentData
	{
		public string AppointmentKey;
		public Valraria.Data.UdfDefinition Product;
		public Valraria.Data.UdfDefinition Category;
		public string Description;

		public ActionAppointmentData(string Key)
		{
			AppointmentKey = Key;
		}

		public void SetFlagForUdfs(int Flag)
		{
			SetFlagForUdf(Product, Flag);
			SetFlagForUdf(Category, Flag);
		}

		private void SetFlagForUdf(Valraria.Data.UdfDefinition Udf, int Flag)
		{
			if (Udf != null)
			{
				// Bitwise OR only adds bits: UserInt 1 with Flag 4 becomes 5, and a bit already
				// set stays set. A null UDF is skipped.
				Udf.UserInt |= Flag;
			}
		}
	}

	public class ActionAppointmentDataManager
	{
		private const string SessionID = "ActionAppointmentDataManager!_Data";
  
            
		private Hashtable __thisInstanceData;
		/// <summary>
		/// The getter caches the session table in the instance field. If the session holds none, a
		/// new empty table is used, but it is not put into the session until the setter runs.
		/// </summary>
		private Hashtable Data 
		{
			get 
			{
				if (__thisInstanceData == null)
				{
					if (Session[SessionID] == null) 
					{
						__thisInstanceData = new Hashtable(); 
					}
					else 
					{
						__thisInstanceData = (Hashtable)Session[SessionID]; 
					}
				}
					
				return __thisInstanceData; 
			}
   
			set 
			{
				__thisInstanceData = value;
				Session[SessionID] = __thisInstanceData; 
			}
		}

		private HttpSessionState Session;
		public ActionAppointmentDataManager(HttpSessionState session)
		{
			Session = session;
		}

		public void Clear()
		{
			Data = new Hashtable();
		}

		public void Store(ActionAppointmentData data)
		{
			Store(data.AppointmentKey, data.Product, data.Category, data.Description);
		}

		public void Store(string AppointmentKey, Valraria.Data.UdfDefinition Product, Valraria.Data.UdfDefinition Category)
		{
			Store(AppointmentKey, Product, Category, null);
		}

		/// <summary>
		/// Looks up an existing record first so its Description survives: after Store("A", p, c,
		/// "x"), a later Store("A", p2, c2) replaces Product and Category but keeps "x". Product
		/// and Category are always overwritten, even with null.
		/// </summary>
		public void Store(string AppointmentKey, Valraria.Data.UdfDefinition Product, Valraria.Data.UdfDefinition Category, string Description)
		{
			Hashtable Data = this.Data;
			ActionAppointmentData Record = Retrieve(AppointmentKey);
			if (Record == null)
			{
				Record = new ActionAppointmentData(AppointmentKey);
			}
			Record.Product = Product;
			Record.Category = Category;
			if (Description != null)
			{
				Record.Description = Description;
			}

			if (Data.ContainsKey(AppointmentKey))
			{
				Data[AppointmentKey] = Record;
			}
			else
			{
				Data.Add(AppointmentKey, Record);
			}

			// Assigning through the property writes the table into the session, so a table the
			// getter created empty is persisted here.
			this.Data = Data;
		}

		public ActionAppointmentData Retrieve(string AppointmentKey)
		{
			Hashtable Data = this.Data;

			if (Data.ContainsKey(AppointmentKey))
			{
				return ((ActionAppointmentData)Data[AppointmentKey]);
			}

			return null;
		}

		/// <summary>
		/// Changes the stored records in place and does not reassign Data.
		/// </summary>
		public void SetFlagForUdfs(int Flag)
		{
			Hashtable Data = this.Data;
			foreach (ActionAppointmentData Value in Data.Values)
			{
				Value.SetFlagForUdfs(Flag);
			}
		}
	}
}
