/*
 * Maps mail senders to profiles through each profile XML file's AddressesDomains attribute, a
 * ';'-separated list. GetUserConfigFolder locates the user's profile folder.
 * GetAllAddressesAndDomains merges every profile's list into one lookup that ignores case.
 * GetProfileForMessage uses that lookup to pick a profile by exact address, then by domain, then
 * by the current settings' profile. Every edit goes LoadProfile, GetAddressesDomains,
 * SaveAddressesDomains, rereading the file each time, so only that attribute is rewritten.
 */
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
            // A null sender is treated as an empty address.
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
                // The file is looked up under the common application data folder, in
                // ExportAttachments\SettingsFolderInfo.xml.
                string settingsFolderInfoPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments", "SettingsFolderInfo.xml");
                XmlDocument doc = new XmlDocument();
                // With no resolver, no external DTD or entity is fetched while loading.
                doc.XmlResolver = null;
                doc.Load(settingsFolderInfoPath);
                root = doc.DocumentElement.GetAttribute("RootFolderPath");
            }
            catch { }
            // If the info file is missing or unreadable, root stays empty. The result is then the
            // relative path Config\<user>, resolved against the current directory.
            return Path.Combine(root, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"));
        }

        // Every address or domain assigned in one of the user's profiles, mapped to that profile's file.
        public static Dictionary<string, string> GetAllAddressesAndDomains()
        {
            Dictionary<string, string> assigned = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string configFolder = GetUserConfigFolder();
            if (!Directory.Exists(configFolder)) return assigned;
            // Files are sorted by path and the first profile to claim an entry keeps it. An
            // address listed in both a.xml and b.xml therefore maps to a.xml.
            foreach (string profilePath in Directory.GetFiles(configFolder, "*.xml").OrderBy(f => f))
            {
                try
                {
                    foreach (string addressDomain in GetAddressesDomains(LoadProfile(profilePath)))
                    {
                        if (!assigned.ContainsKey(addressDomain))
                            assigned.Add(addressDomain, profilePath);
                    }
                }
                catch { }
            }
            return assigned;
        }

        /// <summary>
        /// Adds the trimmed entry unless it is already present, ignoring case; a duplicate returns
        /// without writing the file. Errors from loading or saving reach the caller. Nothing stops
        /// the entry from also being in another profile; lookups then resolve by file order.
        /// </summary>
        public static void AddAddresseDomainToProfile(string addressDomain, string profilePath)
        {
            XmlDocument doc = LoadProfile(profilePath);
            List<string> addressesDomains = GetAddressesDomains(doc);
            if (addressesDomains.Contains(addressDomain.Trim(), StringComparer.OrdinalIgnoreCase)) return;
            addressesDomains.Add(addressDomain.Trim());
            SaveAddressesDomains(doc, addressesDomains, profilePath);
        }

        public static void DeleteAddresseDomainFromProfile(string addressDomain, string profilePath)
        {
            XmlDocument doc = LoadProfile(profilePath);
            List<string> addressesDomains = GetAddressesDomains(doc);
            // Removes every match of the trimmed entry, ignoring case. When nothing matched, the
            // file is not rewritten.
            if (addressesDomains.RemoveAll(a => String.Equals(a, addressDomain.Trim(), StringComparison.OrdinalIgnoreCase)) == 0) return;
            SaveAddressesDomains(doc, addressesDomains, profilePath);
        }

        // The name of the profile assigned to the sender's address, else to its domain, else of the given settings.
        public static string GetProfileForMessage(MailItem mail, Folder folder, ProcessingSettings settings)
        {
            string address = GetFromAddress(mail, folder, settings);
            string domain = address.Contains("@") ? address.Substring(address.LastIndexOf('@') + 1) : "";
            // The config folder is rescanned and every profile reread for each message.
            Dictionary<string, string> assigned = GetAllAddressesAndDomains();
            if (address.Length > 0 && assigned.ContainsKey(address))
                return Path.GetFileNameWithoutExtension(assigned[address]);
            if (domain.Length > 0 && assigned.ContainsKey(domain))
                return Path.GetFileNameWithoutExtension(assigned[domain]);
            // The profile name is returned without its extension. It is empty when there are no
            // settings or no ProfilePath.
            return settings != null && settings.ProfilePath.Length > 0 ? Path.GetFileNameWithoutExtension(settings.ProfilePath) : "";
        }

        public static List<string> GetExtensionsFromProfile(string profilePath)
        {
            try
            {
                XmlElement configSettings = LoadProfile(profilePath).DocumentElement;
                // A profile without an Extensions attribute falls back to "PDF". A profile that
                // can't be loaded gives an empty list.
                return ProcessingSettings.GetExtensionsList(configSettings.HasAttribute("Extensions") ? configSettings.GetAttribute("Extensions") : "PDF");
            }
            catch
            {
                return new List<string>();
            }
        }

        // The profile's AddressesDomains list (";"-separated).
        internal static List<string> GetAddressesDomains(XmlDocument profile)
        {
            return profile.DocumentElement.GetAttribute("AddressesDomains").Split(';').Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
        }

        // Writes the list into the profile's AddressesDomains attribute; the rest of the file stays as it is.
        internal static void SaveAddressesDomains(XmlDocument profile, List<string> addressesDomains, string profilePath)
        {
            // Entries are joined with ';' and no spaces, so an empty list writes an empty
            // attribute.
            profile.DocumentElement.SetAttribute("AddressesDomains", String.Join(";", addressesDomains));
            profile.Save(profilePath);
        }

        internal static XmlDocument LoadProfile(string profilePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Keeping whitespace makes Save reproduce the file's existing layout around the
            // changed attribute.
            doc.PreserveWhitespace = true;
            doc.Load(profilePath);
            return doc;
        }
    }
}
