/*
 * Email message with sender and recipient lists, subject, body, priority and type, plus a
 * reference to a related record by type, id and number; the message fields are wrappers created
 * with the object, while the priority and type companions beside them are plain ints.
 */
using System;

public class Email : MxAbObject
{
    public MxString From = new MxString();
    public MxString To = new MxString();
    public MxString Cc = new MxString();
    public MxString Bcc = new MxString();
    public MxString Subject = new MxString();
    public MxString Body = new MxString();
    public MxInteger Priority = new MxInteger();
    public int	PriorityHigh = 0;
    public int	PriorityMedium;
    public int	PriorityLow;
    public MxInteger ReferenceType = new MxInteger();
    public MxString ReferenceId = new MxString();
    public MxInteger ReferenceNumber = new MxInteger();
    public MxInteger Type = new MxInteger();
    public int TypeText = 0;
    public int TypeHtml;
}
