/*
 * Page modes, and message-box button sets whose short names alias the MP_ values.
 */
using System.Web;

public enum PageState
{
    View,
    AddNew,
    Modify,
    Add,
    ShowOnly,
    Create
}

public enum MessagePageType
{
    MP_OK = 0,
    MP_OKCANCEL = 1,
    MP_YESNO = 2,
    Ok = MP_OK, OkCancel = MP_OKCANCEL, YesNo = MP_YESNO
};
