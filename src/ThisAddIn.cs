/*
 * Runs an Outlook add-in that turns mail into tasks and files it into folders. Startup loads the
 * settings from an XML file in local app data, builds a project context menu from the task
 * subfolders, and starts a local HTTP listener whose links reopen a mail by its message ID. The
 * ribbon commands act on the opened item or the explorer selection. A project picked from the menu
 * is held in tempNextProject until the next command reads and clears it through
 * GetNextProjectFolder. Settings must load first, because the folder commands read their folder
 * names from UserDefaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using NotificationWindow;
using OutlookGTDHelper.Properties;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using SimpleWebServer;
using System.Web;
using Microsoft.Office.Core;

namespace OutlookGTDHelper
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// Startup checks this and returns early when it is false, so no menu or listener is
        /// created in that case.
        /// </summary>
        public bool ValidLicense { get; private set; } = true;

        /// <summary>
        /// The settings read from config.xml, or its defaults.
        /// </summary>
        public UserDefaults UserDefaults { get; private set; }

        /// <summary>
        /// The project menu that the ribbon and the region's buttons share.
        /// </summary>
        public BlueContextMenuStrip ContextMenuStrip { get; private set; }

        /// <summary>
        /// Created and started in Startup and stopped in Shutdown; each request it receives is
        /// answered by SendResponse.
        /// </summary>
        private SimpleWebServer.WebServer ws;

        #region Startup / Shutdown

        /// <summary>
        /// Project folder picked from the context menu. GetNextProjectFolder hands it to one
        /// following command and clears it, so a pick applies to a single action.
        /// </summary>
        MAPIFolder tempNextProject = null;
        object missing = Type.Missing;

        /// <summary>
        /// Returning null gives Outlook no ribbon, so the ribbon commands do not appear when the
        /// check fails.
        /// </summary>
        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            if(LicenseCheck())
                return new MainRibbon();
            else
                return null;
        }

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // Loaded before anything else, because the move commands later read folder names from
            // UserDefaults.
            LoadConfigFile();

            if (!ValidLicense)
                return;

            //Explicitly set the CommandRef menu to our custom context menu.

            this.ContextMenuStrip = new BlueContextMenuStrip();
            //It must have a Name property or it will be ignored by Outlook.
            
            this.ContextMenuStrip.Name = "ContextMenuStrip";

            //Subscribe to the Opening event if you want to conditionally show the menu.
            this.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(cms_Opening);
            
            // The port here must match the one CopyUrlToClipboard writes into its links.
            ws = new SimpleWebServer.WebServer(SendResponse, "http://localhost:11337/");
            ws.Run();
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            ws.Stop();
        }

        /// <summary>
        /// Joins the path with forward slashes; CreateConfigFile turns them into backslashes before
        /// it makes the directory.
        /// </summary>
        public string GetConfigFilePath()
        {
            string relativePath = @"/calviRio/OutlookGTDHelper/config.xml";
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return localAppData + relativePath;
        }

        private void LoadConfigFile()
        {
            string configFilePath = GetConfigFilePath();

            if (System.IO.File.Exists(configFilePath))
            {
                try
                {
                    // A file that cannot be read as UserDefaults throws here, and the catch below
                    // sets it aside and writes defaults.
                    UserDefaults = PersistableObject.Load<UserDefaults>(configFilePath);
                }
                catch (System.Exception)
                {
                    var bakPath = configFilePath;
                    // Finds a free backup name by appending .bak until no file has it: with
                    // config.xml and config.xml.bak both present, the damaged file becomes
                    // config.xml.bak.bak, so earlier backups are kept.
                    while (System.IO.File.Exists(bakPath))
                    {
                        bakPath += ".bak";
                    }
                    System.IO.File.Move(configFilePath, bakPath);
                    // The unreadable file has been moved away, so a fresh default file takes its
                    // path and UserDefaults is set.
                    CreateConfigFile(configFilePath);
                }
            }
            else
            {
                CreateConfigFile(configFilePath);
            }
        }

        private void CreateConfigFile(string configFilePath)
        {
            configFilePath = configFilePath.Replace(@"/", "\\");
            string folder = System.IO.Path.GetDirectoryName(configFilePath);
            System.IO.Directory.CreateDirectory(folder);

            //Create config file with defaults
            UserDefaults = new UserDefaults();
            // Writing the defaults at once lets the next start load this file instead of creating
            // it again.
            UserDefaults.Save<UserDefaults>(configFilePath);
        }

        /// <summary>
        /// Builds the HTML page returned for a link request. It reads id, folderId and storeId from
        /// the query string, HTML-encodes the message ID into the page, and asks
        /// GetItemfromMessageId to open the mail, which may append a note. The body's onload
        /// handler calls closeme to close the window.
        /// </summary>
        public static string SendResponse(HttpListenerRequest request)
        {
            var response = "<HTML><BODY onload=\"closeme();\">";
            try
            {
                string messageId = request.QueryString["id"];
                string folderId = request.QueryString["folderId"];
                string storeId = request.QueryString["storeId"];
                response += string.Format("Opening Mail with Message ID {0}", HttpUtility.HtmlEncode(messageId));
                response += "<script type=\"text/javascript\">function closeme() {window.setTimeout(window.close(), 100);}</script>";


                GetItemfromMessageId(messageId, folderId, storeId, ref response);
                response += "</BODY></HTML>";
            }
            catch 
            {
                // If the lookup throws, the page built so far is returned without its closing
                // tags.
                return response;
            }
            return response;
        }

        public bool LicenseCheck()
        {
            // Compares the current local time with a fixed cutoff; past it the user is told the
            // license has expired and OK opens the vendor site.
            var check = DateTime.Now;
            var disabledDate = new DateTime(2024, 01, 01);

            if (check > disabledDate)
            {
                var result = MessageBox.Show("The OutlookGTDHelper (briteTro) License is expired. Please get a new version on http://gtdhelper-vendor.example !", "OutlookGTDHelper by calviRio", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                if (result == DialogResult.OK)
                {
                    //open vendor website
                    System.Diagnostics.Process.Start("http://gtdhelper-vendor.example");
                }

                return false;
            }
            else
            {
                ValidLicense = true;
                return true;
            }
        }
        #endregion

        #region Ribbon Commands

        /// <summary>
        /// Sends the mail being written and files a task that carries it as an attachment. The
        /// project pick is read first, so it is used up even if a later step fails.
        /// </summary>
        internal void SendMailAndCreateTask(string categories)
        {
            try
            {
                var nextProjectFolder = GetNextProjectFolder();

                MailItem mailItem;
                // A mail opened in its own window is taken from the inspector; otherwise the reply
                // being written inline in the reading pane is used.
                if (Application.ActiveInspector() != null)
                {
                    mailItem = (MailItem)Application.ActiveInspector().CurrentItem;
                }
                else
                {
                    mailItem = (MailItem)Application.ActiveExplorer().ActiveInlineResponse;
                    // Copy serves as a probe: if it throws, the inline response is opened in its
                    // own window and nothing is sent or filed.
                    try
                    {
                        mailItem.Copy();
                    }
                    catch
                    {
                        try
                        {
                            mailItem.Display(false);
                        }
                        catch
                        {
                        }
                        return;
                    }
                }

                mailItem.Save();
                
                // The task takes the mail's subject and the categories given by the ribbon, and is
                // saved in the default task folder before any move.
                var task = Application.CreateItem(OlItemType.olTaskItem) as TaskItem;
                task.Subject = mailItem.Subject;
                task.Attachments.Add(mailItem, Type.Missing, Type.Missing, Type.Missing);
                task.Categories = categories;
                task.Save();

                //Try to move to nextaction folder the picked item
                if (nextProjectFolder != null)
                {
                    task.Move(nextProjectFolder);
                }
                
                // Sent last: if any earlier step throws, the mail is not sent and the error is
                // shown.
                mailItem.Send();

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error sending the mail: " + ex.ToString(), "OutlookGTDHelper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Deletes the opened item when its window is in front, closing that window with olSave
        /// first; otherwise every selected item is deleted. A failing delete is ignored, so the
        /// rest are still tried.
        /// </summary>
        internal void DeleteMail()
        {
            List<object> items;
            var inspector = Application.ActiveInspector();

            // An inspector can be open without being in front, so it is used only when it is also
            // the active window; otherwise the explorer selection is meant.
            if (inspector is Inspector && object.ReferenceEquals(inspector, Application.ActiveWindow()))
            {
                items = new List<object>();
                items.Add(inspector.CurrentItem);
                inspector.Close(OlInspectorClose.olSave);
            }
            else
            {
                items = GetSelectedItems();
            }

            foreach (var item in items)
            {
                try
                {
                    item.Delete();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Puts a link for the first mail among the current items on the clipboard. Items that are
        /// not mail are skipped, and the return after the first mail means only one link is copied.
        /// </summary>
        public void CopyUrlToClipboard()
        {
            List<object> items;
            var inspector = Application.ActiveInspector();

            if (inspector is Inspector && object.ReferenceEquals(inspector, Application.ActiveWindow()))
            {
                items = new List<object>();
                items.Add(inspector.CurrentItem);
            }
            else
            {
                items = GetSelectedItems();
            }

            foreach (var item in items)
            {
                try
                {
                    if (item is MailItem)
                    {
                        var mail = item as MailItem;

                        var messageId = mail.GetMessageId();
                        var url = "http://localhost:11337/?id=";
                        // A mail's Parent is its folder; its EntryID and StoreID let
                        // GetItemfromMessageId open that folder directly instead of searching.
                        var folderId = (mail.Parent as MAPIFolder).EntryID;
                        var storeId = (mail.Parent as MAPIFolder).StoreID;

                        ShowNotification("OutlookGTDHelper (calviRio)", "MessageID copied to clipboard.");
                        // The link carries the message ID, escaped so that characters such as +, =
                        // and & come back unchanged, and the folder and store EntryIDs, which
                        // GetItemfromMessageId reads back as id, folderId and storeId. The port
                        // must match the one the listener is started on.
                        Clipboard.SetDataObject(url + Uri.EscapeDataString(messageId) + "&folderId=" + folderId + "&storeId=" + storeId);
                        return;
                    }
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Shows a short pop-up with no close, options or grip, the blue folder image at 60 by 60
        /// pixels, and padding of 10 on each part.
        /// </summary>
        public void ShowNotification(string title, string content)
        {
            PopupNotifier popup = new PopupNotifier();
            popup.TitleText = title;
            popup.ContentText = content;
            popup.ShowCloseButton = false;
            popup.ShowOptionsButton = false;
            popup.ShowGrip = false;
            popup.Delay = 1200;
            popup.AnimationInterval = 300;
            popup.AnimationDuration = 500;
            popup.TitlePadding = new System.Windows.Forms.Padding(10);
            popup.ContentPadding = new System.Windows.Forms.Padding(10);
            popup.ImagePadding = new System.Windows.Forms.Padding(10);
            popup.Scroll = false;

            popup.Image = Resources.blue_folder_icon;
            popup.ImageSize = new System.Drawing.Size(60, 60);

            popup.Popup();
        }


        /// <summary>
        /// Marks each current item read and moves it: into the projects folder's subfolder named
        /// after the picked project if one was picked, else into folderName under the mailbox root.
        /// Errors are shown per item and the loop goes on.
        /// </summary>
        internal void MoveMailToFolder(string folderName)
        {
            var nextProjectFolder = GetNextProjectFolder();

            List<object> items;
            var inspector = Application.ActiveInspector();

            if (inspector is Inspector && object.ReferenceEquals(inspector, Application.ActiveWindow()))
            {
                items = new List<object>();
                items.Add(inspector.CurrentItem);
                inspector.Close(OlInspectorClose.olSave);
            }
            else
            {
                items = GetSelectedItems();
            }

            foreach (var item in items)
            {
                try
                {
                    item.SetUnread(false);

                    // GetArchiveFolder creates a missing folder on first use, so later items find
                    // the folder it made.
                    var folder = GetArchiveFolder(nextProjectFolder, folderName);

                    item.Move(folder);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Error moving the item: " + ex.ToString(), "OutlookGTDHelper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        #endregion

        #region Local request handling

        /// <summary>
        /// Opens the mail whose message ID equals _messageId. It first tries the folder named by
        /// the link's folder and store EntryIDs and falls back to searching the mailbox tree,
        /// noting that in response.
        /// </summary>
        public static void GetItemfromMessageId(string _messageId, string _folderId, string _storeId, ref string response)
        {
            NameSpace olNameSpace = Globals.ThisAddIn.Application.GetNamespace("MAPI");

            // Searches one folder and reports whether it found and displayed the mail, so
            // ProcessFolders can stop at the first hit.
            OutlookExtensions.FolderAction processMessagesInFolder = delegate (MAPIFolder oFolder)
            {
                // Doubles single quotes so a quote in the ID stays inside the SQL string literal:
                // a'b becomes a''b. A null ID stays null.
                string escapedMessageId = _messageId?.Replace("'", "''");
                string filter = $"@SQL=\"http://schemas.microsoft.com/mapi/proptag/0x1035001F\" = '{escapedMessageId}'";
                // Find returns the first item matching the filter, or null when none does.
                MailItem mItem = (MailItem)oFolder.Items.Find(filter);

                if (mItem != null)
                {
                    // Display(false) opens the mail without a modal window, so the request returns
                    // without waiting for it to close.
                    mItem.Display(false);

                    return true;
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine($"Email ({_messageId}) doesn't exist in folder: {oFolder.Name}");
                    return false;
                }
            };


            //try to find the folder item
            MAPIFolder linkFolder = null;
            try
            {
                linkFolder = olNameSpace.GetFolderFromID(_folderId, _storeId);
            }
            catch
            {
                // A missing, stale or foreign folder or store EntryID names no folder here, so
                // linkFolder stays null.
            }

            // The conditions are checked left to right, so processMessagesInFolder runs only when
            // both IDs were given and the folder was opened.
            if (_folderId == null 
                || _storeId == null 
                || linkFolder == null
                || !processMessagesInFolder(linkFolder))
            {
                // The stored folder and store IDs were missing or named no folder that is still
                // there, or no match was found in that folder, so the whole mailbox tree under the
                // inbox's parent is searched. The note tells the user that the link's IDs are stale.
                response += "<br/> I had to search all folders! Please update the link.";
                //Try searching for a needle in a haystack
                MAPIFolder treeRoot = olNameSpace.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent;
                // The inbox's parent is the root of the default store, so only that store is
                // searched.
                ProcessFolders(treeRoot, processMessagesInFolder);

            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Rebuilds the menu each time it opens, with one entry per subfolder of every store's
        /// default task folder. Clicking an entry stores that folder in tempNextProject and reruns
        /// the action: a button that opened the menu is clicked again, otherwise NextAction is
        /// invoked, and the command reads the pick through GetNextProjectFolder.
        /// </summary>
        public void cms_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Captured here so each entry's click handler knows which control opened the menu.
            System.Windows.Forms.Control ctrl = this.ContextMenuStrip.SourceControl;
            // Clearing first keeps entries from earlier openings from piling up.
            ContextMenuStrip.Items.Clear();
            var projects = GetTaskFolders();

            foreach (var folder in projects)
            {
                ToolStripItem tsi = ContextMenuStrip.Items.Add(folder.Name);
                tsi.Click += (s, a) =>
                {
                    tempNextProject = folder;
                    

                    if (ctrl != null && ctrl.GetType() == typeof(System.Windows.Forms.Button))
                    {
                        (ctrl as System.Windows.Forms.Button).PerformClick();
                    }
                    else
                    {
                        this.ContextMenuStrip.NextAction.Invoke();
                    }
                };
            }
            // Leaving Cancel false lets the menu open even with no task subfolders, in which case
            // it is empty.
            e.Cancel = false;
        }

        #endregion

        #region Folder Management

        /// <summary>
        /// Returns the pending pick and clears it, so a second call returns null until another
        /// entry is clicked.
        /// </summary>
        private MAPIFolder GetNextProjectFolder()
        {
            MAPIFolder nextProjectFolder = null;
            if (tempNextProject != null)
            {
                nextProjectFolder = tempNextProject;
                tempNextProject = null;
            }
            return nextProjectFolder;
        }

        /// <summary>
        /// With a pick, the target is the subfolder of the configured projects folder that has the
        /// picked project's name; without one, it is the targetName folder under the mailbox root.
        /// </summary>
        private MAPIFolder GetArchiveFolder(MAPIFolder nextProjectFolder, string targetName)
        {
            MAPIFolder folder = null;
            if (nextProjectFolder != null)
            {
                MAPIFolder projectsFolder = this.GetFolder(UserDefaults.ProjectsFolder);
                // nextProjectFolder is a task folder, so only its Name is used to find the
                // matching mail folder, which GetFolder creates if absent.
                folder = GetFolder(nextProjectFolder.Name, projectsFolder);
            }
            else
            {
                folder = GetFolder(targetName);
            }

            return folder;
        }

        /// <summary>
        /// For each current item, files a task with the item attached and the given categories and
        /// moves the task into the picked project, if any. It then marks the item read and moves it
        /// to the project's mail folder or the configured done folder. Errors are shown per item
        /// and the loop goes on.
        /// </summary>
        internal void CreateTaskAndMoveToDone(string categories)
        {
            var nextProjectFolder = GetNextProjectFolder();

            List<object> items;
            var inspector = Application.ActiveInspector();

            if (inspector is Inspector && object.ReferenceEquals(inspector, Application.ActiveWindow()))
            {
                items = new List<object>();
                items.Add(inspector.CurrentItem);
                // Closing with olSave stores any edits before the item is attached and moved
                // below.
                inspector.Close(OlInspectorClose.olSave);
            }
            else
            {
                items = GetSelectedItems();
            }

            foreach (var item in items)
            {
                try
                {
                    var nextaction = Application.CreateItem(OlItemType.olTaskItem) as TaskItem;
                    nextaction.Subject = item.GetAnySubject();
                    nextaction.Attachments.Add(item, Type.Missing, Type.Missing, Type.Missing);
                    nextaction.Categories = categories;
                    nextaction.Save();

                    //Try to move to nextaction folder the picked item
                    if (nextProjectFolder != null)
                    {
                        nextaction.Move(nextProjectFolder);
                    }

                    //Set item unread
                    item.SetUnread(false);

                    var folder = GetArchiveFolder(nextProjectFolder, UserDefaults.DoneFolder);

                    item.Move(folder);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Error creating the task or moving the item: " + ex.ToString(), "OutlookGTDHelper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

        }

        /// <summary>
        /// Gathers the explorer selection. If no plain items are selected but conversation headers
        /// are, every item of each selected conversation is taken; those collections start at index
        /// 1, hence the loop bounds. With nothing selected the user is warned and an empty list is
        /// returned, and an exception returns whatever was collected so far.
        /// </summary>
        private List<object> GetSelectedItems()
        {
            List<object> items = new List<object>();

            try
            {
                var selection = Application.ActiveExplorer().Selection;
                var headerSelection = selection.GetSelection(OlSelectionContents.olConversationHeaders);
                if (selection.Count > 0)
                {
                    foreach (var item in selection)
                    {
                        items.Add(item);
                    }
                }
                else if (headerSelection.Count >= 1)
                {
                    foreach (ConversationHeader header in headerSelection)
                    {
                        var simpleItems = header.GetItems();
                        for (int i = 1; i <= simpleItems.Count; i++)
                        {
                            items.Add(simpleItems[i]);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("You have to select an item.", "OutlookGTDHelper", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return items;
                }

            }
            catch
            {
            }
            return items;
        }

        /// <summary>
        /// Works like GetSelectedItems but keeps only MailItem objects and returns a List of
        /// MailItem.
        /// </summary>
        private List<MailItem> GetSelectedMails()
        {
            List<MailItem> mailitems = new List<MailItem>();

            try
            {
                var selection = Application.ActiveExplorer().Selection;
                var headerSelection = selection.GetSelection(OlSelectionContents.olConversationHeaders);
                if (selection.Count > 0)
                {
                    foreach (var item in selection)
                    {
                        if (item is MailItem)
                        {
                            mailitems.Add((MailItem)item);
                        }
                    }
                }
                else if (headerSelection.Count > 1)
                {
                    foreach (ConversationHeader header in headerSelection)
                    {
                        var items = header.GetItems();
                        for (int i = 1; i <= items.Count; i++)
                        {
                            if (items[i] is MailItem)
                            {
                                mailitems.Add(items[i] as MailItem);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("You have to select a mail item.", "OutlookGTDHelper", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return mailitems;
                }
            }
            catch
            {
            }
            return mailitems;
        }

        /// <summary>
        /// Finds a direct child folder by name. The indexer throws when no child has that name, and
        /// the catch then creates it. Without a parent, the root of the default store, the inbox's
        /// parent, is used.
        /// </summary>
        private MAPIFolder GetFolder(string folderName, MAPIFolder parent = null)
        {
            if (parent == null)
            {
                parent = Application.ActiveExplorer().Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent;
            }

            try
            {
                return parent.Folders[folderName];
            }
            catch (System.Exception)
            {
                return parent.Folders.Add(folderName, Type.Missing);
            }
        }

        /// <summary>
        /// Collects the direct subfolders of each store's default task folder. A store without one
        /// is skipped after a debug message, so the list may be empty.
        /// </summary>
        private List<MAPIFolder> GetTaskFolders()
        {
            var folders = new List<MAPIFolder>();
            foreach (Store store in Application.Session.Stores)
            {
                try
                {
                    var defaultFolder = store.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
                    
                    foreach (MAPIFolder folder in defaultFolder.Folders)
                    {
                        folders.Add(folder);
                    }
                }
                catch (System.Exception)
                {
                    System.Diagnostics.Debug.Print("Cannot find default task folder.");
                }
            }
            return folders;
        }

        private MAPIFolder[] GetProjectFolders()
        {
            MAPIFolder inbox = Application.ActiveExplorer().Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);

            MAPIFolder[] projects = inbox.Parent.Folders[UserDefaults.ProjectsFolder].Folders;
            return projects;
        }

        /// <summary>
        /// Searches a tree structure of folders
        /// </summary>
        /// <param name="folder">The root folder to search &amp; any subfolders</param>
        /// <param name="process">Search action per sub-folder that returns if item was found (true) or not found (false)</param>
        /// <returns>Returns true if the item was found</returns>
        /// <remarks>Similar to XML heirarchy of nodes with a child Items collection</remarks>
        public static bool ProcessFolders(MAPIFolder folder, OutlookExtensions.FolderAction process)
        {
            if (folder.Folders.Count == 0)
            {
                //Leaf found - run action
                return process(folder);
            }

            foreach (MAPIFolder childFolder in folder.Folders)
            {
                if (process(folder))
                    //Item found
                    return true;

                // Descends depth-first; the first true ends the walk and is passed up through
                // every level.
                if (ProcessFolders(childFolder, process))
                    //Item found in child
                    return true;
            }

            //No items found
            return false;
        }

        #endregion

        #region VSTO-Generated Code

        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InternalStartup()
        {
            // Attaching these handlers is what makes ThisAddIn_Startup and ThisAddIn_Shutdown run
            // when the add-in loads and unloads.
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
        #endregion
    }
}
