using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using AddinExpress.MSO;
using Aspose.Cells;
using PrepareFilesForProcessing;

namespace ExportAttachments
{
    public partial class AddinModule : ADXAddinModule
    {
        private AddinExpress.MSO.ADXRibbonTab adxRibbonTabExportPDFAtt;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroupArchiveEmails;
        public AddinExpress.MSO.ADXRibbonSeparator adxRibbonSeparator;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchiveConfig;
        private System.Windows.Forms.ImageList imageListRibbonIcons;
        private System.Windows.Forms.ImageList imageListIcons;
        private AddinExpress.MSO.ADXRibbonMenuSeparator adxRibbonMenuSeparatorMail;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonContextMenuArchiveEmail;
        private AddinExpress.MSO.ADXRibbonMenuSeparator adxRibbonMenuSeparatorFolderMail;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchiveFolderEmails;
        private AddinExpress.MSO.ADXRibbonContextMenu adxRibbonContextMenuMail;
        private AddinExpress.MSO.ADXRibbonContextMenu adxRibbonContextMenuFolderMail;
        private AddinExpress.MSO.ADXRibbonTab adxRibbonMainMenu;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroupMainMenu;
        private AddinExpress.MSO.ADXRibbonTab adxRibbonTabReadMail;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroupReadMail;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchiveEmailsReadMail;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonOpenArchiveFolderFromMsgMenu;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonOpenArchiveFolderFromFolderMenu;
        private AddinExpress.MSO.ADXRibbonContextMenu adxRibbonContextMenuAttachments;
        private AddinExpress.MSO.ADXRibbonTab adxRibbonTabAttachments;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroupTabAttachments;
        private AddinExpress.MSO.ADXRibbonSeparator adxRibbonSeparatorAfterConfig;
        private AddinExpress.MSO.ADXRibbonSplitButton adxRibbonSplitButtonArchive;
        private AddinExpress.MSO.ADXRibbonMenu adxRibbonMenuArchive;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchiveEmails;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchiveFolder;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonOpenArchiveFolder;
        private AddinExpress.MSO.ADXRibbonSplitButton adxRibbonSplitButtonArchiveMainMenu;
        private AddinExpress.MSO.ADXRibbonMenu adxRibbonMenuArchiveMainMenu;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchEmails;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchFolder;
        private AddinExpress.MSO.ADXRibbonMenuSeparator adxRibbonMenuSeparatorAttachmentsMenu;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonShowLog;
        public AddinExpress.MSO.ADXRibbonCheckBox adxRibbonCheckBoxUseCommandline;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchiveAttachments;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonArchiveAttachmentsRibbon;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonOpenArchiveFolderFromAttMenu;
        public AddinExpress.MSO.ADXRibbonComboBox adxRibbonComboBoxExportSettings;
        private AddinExpress.MSO.ADXKeyboardShortcut adxKeyboardShortcutExportAttachments;
        private AddinExpress.MSO.ADXRibbonSplitButton adxRibbonSplitButtonAssignAdrDomainFromMessage;
        private AddinExpress.MSO.ADXRibbonMenu adxRibbonMenuAddAddresse;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAddAddresse;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAddDomain;
        private AddinExpress.MSO.ADXRibbonSplitButton adxRibbonSplitButtonAssignAdrDomainFromFolder;
        private AddinExpress.MSO.ADXRibbonMenu adxRibbonMenuAddAddresseFromFolder;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAddAddresseFromFolder;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAddDomainFromFolder;
        private AddinExpress.MSO.ADXRibbonSplitButton adxRibbonSplitButtonAssignAdrDomainsToProfile;
        private AddinExpress.MSO.ADXRibbonMenu adxRibbonMenuAddAddresses;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAddAddresses;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAddDomains;
        private AddinExpress.MSO.ADXRibbonCheckBox adxRibbonCheckBoxAutoSelect;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonAdrDomainsList;
        private System.ComponentModel.IContainer components;

