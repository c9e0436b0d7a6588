namespace Valraria.Data
{
    public class ActionPlanAppointment : Appointment
    {
        public ActionPlanAppointment()
        {
        }
    }
}
