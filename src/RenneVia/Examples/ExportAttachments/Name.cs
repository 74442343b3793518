using System;
using System.Windows.Forms;

namespace ExportAttachments
{
    public class Name : Form
    {
        public Name(string[] existing, string title, string label, string reserved)
        {
            throw new NotImplementedException();
        }

        public string NewName { get; set; }
    }
}
