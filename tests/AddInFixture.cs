using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookGTDHelper.Tests
{
    /// <summary>
    /// Globals refuses a second add-in, so one stand-in session and one loaded add-in serve every
    /// test. A corrupt config.xml waits in a temporary XDG_DATA_HOME before the add-in loads.
    /// </summary>
    public sealed class AddInFixture : IDisposable
    {
        public const string CorruptConfig = "<UserDefaults><DoneFolder>";
        public const string MessageIdSchema = "http://schemas.microsoft.com/mapi/proptag/0x1035001F";

        public AddInFixture()
        {
            DataHome = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            ConfigPath = Path.Combine(DataHome, "calviRio", "OutlookGTDHelper", "config.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, CorruptConfig);
            AddIn = (ThisAddIn)AddInHost.Load(typeof(ThisAddIn).Assembly, Outlook);
        }

        public string DataHome { get; }

        public string ConfigPath { get; }

        public Microsoft.Office.Interop.Outlook.Application Outlook { get; } = new Microsoft.Office.Interop.Outlook.Application();

        public ThisAddIn AddIn { get; }

        public MainRibbon Ribbon { get; } = new MainRibbon();

        public MAPIFolder Inbox => Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);

        public MAPIFolder Tasks => Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderTasks);

        public void Dispose()
        {
            AddInHost.Unload(AddIn);
            Directory.Delete(DataHome, true);
        }

        /// <summary>
        /// An unread mail in the Inbox with a subject and an internet message ID of its own.
        /// </summary>
        public MailItem NewMail()
        {
            var mail = (MailItem)Outlook.CreateItem(OlItemType.olMailItem);
            mail.Subject = "Mail " + Guid.NewGuid();
            mail.UnRead = true;
            mail.PropertyAccessor.SetProperty(MessageIdSchema, "<" + Guid.NewGuid().ToString("N") + "@example.com>");
            mail.Move(Inbox);
            return mail;
        }

        public void Select(params object[] items)
        {
            var explorer = Outlook.ActiveExplorer();
            explorer.ClearSelection();
            foreach (var item in items)
            {
                explorer.AddToSelection(item);
            }
        }

        /// <summary>
        /// The item's folder path below the mailbox, such as "projects/Hiring"; "" when it is in none.
        /// </summary>
        public static string PathOf(OutlookItem item)
        {
            var names = new List<string>();
            for (MAPIFolder folder = item.Parent; folder != null && folder.Parent != null; folder = folder.Parent)
            {
                names.Insert(0, folder.Name);
            }
            return string.Join("/", names);
        }

        public Button RegionButton(MailItem mail, string name)
        {
            var region = (Control)AddInHost.ShowFormRegions(AddIn, Outlook.ActiveExplorer(), mail).Single();
            return (Button)region.Controls[name];
        }

        public static string Download(string url)
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(url);
            }
        }

        /// <summary>
        /// Runs an action that is to show no message box; a box it shows anyway is closed, and the
        /// test fails rather than waits.
        /// </summary>
        public static void WithoutMessageBox(Action action)
        {
            Assert.Empty(CloseMessageBoxes(action));
        }

        /// <summary>
        /// Runs the action, closing each message box it shows from a timer, and returns their
        /// captions and texts.
        /// </summary>
        public static List<string> CloseMessageBoxes(Action action)
        {
            var boxes = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        var text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                        boxes.Add(box.Text + ": " + text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return boxes;
        }
    }

    [CollectionDefinition("AddIn")]
    public class AddInCollection : ICollectionFixture<AddInFixture>
    {
    }
}