        #region ADD-IN DEFINITIONS
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxRibbonTabExportPDFAtt = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupArchiveEmails = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonSplitButtonArchive = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenuArchive = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButtonArchiveEmails = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.adxRibbonButtonArchiveFolder = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageListRibbonIcons = new System.Windows.Forms.ImageList(this.components);
            this.adxRibbonButtonOpenArchiveFolder = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenuAddAddresses = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButtonAddAddresses = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonAddDomains = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonAdrDomainsList = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonShowLog = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSeparator = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxRibbonButtonArchiveConfig = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSeparatorAfterConfig = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxRibbonCheckBoxAutoSelect = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.adxRibbonCheckBoxUseCommandline = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.adxRibbonComboBoxExportSettings = new AddinExpress.MSO.ADXRibbonComboBox(this.components);
            this.adxRibbonMenuSeparatorMail = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
            this.adxRibbonButtonContextMenuArchiveEmail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonMenuSeparatorFolderMail = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
            this.adxRibbonButtonArchiveFolderEmails = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonContextMenuMail = new AddinExpress.MSO.ADXRibbonContextMenu(this.components);
            this.adxRibbonButtonOpenArchiveFolderFromMsgMenu = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenuAddAddresse = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButtonAddAddresse = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonAddDomain = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonContextMenuFolderMail = new AddinExpress.MSO.ADXRibbonContextMenu(this.components);
            this.adxRibbonButtonOpenArchiveFolderFromFolderMenu = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenuAddAddresseFromFolder = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButtonAddAddresseFromFolder = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonAddDomainFromFolder = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonMainMenu = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupMainMenu = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonSplitButtonArchiveMainMenu = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenuArchiveMainMenu = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButtonArchEmails = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonArchFolder = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonTabReadMail = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupReadMail = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButtonArchiveEmailsReadMail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonContextMenuAttachments = new AddinExpress.MSO.ADXRibbonContextMenu(this.components);
            this.adxRibbonMenuSeparatorAttachmentsMenu = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
            this.adxRibbonButtonArchiveAttachments = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButtonOpenArchiveFolderFromAttMenu = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonTabAttachments = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupTabAttachments = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButtonArchiveAttachmentsRibbon = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxKeyboardShortcutExportAttachments = new AddinExpress.MSO.ADXKeyboardShortcut(this.components);
            // 
            // adxRibbonTabExportPDFAtt
            // 
            resources.ApplyResources(this.adxRibbonTabExportPDFAtt, "adxRibbonTabExportPDFAtt");
            this.adxRibbonTabExportPDFAtt.Controls.Add(this.adxRibbonGroupArchiveEmails);
            this.adxRibbonTabExportPDFAtt.Id = "adxRibbonTab_f84df5031410431996976d33447c5aba";
            this.adxRibbonTabExportPDFAtt.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroupArchiveEmails
            // 
            resources.ApplyResources(this.adxRibbonGroupArchiveEmails, "adxRibbonGroupArchiveEmails");
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonSplitButtonArchive);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonButtonOpenArchiveFolder);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonSplitButtonAssignAdrDomainsToProfile);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonButtonAdrDomainsList);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonButtonShowLog);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonSeparator);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonButtonArchiveConfig);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonSeparatorAfterConfig);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonCheckBoxAutoSelect);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonCheckBoxUseCommandline);
            this.adxRibbonGroupArchiveEmails.Controls.Add(this.adxRibbonComboBoxExportSettings);
            this.adxRibbonGroupArchiveEmails.Id = "adxRibbonGroup_c25a39974e0d4f518b79335726ecbb00";
            this.adxRibbonGroupArchiveEmails.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupArchiveEmails.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonSplitButtonArchive
            // 
            resources.ApplyResources(this.adxRibbonSplitButtonArchive, "adxRibbonSplitButtonArchive");
            this.adxRibbonSplitButtonArchive.Controls.Add(this.adxRibbonMenuArchive);
            this.adxRibbonSplitButtonArchive.Id = "adxRibbonSplitButton_e04948af26fc47ee8919d3a2dbed1998";
            this.adxRibbonSplitButtonArchive.Image = 3;
            this.adxRibbonSplitButtonArchive.ImageList = this.imageListRibbonIcons;
            this.adxRibbonSplitButtonArchive.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButtonArchive.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonSplitButtonArchive.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonSplitButtonArchive.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonArchive_OnClick);
            // 
            // adxRibbonMenuArchive
            // 
            resources.ApplyResources(this.adxRibbonMenuArchive, "adxRibbonMenuArchive");
            this.adxRibbonMenuArchive.Controls.Add(this.adxRibbonButtonArchiveEmails);
            this.adxRibbonMenuArchive.Controls.Add(this.adxRibbonButtonArchiveFolder);
            this.adxRibbonMenuArchive.Id = "adxRibbonMenu_a5cd3b37365746ab8883f97cc0732a92";
            this.adxRibbonMenuArchive.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuArchive.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonButtonArchiveEmails
            // 
            resources.ApplyResources(this.adxRibbonButtonArchiveEmails, "adxRibbonButtonArchiveEmails");
            this.adxRibbonButtonArchiveEmails.Id = "adxRibbonButton_1822e7564e2f4af2b0fa733bed786a4e";
            this.adxRibbonButtonArchiveEmails.Image = 6;
            this.adxRibbonButtonArchiveEmails.ImageList = this.imageListIcons;
            this.adxRibbonButtonArchiveEmails.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchiveEmails.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonArchiveEmails.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchiveMessages_OnClick);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "folder_open.png");
            this.imageListIcons.Images.SetKeyName(1, "pdf-attach24.png");
            this.imageListIcons.Images.SetKeyName(2, "earth2.png");
            this.imageListIcons.Images.SetKeyName(3, "arond.png");
            this.imageListIcons.Images.SetKeyName(4, "mail_earth.png");
            this.imageListIcons.Images.SetKeyName(5, "folder.png");
            this.imageListIcons.Images.SetKeyName(6, "mail.png");
            // 
            // adxRibbonButtonArchiveFolder
            // 
            resources.ApplyResources(this.adxRibbonButtonArchiveFolder, "adxRibbonButtonArchiveFolder");
            this.adxRibbonButtonArchiveFolder.Id = "adxRibbonButton_e426bc7a527c47c19e990f1c3e92706d";
            this.adxRibbonButtonArchiveFolder.Image = 5;
            this.adxRibbonButtonArchiveFolder.ImageList = this.imageListIcons;
            this.adxRibbonButtonArchiveFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchiveFolder.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonArchiveFolder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchiveFolder_OnClick);
            // 
            // imageListRibbonIcons
            // 
            this.imageListRibbonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListRibbonIcons.ImageStream")));
            this.imageListRibbonIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListRibbonIcons.Images.SetKeyName(0, "wrench48.png");
            this.imageListRibbonIcons.Images.SetKeyName(1, "folder_open48.png");
            this.imageListRibbonIcons.Images.SetKeyName(2, "scroll_view.png");
            this.imageListRibbonIcons.Images.SetKeyName(3, "pdf-attach48.png");
            this.imageListRibbonIcons.Images.SetKeyName(4, "AdrDomainsList.png");
            this.imageListRibbonIcons.Images.SetKeyName(5, "mail_earth48.png");
            // 
            // adxRibbonButtonOpenArchiveFolder
            // 
            resources.ApplyResources(this.adxRibbonButtonOpenArchiveFolder, "adxRibbonButtonOpenArchiveFolder");
            this.adxRibbonButtonOpenArchiveFolder.Id = "adxRibbonButton_e8451201f63749fa8c1e12bf31d0feff";
            this.adxRibbonButtonOpenArchiveFolder.Image = 1;
            this.adxRibbonButtonOpenArchiveFolder.ImageList = this.imageListRibbonIcons;
            this.adxRibbonButtonOpenArchiveFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonOpenArchiveFolder.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonOpenArchiveFolder.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonOpenArchiveFolder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonOpenArchiveFolder_OnClick);
            // 
            // adxRibbonSplitButtonAssignAdrDomainsToProfile
            // 
            resources.ApplyResources(this.adxRibbonSplitButtonAssignAdrDomainsToProfile, "adxRibbonSplitButtonAssignAdrDomainsToProfile");
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.Controls.Add(this.adxRibbonMenuAddAddresses);
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.Id = "adxRibbonSplitButton_216f6e9ac3f443fd9c06d3427622a47c";
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.Image = 5;
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.ImageList = this.imageListRibbonIcons;
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonSplitButtonAssignAdrDomainsToProfile.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonAssignAdrDomainsToProfile_OnClick);
            // 
            // adxRibbonMenuAddAddresses
            // 
            resources.ApplyResources(this.adxRibbonMenuAddAddresses, "adxRibbonMenuAddAddresses");
            this.adxRibbonMenuAddAddresses.Controls.Add(this.adxRibbonButtonAddAddresses);
            this.adxRibbonMenuAddAddresses.Controls.Add(this.adxRibbonButtonAddDomains);
            this.adxRibbonMenuAddAddresses.Id = "adxRibbonMenu_4d3078996a39458b9b044fe673e640b9";
            this.adxRibbonMenuAddAddresses.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuAddAddresses.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonButtonAddAddresses
            // 
            resources.ApplyResources(this.adxRibbonButtonAddAddresses, "adxRibbonButtonAddAddresses");
            this.adxRibbonButtonAddAddresses.Id = "adxRibbonButton_cad40210126642d9a334dbc437fdc459";
            this.adxRibbonButtonAddAddresses.Image = 3;
            this.adxRibbonButtonAddAddresses.ImageList = this.imageListIcons;
            this.adxRibbonButtonAddAddresses.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAddAddresses.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonAddAddresses.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAddAddresses_OnClick);
            // 
            // adxRibbonButtonAddDomains
            // 
            resources.ApplyResources(this.adxRibbonButtonAddDomains, "adxRibbonButtonAddDomains");
            this.adxRibbonButtonAddDomains.Id = "adxRibbonButton_f14116fafe354a91b706879e5383f7d2";
            this.adxRibbonButtonAddDomains.Image = 2;
            this.adxRibbonButtonAddDomains.ImageList = this.imageListIcons;
            this.adxRibbonButtonAddDomains.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAddDomains.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonAddDomains.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAddDomains_OnClick);
            // 
            // adxRibbonButtonAdrDomainsList
            // 
            resources.ApplyResources(this.adxRibbonButtonAdrDomainsList, "adxRibbonButtonAdrDomainsList");
            this.adxRibbonButtonAdrDomainsList.Id = "adxRibbonButton_ea032c0844b14551889057c785c67ba9";
            this.adxRibbonButtonAdrDomainsList.Image = 4;
            this.adxRibbonButtonAdrDomainsList.ImageList = this.imageListRibbonIcons;
            this.adxRibbonButtonAdrDomainsList.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAdrDomainsList.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonAdrDomainsList.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonAdrDomainsList.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAdrDomainsList_OnClick);
            // 
            // adxRibbonButtonShowLog
            // 
            resources.ApplyResources(this.adxRibbonButtonShowLog, "adxRibbonButtonShowLog");
            this.adxRibbonButtonShowLog.Id = "adxRibbonButton_c82670a6f342414c8773b6ec3c432935";
            this.adxRibbonButtonShowLog.Image = 2;
            this.adxRibbonButtonShowLog.ImageList = this.imageListRibbonIcons;
            this.adxRibbonButtonShowLog.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonShowLog.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonShowLog.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonShowLog.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonShowLog_OnClick);
            // 
            // adxRibbonSeparator
            // 
            this.adxRibbonSeparator.Id = "adxRibbonSeparator_aac06885201e4352ad64c92ac15f5283";
            this.adxRibbonSeparator.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonSeparator.Visible = false;
            // 
            // adxRibbonButtonArchiveConfig
            // 
            resources.ApplyResources(this.adxRibbonButtonArchiveConfig, "adxRibbonButtonArchiveConfig");
            this.adxRibbonButtonArchiveConfig.Id = "adxRibbonButton_4c3a9c2c211e47de960179c96152a357";
            this.adxRibbonButtonArchiveConfig.Image = 0;
            this.adxRibbonButtonArchiveConfig.ImageList = this.imageListRibbonIcons;
            this.adxRibbonButtonArchiveConfig.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchiveConfig.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonArchiveConfig.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonArchiveConfig.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonConfig_OnClick);
            // 
            // adxRibbonSeparatorAfterConfig
            // 
            this.adxRibbonSeparatorAfterConfig.Id = "adxRibbonSeparator_c92e07b164e244f5bbc0b877edd67f14";
            this.adxRibbonSeparatorAfterConfig.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonCheckBoxAutoSelect
            // 
            resources.ApplyResources(this.adxRibbonCheckBoxAutoSelect, "adxRibbonCheckBoxAutoSelect");
            this.adxRibbonCheckBoxAutoSelect.Id = "adxRibbonCheckBox_bbdf57bdcbc64835a2dab60e2f52c680";
            this.adxRibbonCheckBoxAutoSelect.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonCheckBoxAutoSelect.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonCheckBoxAutoSelect_OnClick);
            // 
            // adxRibbonCheckBoxUseCommandline
            // 
            resources.ApplyResources(this.adxRibbonCheckBoxUseCommandline, "adxRibbonCheckBoxUseCommandline");
            this.adxRibbonCheckBoxUseCommandline.Id = "adxRibbonCheckBox_71f7eb6debf442e4822809ffc96dc27d";
            this.adxRibbonCheckBoxUseCommandline.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonCheckBoxUseCommandline.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonCheckBoxUseCommandline_OnClick);
            // 
            // adxRibbonComboBoxExportSettings
            // 
            resources.ApplyResources(this.adxRibbonComboBoxExportSettings, "adxRibbonComboBoxExportSettings");
            this.adxRibbonComboBoxExportSettings.Id = "adxRibbonComboBox_e2183bfb546c4fe0a32c929aac011fd5";
            this.adxRibbonComboBoxExportSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonComboBoxExportSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonComboBoxExportSettings.OnChange += new AddinExpress.MSO.ADXRibbonOnActionChange_EventHandler(this.adxRibbonComboBoxExportSettings_OnChange);
            // 
            // adxRibbonMenuSeparatorMail
            // 
            resources.ApplyResources(this.adxRibbonMenuSeparatorMail, "adxRibbonMenuSeparatorMail");
            this.adxRibbonMenuSeparatorMail.Id = "adxRibbonMenuSeparator_dc6c8a2f60fe4fbc8387089927ca241f";
            this.adxRibbonMenuSeparatorMail.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonContextMenuArchiveEmail
            // 
            resources.ApplyResources(this.adxRibbonButtonContextMenuArchiveEmail, "adxRibbonButtonContextMenuArchiveEmail");
            this.adxRibbonButtonContextMenuArchiveEmail.Id = "adxRibbonButton_956e51a1895f4289a75b67d7717ddba4";
            this.adxRibbonButtonContextMenuArchiveEmail.Image = 1;
            this.adxRibbonButtonContextMenuArchiveEmail.ImageList = this.imageListIcons;
            this.adxRibbonButtonContextMenuArchiveEmail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonContextMenuArchiveEmail.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonContextMenuArchiveEmail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonContextMenuArchiveEmail_OnClick);
            this.adxRibbonButtonContextMenuArchiveEmail.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.adxRibbonButtonContextMenuArchiveEmail_PropertyChanging);
            // 
            // adxRibbonMenuSeparatorFolderMail
            // 
            resources.ApplyResources(this.adxRibbonMenuSeparatorFolderMail, "adxRibbonMenuSeparatorFolderMail");
            this.adxRibbonMenuSeparatorFolderMail.Id = "adxRibbonMenuSeparator_fa70ae716d4f49c68ebb02d6b364171b";
            this.adxRibbonMenuSeparatorFolderMail.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonArchiveFolderEmails
            // 
            resources.ApplyResources(this.adxRibbonButtonArchiveFolderEmails, "adxRibbonButtonArchiveFolderEmails");
            this.adxRibbonButtonArchiveFolderEmails.Id = "adxRibbonButton_790fb177ce3c4813b9102227f84d7f7c";
            this.adxRibbonButtonArchiveFolderEmails.Image = 1;
            this.adxRibbonButtonArchiveFolderEmails.ImageList = this.imageListIcons;
            this.adxRibbonButtonArchiveFolderEmails.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchiveFolderEmails.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonArchiveFolderEmails.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchiveFolderEmails_OnClick);
            // 
            // adxRibbonContextMenuMail
            // 
            this.adxRibbonContextMenuMail.ContextMenuNames.AddRange(new string[] {
            "Outlook.Explorer.ContextMenuMailItem",
            "Outlook.Explorer.ContextMenuMultipleItems"});
            this.adxRibbonContextMenuMail.Controls.Add(this.adxRibbonMenuSeparatorMail);
            this.adxRibbonContextMenuMail.Controls.Add(this.adxRibbonButtonContextMenuArchiveEmail);
            this.adxRibbonContextMenuMail.Controls.Add(this.adxRibbonButtonOpenArchiveFolderFromMsgMenu);
            this.adxRibbonContextMenuMail.Controls.Add(this.adxRibbonSplitButtonAssignAdrDomainFromMessage);
            this.adxRibbonContextMenuMail.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonOpenArchiveFolderFromMsgMenu
            // 
            resources.ApplyResources(this.adxRibbonButtonOpenArchiveFolderFromMsgMenu, "adxRibbonButtonOpenArchiveFolderFromMsgMenu");
            this.adxRibbonButtonOpenArchiveFolderFromMsgMenu.Id = "adxRibbonButton_87d49cbc804749c5bf97f8c3add98d68";
            this.adxRibbonButtonOpenArchiveFolderFromMsgMenu.Image = 0;
            this.adxRibbonButtonOpenArchiveFolderFromMsgMenu.ImageList = this.imageListIcons;
            this.adxRibbonButtonOpenArchiveFolderFromMsgMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonOpenArchiveFolderFromMsgMenu.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonOpenArchiveFolderFromMsgMenu.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonOpenArchiveFolder_OnClick);
            // 
            // adxRibbonSplitButtonAssignAdrDomainFromMessage
            // 
            resources.ApplyResources(this.adxRibbonSplitButtonAssignAdrDomainFromMessage, "adxRibbonSplitButtonAssignAdrDomainFromMessage");
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage.Controls.Add(this.adxRibbonMenuAddAddresse);
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage.Id = "adxRibbonSplitButton_656abed2ac0842c388d4955b2a9ebe3e";
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage.Image = 4;
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage.ImageList = this.imageListIcons;
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonSplitButtonAssignAdrDomainFromMessage.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonAssignAdrDomainFromMessage_OnClick);
            // 
            // adxRibbonMenuAddAddresse
            // 
            resources.ApplyResources(this.adxRibbonMenuAddAddresse, "adxRibbonMenuAddAddresse");
            this.adxRibbonMenuAddAddresse.Controls.Add(this.adxRibbonButtonAddAddresse);
            this.adxRibbonMenuAddAddresse.Controls.Add(this.adxRibbonButtonAddDomain);
            this.adxRibbonMenuAddAddresse.Id = "adxRibbonMenu_70e65e18dbab411193d63cd4469cea88";
            this.adxRibbonMenuAddAddresse.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuAddAddresse.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonAddAddresse
            // 
            resources.ApplyResources(this.adxRibbonButtonAddAddresse, "adxRibbonButtonAddAddresse");
            this.adxRibbonButtonAddAddresse.Id = "adxRibbonButton_8947f4cf08ee4f2c9c787307e51679cc";
            this.adxRibbonButtonAddAddresse.Image = 3;
            this.adxRibbonButtonAddAddresse.ImageList = this.imageListIcons;
            this.adxRibbonButtonAddAddresse.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAddAddresse.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonAddAddresse.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAddAddresse_OnClick);
            // 
            // adxRibbonButtonAddDomain
            // 
            resources.ApplyResources(this.adxRibbonButtonAddDomain, "adxRibbonButtonAddDomain");
            this.adxRibbonButtonAddDomain.Id = "adxRibbonButton_8a6f7609145743058b1aefd817614a3e";
            this.adxRibbonButtonAddDomain.Image = 2;
            this.adxRibbonButtonAddDomain.ImageList = this.imageListIcons;
            this.adxRibbonButtonAddDomain.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAddDomain.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonAddDomain.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAddDomain_OnClick);
            // 
            // adxRibbonContextMenuFolderMail
            // 
            this.adxRibbonContextMenuFolderMail.ContextMenuNames.AddRange(new string[] {
            "Outlook.Explorer.ContextMenuFolder"});
            this.adxRibbonContextMenuFolderMail.Controls.Add(this.adxRibbonMenuSeparatorFolderMail);
            this.adxRibbonContextMenuFolderMail.Controls.Add(this.adxRibbonButtonArchiveFolderEmails);
            this.adxRibbonContextMenuFolderMail.Controls.Add(this.adxRibbonButtonOpenArchiveFolderFromFolderMenu);
            this.adxRibbonContextMenuFolderMail.Controls.Add(this.adxRibbonSplitButtonAssignAdrDomainFromFolder);
            this.adxRibbonContextMenuFolderMail.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonOpenArchiveFolderFromFolderMenu
            // 
            resources.ApplyResources(this.adxRibbonButtonOpenArchiveFolderFromFolderMenu, "adxRibbonButtonOpenArchiveFolderFromFolderMenu");
            this.adxRibbonButtonOpenArchiveFolderFromFolderMenu.Id = "adxRibbonButton_1031c91750fe4fa887d6235b04ff4272";
            this.adxRibbonButtonOpenArchiveFolderFromFolderMenu.Image = 0;
            this.adxRibbonButtonOpenArchiveFolderFromFolderMenu.ImageList = this.imageListIcons;
            this.adxRibbonButtonOpenArchiveFolderFromFolderMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonOpenArchiveFolderFromFolderMenu.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonOpenArchiveFolderFromFolderMenu.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonOpenArchiveFolder_OnClick);
            // 
            // adxRibbonSplitButtonAssignAdrDomainFromFolder
            // 
            resources.ApplyResources(this.adxRibbonSplitButtonAssignAdrDomainFromFolder, "adxRibbonSplitButtonAssignAdrDomainFromFolder");
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder.Controls.Add(this.adxRibbonMenuAddAddresseFromFolder);
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder.Id = "adxRibbonSplitButton_c8f433eca69141c98b40bba097f97c2b";
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder.Image = 4;
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder.ImageList = this.imageListIcons;
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonSplitButtonAssignAdrDomainFromFolder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonAssignAdrDomainFromFolder_OnClick);
            // 
            // adxRibbonMenuAddAddresseFromFolder
            // 
            resources.ApplyResources(this.adxRibbonMenuAddAddresseFromFolder, "adxRibbonMenuAddAddresseFromFolder");
            this.adxRibbonMenuAddAddresseFromFolder.Controls.Add(this.adxRibbonButtonAddAddresseFromFolder);
            this.adxRibbonMenuAddAddresseFromFolder.Controls.Add(this.adxRibbonButtonAddDomainFromFolder);
            this.adxRibbonMenuAddAddresseFromFolder.Id = "adxRibbonMenu_c59459eb37874881ac3ec0c1a90d2d11";
            this.adxRibbonMenuAddAddresseFromFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuAddAddresseFromFolder.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonAddAddresseFromFolder
            // 
            resources.ApplyResources(this.adxRibbonButtonAddAddresseFromFolder, "adxRibbonButtonAddAddresseFromFolder");
            this.adxRibbonButtonAddAddresseFromFolder.Id = "adxRibbonButton_596165c2b09e4ce9aebedce17fa2dad3";
            this.adxRibbonButtonAddAddresseFromFolder.Image = 3;
            this.adxRibbonButtonAddAddresseFromFolder.ImageList = this.imageListIcons;
            this.adxRibbonButtonAddAddresseFromFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAddAddresseFromFolder.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonAddAddresseFromFolder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAddAddresseFromFolder_OnClick);
            // 
            // adxRibbonButtonAddDomainFromFolder
            // 
            resources.ApplyResources(this.adxRibbonButtonAddDomainFromFolder, "adxRibbonButtonAddDomainFromFolder");
            this.adxRibbonButtonAddDomainFromFolder.Id = "adxRibbonButton_738e1ad9421841bbab0430a8f846e264";
            this.adxRibbonButtonAddDomainFromFolder.Image = 2;
            this.adxRibbonButtonAddDomainFromFolder.ImageList = this.imageListIcons;
            this.adxRibbonButtonAddDomainFromFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAddDomainFromFolder.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonAddDomainFromFolder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAddDomainFromFolder_OnClick);
            // 
            // adxRibbonMainMenu
            // 
            resources.ApplyResources(this.adxRibbonMainMenu, "adxRibbonMainMenu");
            this.adxRibbonMainMenu.Controls.Add(this.adxRibbonGroupMainMenu);
            this.adxRibbonMainMenu.Id = "adxRibbonTab_42c1ad8b459e4d2ca8d9067fcc91aab2";
            this.adxRibbonMainMenu.IdMso = "TabMail";
            this.adxRibbonMainMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroupMainMenu
            // 
            resources.ApplyResources(this.adxRibbonGroupMainMenu, "adxRibbonGroupMainMenu");
            this.adxRibbonGroupMainMenu.Controls.Add(this.adxRibbonSplitButtonArchiveMainMenu);
            this.adxRibbonGroupMainMenu.Id = "adxRibbonGroup_a24b5ffc5b9e407c9b7ba2d247fea288";
            this.adxRibbonGroupMainMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupMainMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonSplitButtonArchiveMainMenu
            // 
            resources.ApplyResources(this.adxRibbonSplitButtonArchiveMainMenu, "adxRibbonSplitButtonArchiveMainMenu");
            this.adxRibbonSplitButtonArchiveMainMenu.Controls.Add(this.adxRibbonMenuArchiveMainMenu);
            this.adxRibbonSplitButtonArchiveMainMenu.Id = "adxRibbonSplitButton_bb442f54897a41ea9b85ec63ff687624";
            this.adxRibbonSplitButtonArchiveMainMenu.Image = 3;
            this.adxRibbonSplitButtonArchiveMainMenu.ImageList = this.imageListRibbonIcons;
            this.adxRibbonSplitButtonArchiveMainMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButtonArchiveMainMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonSplitButtonArchiveMainMenu.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonSplitButtonArchiveMainMenu.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonArchiveMainMenu_OnClick);
            // 
            // adxRibbonMenuArchiveMainMenu
            // 
            resources.ApplyResources(this.adxRibbonMenuArchiveMainMenu, "adxRibbonMenuArchiveMainMenu");
            this.adxRibbonMenuArchiveMainMenu.Controls.Add(this.adxRibbonButtonArchEmails);
            this.adxRibbonMenuArchiveMainMenu.Controls.Add(this.adxRibbonButtonArchFolder);
            this.adxRibbonMenuArchiveMainMenu.Id = "adxRibbonMenu_75ac50e8f89c4057abc3b93630def2db";
            this.adxRibbonMenuArchiveMainMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuArchiveMainMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonButtonArchEmails
            // 
            resources.ApplyResources(this.adxRibbonButtonArchEmails, "adxRibbonButtonArchEmails");
            this.adxRibbonButtonArchEmails.Id = "adxRibbonButton_43c4dc9a7db1479e9ee74e682f050da8";
            this.adxRibbonButtonArchEmails.Image = 6;
            this.adxRibbonButtonArchEmails.ImageList = this.imageListIcons;
            this.adxRibbonButtonArchEmails.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchEmails.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonArchEmails.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchEmails_OnClick);
            // 
            // adxRibbonButtonArchFolder
            // 
            resources.ApplyResources(this.adxRibbonButtonArchFolder, "adxRibbonButtonArchFolder");
            this.adxRibbonButtonArchFolder.Id = "adxRibbonButton_b1a31b7969ba4f9789041a13e7af42f3";
            this.adxRibbonButtonArchFolder.Image = 5;
            this.adxRibbonButtonArchFolder.ImageList = this.imageListIcons;
            this.adxRibbonButtonArchFolder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchFolder.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButtonArchFolder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchFolder_OnClick);
            // 
            // adxRibbonTabReadMail
            // 
            resources.ApplyResources(this.adxRibbonTabReadMail, "adxRibbonTabReadMail");
            this.adxRibbonTabReadMail.Controls.Add(this.adxRibbonGroupReadMail);
            this.adxRibbonTabReadMail.Id = "adxRibbonTab_501d5f06dc344b619327d81250696ec4";
            this.adxRibbonTabReadMail.IdMso = "TabReadMessage";
            this.adxRibbonTabReadMail.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose)));
            // 
            // adxRibbonGroupReadMail
            // 
            resources.ApplyResources(this.adxRibbonGroupReadMail, "adxRibbonGroupReadMail");
            this.adxRibbonGroupReadMail.Controls.Add(this.adxRibbonButtonArchiveEmailsReadMail);
            this.adxRibbonGroupReadMail.Id = "adxRibbonGroup_4e545919615146389c1d16d338a6e4a1";
            this.adxRibbonGroupReadMail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupReadMail.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose)));
            // 
            // adxRibbonButtonArchiveEmailsReadMail
            // 
            resources.ApplyResources(this.adxRibbonButtonArchiveEmailsReadMail, "adxRibbonButtonArchiveEmailsReadMail");
            this.adxRibbonButtonArchiveEmailsReadMail.Id = "adxRibbonButton_58119f6bcf4c48f29271b0cdd722f20a";
            this.adxRibbonButtonArchiveEmailsReadMail.Image = 3;
            this.adxRibbonButtonArchiveEmailsReadMail.ImageList = this.imageListRibbonIcons;
            this.adxRibbonButtonArchiveEmailsReadMail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchiveEmailsReadMail.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose)));
            this.adxRibbonButtonArchiveEmailsReadMail.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonArchiveEmailsReadMail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchiveEmailsReadMail_OnClick);
            this.adxRibbonButtonArchiveEmailsReadMail.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.adxRibbonButtonArchiveEmailsReadMail_PropertyChanging);
            // 
            // adxRibbonContextMenuAttachments
            // 
            this.adxRibbonContextMenuAttachments.ContextMenuNames.AddRange(new string[] {
            "Outlook.Explorer.ContextMenuAttachments",
            "Outlook.Mail.Read.ContextMenuAttachments"});
            this.adxRibbonContextMenuAttachments.Controls.Add(this.adxRibbonMenuSeparatorAttachmentsMenu);
            this.adxRibbonContextMenuAttachments.Controls.Add(this.adxRibbonButtonArchiveAttachments);
            this.adxRibbonContextMenuAttachments.Controls.Add(this.adxRibbonButtonOpenArchiveFolderFromAttMenu);
            this.adxRibbonContextMenuAttachments.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonMenuSeparatorAttachmentsMenu
            // 
            resources.ApplyResources(this.adxRibbonMenuSeparatorAttachmentsMenu, "adxRibbonMenuSeparatorAttachmentsMenu");
            this.adxRibbonMenuSeparatorAttachmentsMenu.Id = "adxRibbonMenuSeparator_70192adeebd74e41b3137b429b1a384b";
            this.adxRibbonMenuSeparatorAttachmentsMenu.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonArchiveAttachments
            // 
            resources.ApplyResources(this.adxRibbonButtonArchiveAttachments, "adxRibbonButtonArchiveAttachments");
            this.adxRibbonButtonArchiveAttachments.Id = "adxRibbonButton_34b95f8d40784cb2bd7ff414d9d05846";
            this.adxRibbonButtonArchiveAttachments.Image = 1;
            this.adxRibbonButtonArchiveAttachments.ImageList = this.imageListIcons;
            this.adxRibbonButtonArchiveAttachments.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchiveAttachments.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonArchiveAttachments.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchiveAttachments_OnClick);
            this.adxRibbonButtonArchiveAttachments.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.adxRibbonButtonArchiveAttachments_PropertyChanging);
            // 
            // adxRibbonButtonOpenArchiveFolderFromAttMenu
            // 
            resources.ApplyResources(this.adxRibbonButtonOpenArchiveFolderFromAttMenu, "adxRibbonButtonOpenArchiveFolderFromAttMenu");
            this.adxRibbonButtonOpenArchiveFolderFromAttMenu.Id = "adxRibbonButton_18ea7814ede845d98c920d044692ea67";
            this.adxRibbonButtonOpenArchiveFolderFromAttMenu.Image = 0;
            this.adxRibbonButtonOpenArchiveFolderFromAttMenu.ImageList = this.imageListIcons;
            this.adxRibbonButtonOpenArchiveFolderFromAttMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonOpenArchiveFolderFromAttMenu.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose) | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonOpenArchiveFolderFromAttMenu.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonOpenArchiveFolderFromAtt_OnClick);
            // 
            // adxRibbonTabAttachments
            // 
            resources.ApplyResources(this.adxRibbonTabAttachments, "adxRibbonTabAttachments");
            this.adxRibbonTabAttachments.Context = "Outlook.TabSetAttachments";
            this.adxRibbonTabAttachments.Controls.Add(this.adxRibbonGroupTabAttachments);
            this.adxRibbonTabAttachments.Id = "adxRibbonTab_f0e684b5c0864bd7b909298e85f4e5a5";
            this.adxRibbonTabAttachments.IdMso = "TabAttachments";
            this.adxRibbonTabAttachments.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonGroupTabAttachments
            // 
            resources.ApplyResources(this.adxRibbonGroupTabAttachments, "adxRibbonGroupTabAttachments");
            this.adxRibbonGroupTabAttachments.Controls.Add(this.adxRibbonButtonArchiveAttachmentsRibbon);
            this.adxRibbonGroupTabAttachments.Id = "adxRibbonGroup_01cc7fd324544f35afde7fbe45adf20e";
            this.adxRibbonGroupTabAttachments.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupTabAttachments.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            // 
            // adxRibbonButtonArchiveAttachmentsRibbon
            // 
            resources.ApplyResources(this.adxRibbonButtonArchiveAttachmentsRibbon, "adxRibbonButtonArchiveAttachmentsRibbon");
            this.adxRibbonButtonArchiveAttachmentsRibbon.Id = "adxRibbonButton_9639fe2698fe4bc7b75faa7ba58eeb69";
            this.adxRibbonButtonArchiveAttachmentsRibbon.Image = 3;
            this.adxRibbonButtonArchiveAttachmentsRibbon.ImageList = this.imageListRibbonIcons;
            this.adxRibbonButtonArchiveAttachmentsRibbon.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonArchiveAttachmentsRibbon.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer)));
            this.adxRibbonButtonArchiveAttachmentsRibbon.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonArchiveAttachmentsRibbon.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonArchiveAttach_OnClick);
            this.adxRibbonButtonArchiveAttachmentsRibbon.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.adxRibbonButtonArchiveAttachmentsRibbon_PropertyChanging);
            // 
            // adxKeyboardShortcutExportAttachments
            // 
            resources.ApplyResources(this.adxKeyboardShortcutExportAttachments, "adxKeyboardShortcutExportAttachments");
            this.adxKeyboardShortcutExportAttachments.Action += new AddinExpress.MSO.ADXAction_EventHandler(this.adxKeyboardShortcutExportAttachments_Action);
            // 
            // AddinModule
            // 
            resources.ApplyResources(this, "$this");
            this.HandleShortcuts = true;
            this.RegisterForAllUsers = true;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinFinalize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinFinalize);

        }

        #endregion
        #region Add-in Express automatic code
        // Required by Add-in Express - do not modify
        // the methods within this region

        public override IContainer GetContainer()
        {
            if (components == null)
                components = new Container();
            return components;
        }

        [ComRegisterFunction]
        public static void AddinRegister(System.Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        [ComUnregisterFunction]
        public static void AddinUnregister(System.Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        public static AddinModule CurrentInstance
        {
            get
            {
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }

        public Microsoft.Office.Interop.Outlook._Application OutlookApp
        {
            get { return HostApplication as Microsoft.Office.Interop.Outlook._Application; }
        }
        #endregion
    }
}
