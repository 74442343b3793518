using System;
using System.Windows.Forms;

namespace ExportAttachments
{
    public class AddressesDomains : Form
    {
        public AddressesDomains(string profilePath)
        {
            throw new NotImplementedException();
        }
    }
}
