/// <summary>
/// Flat record of appointment columns that uses only int and string fields and keeps its dates as
/// text. It has no base class, so it carries no Key and is not an MxObject. Its fields cover much
/// of Appointment's data plus plan, master and appointment identifiers, and no conversion between
/// the two appears in this class.
/// </summary>
public class AppointmentNativeRecord
{
    public int Record_Id;
    public string Owner_Id;
    public string App_Date;
    public string Lead_Date;
    public string End_Date;
    public string Client_Id;
    public int Contact_Number;
    public int Alert_Flag;
    public string Priority;
    public int Completed;
    public int Icon_Type;
    public string Text;
    public int Private;
    public int Type;
    public int Rsvp;
    public int Recurring_Id;
    public int Appt_Rec_Freq;
    public int Appt_Num_Occur;
    public int Appt_Day_Of_Week;
    public int Skip_Weekend;
    public int Move_To_Weekday;
    public string Rec_Start_Date;
    public string Rec_End_Date;
    public int PegBoardState;
    public string Creator_Id;
    public string Create_Date;
    public string Snooze_End_Date;
    public string Email_Date;
    public int Email_Flag;
    public int Owner_Type;
    public string Plan_Id;
    public int Plan_Number;
    public string Master_Id;
    public int Master_Number;
    public int Entity_Type;
    public string Appointment_Id;
    public int Appointment_Number;
}
