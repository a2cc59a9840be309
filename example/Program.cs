using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace OutlookGTDHelper.Example
{
    /// <summary>
    /// Does Outlook's part: a session with a few mails and projects, the add-in loaded into it, and
    /// the add-in's form regions for the first mail in a window, as Outlook's reading pane shows them.
    /// </summary>
    internal static class Program
    {
        private const string MessageIdSchema = "http://schemas.microsoft.com/mapi/proptag/0x1035001F";

        [STAThread]
        private static void Main()
        {
            var outlook = new Microsoft.Office.Interop.Outlook.Application();
            var inbox = outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            var mails = new[] { "Quarterly report", "Team lunch on Friday", "Server maintenance" }.Select((subject, i) =>
            {
                var mail = (MailItem)outlook.CreateItem(OlItemType.olMailItem);
                mail.Subject = subject;
                mail.UnRead = true;
                mail.PropertyAccessor.SetProperty(MessageIdSchema, "<mail" + (i + 1) + "@example.com>");
                mail.Move(inbox);
                return mail;
            }).ToList();
            var tasks = outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
            tasks.Folders.Add("Website relaunch");
            tasks.Folders.Add("Hiring");

            var addIn = AddInHost.Load(typeof(ThisAddIn).Assembly, outlook);
            // Outlook asks for the ribbon when it loads the add-in; the licence check runs there.
            AddInHost.GetRibbon(addIn);

            foreach (var mail in mails)
            {
                Console.WriteLine("Link: http://localhost:11337/?id=" + Uri.EscapeDataString(mail.GetMessageId()));
            }

            var explorer = outlook.ActiveExplorer();
            explorer.AddToSelection(mails[0]);
            var regions = AddInHost.ShowFormRegions(addIn, explorer, mails[0]);
            var window = new Form { Text = mails[0].Subject, Width = 400, Height = 120 };
            foreach (Control region in regions)
            {
                region.Dock = DockStyle.Top;
                // A press into the window stands for a click into Outlook's main window: the explorer becomes active.
                foreach (var button in region.Controls.OfType<Button>())
                {
                    button.MouseDown += (sender, e) => explorer.Activate();
                }
                window.Controls.Add(region);
            }
            window.FormClosed += (sender, e) =>
            {
                foreach (var region in regions)
                {
                    AddInHost.CloseFormRegion(addIn, region);
                }
                AddInHost.Unload(addIn);
            };
            System.Windows.Forms.Application.Run(window);
        }
    }
}
