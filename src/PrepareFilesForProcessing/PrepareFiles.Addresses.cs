using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Office.Interop.Outlook;

namespace PrepareFilesForProcessing
{
    public static partial class PrepareFiles
    {
        // The sender's address; for the user's own mails (as in Sent Items) the first recipient instead.
        public static string GetFromAddress(MailItem mail, Folder folder, ProcessingSettings settings)
        {
            string address = (mail.SenderEmailAddress ?? "").Trim();
            if (settings != null && settings.CurrentFromAddress.Length > 0 && String.Equals(address, settings.CurrentFromAddress.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                string first = (mail.To ?? "").Split(';').Select(t => t.Trim()).FirstOrDefault(t => t.Length > 0);
                address = first ?? "";
            }
            return address;
        }

        // <settings root>/Config/<user>, the root found as AddinModule finds it (SettingsFolderInfo.xml).
        internal static string GetUserConfigFolder()
        {
            string root = "";
            try
            {
                string settingsFolderInfoPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments", "SettingsFolderInfo.xml");
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(settingsFolderInfoPath);
                root = doc.DocumentElement.GetAttribute("RootFolderPath");
            }
            catch { }
            return Path.Combine(root, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"));
        }

        public static Dictionary<string, string> GetAllAddressesAndDomains()
        {
            throw new NotImplementedException();
        }

        public static void AddAddresseDomainFromProfile(string addressDomain, string profilePath)
        {
            throw new NotImplementedException();
        }

        public static void DeleteAddresseDomainFromProfile(string addressDomain, string profilePath)
        {
            throw new NotImplementedException();
        }

        public static string GetProfileForMessage(MailItem mail, Folder folder, ProcessingSettings settings)
        {
            throw new NotImplementedException();
        }

        public static List<string> GetExtensionsFromProfile(string profilePath)
        {
            throw new NotImplementedException();
        }
    }
}
