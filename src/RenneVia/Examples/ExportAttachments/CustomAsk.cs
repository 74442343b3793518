using System;
using System.Windows.Forms;

namespace ExportAttachments
{
    public class CustomAsk : Form
    {
        public enum Answer { Answer1, Answer2 }

        public CustomAsk()
        {
            throw new NotImplementedException();
        }

        public Answer Ans { get; set; }
    }
}
