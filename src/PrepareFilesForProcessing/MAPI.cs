using System;
using Microsoft.Office.Interop.Outlook;

namespace PrepareFilesForProcessing
{
    public static class MAPI
    {
        private const string PR_ATTACH_CONTENT_ID = "http://schemas.microsoft.com/mapi/proptag/0x3712001F";

        // An inline picture of the body has a content id; an unreadable attachment counts as not embedded.
        public static bool IsEmbbededAtt(Attachment attachment)
        {
            try
            {
                string contentId = attachment.PropertyAccessor.GetProperty(PR_ATTACH_CONTENT_ID) as string;
                return !String.IsNullOrEmpty(contentId);
            }
            catch
            {
                return false;
            }
        }
    }
}
