using System;
using System.IO;

namespace Valraria.Data
{
    // The lists, stored helper objects and exceptions of documents, e-mail, action plans and sync
    // schedules.

    [Serializable] public class DocumentList : MxList<Document> { }
    [Serializable] public class TemplateDocumentList : MxList<TemplateDocument> { }
    [Serializable] public class ActionPlanList : MxList<ActionPlan> { }
    [Serializable] public class MECISyncScheduleList : MxList<MECISyncSchedule> { }
    [Serializable] public class AttachmentList : MxList<Attachment> { }

    /// <summary>
    /// A folder of the company library; its documents and subfolders are stored as its children.
    /// </summary>
    internal sealed class DocumentFolder : MxAbObject
    {
        public MxString Name = new MxString();

        public DocumentFolder()
        {
        }
    }

    /// <summary>
    /// The content of a document, stored as the document's child: the file's bytes in base64.
    /// </summary>
    internal sealed class DocumentContent : MxAbObject
    {
        public MxString Data = new MxString();

        public DocumentContent()
        {
        }

        internal byte[] Bytes
        {
            get { return string.IsNullOrEmpty(Data.Value) ? new byte[0] : Convert.FromBase64String(Data.Value); }
            set { Data.Value = Convert.ToBase64String(value ?? new byte[0]); }
        }
    }

    /// <summary>
    /// A file sent with an e-mail: its name and its bytes.
    /// </summary>
    [Serializable]
    public class Attachment
    {
        public MxString Filename = new MxString();
        public MemoryStream Data = new MemoryStream();

        public Attachment()
        {
        }
    }

    /// <summary>
    /// The document can't be handed out as a file: it is a note or holds no file.
    /// </summary>
    [Serializable]
    public class MxSupportedDocumentTypeException : MxException
    {
        public MxSupportedDocumentTypeException(string errorMessage, string errorDetail)
            : base(errorMessage, errorDetail)
        {
        }
    }

    /// <summary>
    /// The document belongs to another user's private appointment and can't be handed out.
    /// </summary>
    [Serializable]
    public class MxAppointmentLinkFromPersonalException : MxException
    {
        public MxAppointmentLinkFromPersonalException(string errorMessage, string errorDetail)
            : base(errorMessage, errorDetail)
        {
        }
    }
}
