/*
 * Scheduled task with owner, date and time, a date offset with unit, lead and snooze times,
 * priority, completion, alarm and icon values, text, parent links and creation details, mostly
 * held in wrappers created with the object.
 */
using System;
using System.Web;

public class Task:MxAbObject
{
	
	public MxInteger RecordId=new MxInteger();
	public MxString Owner=new MxString();
	public MxDateTime DateTime=new MxDateTime();
	public MxString ScheduledTime=new MxString();
	/// <summary>
	/// These flags and IsScheduledActionPlanTask below are plain bools that start false.
	/// </summary>
	public bool IsModifiable=false;
	public bool IsTemplated=false;
	
	public MxInteger DateOffset=new MxInteger();
	public MxInteger DateOffsetUnit=new MxInteger();
    public MxDateTime LeadDateTime = new MxDateTime();
    public MxDateTime SnoozeEndDateTime = new MxDateTime();
    
	public MxInteger LeadMinutes=new MxInteger();
	public MxString Priority=new MxString();
    /// <summary>
    /// Completed and Alarm are MxInteger, not MxBoolean, so they carry integer values.
    /// </summary>
    public MxInteger Completed = new MxInteger();
    public MxInteger Alarm = new MxInteger();
    public MxInteger IconType = new MxInteger();
    public MxString Text = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString Creator = new MxString();
    public MxString Parent = new MxString();
    public MxString ParentKey = new MxString();
    public MxString ParentContactKey = new MxString();
    public MxInteger PersonalActivity = new MxInteger(); 
	public bool	IsScheduledActionPlanTask = false;
	
	
}
