/*
 * Drives each user-facing job of the add-in end to end against the shared fixture: ribbon buttons,
 * form-region buttons, the project context menu and the local link server. Each test then checks
 * where items land, their categories, their read state and any task made for them. Every test
 * builds fresh mails with unique subjects and message IDs and finds its results by them, so
 * leftovers from earlier tests in the shared Inbox and Tasks folders don't get in the way. Message
 * boxes are caught by the fixture's timer helpers, so a stray box fails a test instead of blocking
 * it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Xunit;
using static OutlookGTDHelper.Tests.AddInFixture;

namespace OutlookGTDHelper.Tests
{
    /// <summary>
    /// One test a job, through the add-in as the stand-in loads it, behind the expired licence.
    /// </summary>
    [Collection("AddIn")]
    public class JobTests
    {
        private readonly AddInFixture fixture;

        public JobTests(AddInFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new instance for every test while the Outlook session persists, so
            // the selection is cleared here; otherwise the previous test's items would be fed to
            // the next command.
            fixture.Select();
        }

        [Fact]
        public void StartupKeepsACorruptConfigAsBakWritesTheDefaultsAndStartsTheLinkServer()
        {
            // Startup found the corrupt file the fixture wrote and kept it as config.xml.bak with
            // its content unchanged.
            Assert.Equal(CorruptConfig, File.ReadAllText(fixture.ConfigPath + ".bak"));
            var written = PersistableObject.Load<UserDefaults>(fixture.ConfigPath);
            // Compares every public field of the written config with a new UserDefaults, so the
            // file must hold exactly the defaults.
            foreach (var field in typeof(UserDefaults).GetFields())
            {
                Assert.Equal(field.GetValue(new UserDefaults()), field.GetValue(written));
            }

            // The link server answers once startup is done; only the start of its HTML is checked.
            Assert.StartsWith("<HTML><BODY", Download("http://localhost:11337/"));
        }

        [Fact]
        public void TheExpiredLicenceGivesNoRibbonAndStopsTheRegionsButtons()
        {
            IRibbonExtensibility ribbon = null;
            // GetRibbon is run under the box catcher because it shows one box about the licence
            // and returns no ribbon.
            var boxes = CloseMessageBoxes(() => ribbon = AddInHost.GetRibbon(fixture.AddIn));
            Assert.Null(ribbon);
            Assert.Contains("License is expired", Assert.Single(boxes));

            var mail = fixture.NewMail();
            fixture.Select(mail);
            // The form region's Done button hits the same licence check, so the mail stays in the
            // Inbox.
            boxes = CloseMessageBoxes(() => fixture.RegionButton(mail, "DoneButton").PerformClick());
            Assert.Contains("License is expired", Assert.Single(boxes));
            Assert.Equal("Inbox", PathOf(mail));
        }

        [Fact]
        public void EachRibbonViewNamesPublicCallbacksAndImagesThatExist()
        {
            // GetMethods without flags returns public methods only, so each onLoad, loadImage or
            // onAction name in the ribbon XML must match a public MainRibbon method.
            var callbacks = typeof(MainRibbon).GetMethods().Select(m => m.Name).ToList();
            foreach (var ribbonId in new[] { "Microsoft.Outlook.Explorer", "Microsoft.Outlook.Mail.Read", "Microsoft.Outlook.Mail.Compose" })
            {
                var attributes = XDocument.Parse(fixture.Ribbon.GetCustomUI(ribbonId)).Descendants().SelectMany(e => e.Attributes()).ToList();
                // Each of the three views must wire at least one action.
                Assert.Contains(attributes, a => a.Name == "onAction");
                foreach (var attribute in attributes.Where(a => new[] { "onLoad", "loadImage", "onAction" }.Contains(a.Name.LocalName)))
                {
                    Assert.Contains(attribute.Value, callbacks);
                }
                foreach (var image in attributes.Where(a => a.Name == "image"))
                {
                    // Every image attribute must resolve to a non-null image through GetImage.
                    Assert.NotNull(fixture.Ribbon.GetImage(image.Value));
                }
            }
            // Ribbon IDs outside the three views get an empty string.
            Assert.Equal("", fixture.Ribbon.GetCustomUI("Microsoft.Outlook.Contact"));
        }

        [Fact]
        public void DoneMovesTheSelectedMailsAsReadAndInfoMovesTheOpenMailAndClosesIt()
        {
            var first = fixture.NewMail();
            var second = fixture.NewMail();
            fixture.Select(first, second);
            // Done works on the whole selection: both mails move to the done folder and are marked
            // read.
            WithoutMessageBox(() => fixture.Ribbon.DoneButton_Click(null));
            Assert.All(new[] { first, second }, mail =>
            {
                Assert.Equal("done", PathOf(mail));
                Assert.False(mail.UnRead);
            });

            var open = fixture.NewMail();
            // The selection is empty here, so info has to take the mail from the open inspector,
            // and it closes that inspector after the move.
            open.Display();
            WithoutMessageBox(() => fixture.Ribbon.info_Click(null));
            Assert.Equal("info", PathOf(open));
            Assert.Null(fixture.Outlook.ActiveInspector());
        }

        [Fact]
        public void ACategoryButtonMakesATaskPerItemWithItAttachedAndMovesItToDone()
        {
            var mails = new[] { fixture.NewMail(), fixture.NewMail() };
            fixture.Select(mails);
            // Each selected mail gets its own task, found by the mail's copied subject, with
            // category 2_AGENDAS and that mail as its single attachment; the mail then moves to
            // done.
            WithoutMessageBox(() => fixture.Ribbon.AgendasButton_Click(null));
            foreach (var mail in mails)
            {
                var task = fixture.Tasks.Items.Cast<TaskItem>().Single(t => t.Subject == mail.Subject);
                Assert.Equal("2_AGENDAS", task.Categories);
                Assert.Same(mail, task.Attachments.Single().Item);
                Assert.Equal("done", PathOf(mail));
            }
        }

        [Fact]
        public void ChoosingAProjectFromTheSharedMenuRunsThePendingActionForThatProject()
        {
            // Two project folders with unique names, so the menu has to list both and only the
            // chosen one may receive the task.
            var project = fixture.Tasks.Folders.Add("Project " + Guid.NewGuid());
            var other = fixture.Tasks.Folders.Add("Project " + Guid.NewGuid());
            var mail = fixture.NewMail();
            fixture.Select(mail);
            var menu = fixture.AddIn.ContextMenuStrip;

            // The menu is shown with ActionsButton_Click as its pending action; clicking a project
            // entry runs it for that project.
            menu.Show(Point.Empty, () => fixture.Ribbon.ActionsButton_Click(null));
            var entries = menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToList();
            Assert.Contains(project.Name, entries);
            Assert.Contains(other.Name, entries);
            WithoutMessageBox(() => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == project.Name).PerformClick());
            menu.Close();

            // The task lands in the chosen project's folder with the mail's subject and 3_ACTIONS,
            // and the mail moves below projects into a folder named after the project.
            var task = project.Items.Cast<TaskItem>().Single();
            Assert.Equal(mail.Subject, task.Subject);
            Assert.Equal("3_ACTIONS", task.Categories);
            Assert.Equal("projects/" + project.Name, PathOf(mail));
        }

        [Fact]
        public void TheRegionsDeleteButtonDeletesTheSelectedMail()
        {
            var mail = fixture.NewMail();
            fixture.Select(mail);
            WithoutMessageBox(() => fixture.RegionButton(mail, "DeleteButton").PerformClick());
            // A deleted mail reports a null Parent.
            Assert.Null(mail.Parent);
        }

        [Fact]
        public void SendAndWaitSendsTheOpenDraftAndMakesAWaitingForTaskWithIt()
        {
            var draft = (MailItem)fixture.Outlook.CreateItem(OlItemType.olMailItem);
            draft.Subject = "Draft " + Guid.NewGuid();
            draft.Display();
            // Nothing is selected, so the open draft is used: it is sent, ends in Sent Items, is
            // attached to a 5_WAITING FOR task, and its inspector is closed.
            WithoutMessageBox(() => fixture.Ribbon.SendAndWait4_Click(null));

            var task = fixture.Tasks.Items.Cast<TaskItem>().Single(t => t.Subject == draft.Subject);
            Assert.Equal("5_WAITING FOR", task.Categories);
            Assert.Same(draft, task.Attachments.Single().Item);
            Assert.True(draft.Sent);
            Assert.Equal("Sent Items", PathOf(draft));
            Assert.Null(fixture.Outlook.ActiveInspector());
        }

        [Fact]
        public void CopyLinkPutsTheSelectedMailsLinkOnTheClipboard()
        {
            var mail = fixture.NewMail();
            // The message ID carries +, = and &, so the link must escape it with
            // Uri.EscapeDataString; left unescaped, the & would split the id query parameter.
            var messageId = "<" + Guid.NewGuid().ToString("N") + "+a=b&c@example.com>";
            mail.PropertyAccessor.SetProperty(MessageIdSchema, messageId);
            fixture.Select(mail);
            WithoutMessageBox(() => fixture.Ribbon.GetUrlButton_Click(null));
            var inbox = fixture.Inbox;
            // The expected link holds the escaped message ID followed by the Inbox's EntryID and
            // StoreID as they are.
            Assert.Equal("http://localhost:11337/?id=" + Uri.EscapeDataString(messageId) + "&folderId=" + inbox.EntryID + "&storeId=" + inbox.StoreID, Clipboard.GetText());

            // The mail is still in the Inbox, so following the link finds it directly, with no
            // search of all folders, and opens it in an inspector.
            Assert.DoesNotContain("search all folders", Download(Clipboard.GetText()));
            Assert.Same(mail, fixture.Outlook.ActiveInspector().CurrentItem);
            // Closing with olSave leaves no inspector open for the tests that follow.
            fixture.Outlook.ActiveInspector().Close(OlInspectorClose.olSave);
        }

        [Fact]
        public void TheLinkServerDisplaysTheMailAndSearchesAllFoldersOnceItHasMoved()
        {
            var mail = fixture.NewMail();
            // The link names the Inbox and is reused unchanged after the mail moves, to reach the
            // fallback.
            var link = "http://localhost:11337/?id=" + Uri.EscapeDataString(mail.GetMessageId()) + "&folderId=" + fixture.Inbox.EntryID + "&storeId=" + fixture.Inbox.StoreID;

            var page = Download(link);
            Assert.Contains("Opening Mail with Message ID", page);
            Assert.DoesNotContain("search all folders", page);
            Assert.Same(mail, fixture.Outlook.ActiveInspector().CurrentItem);
            fixture.Outlook.ActiveInspector().Close(OlInspectorClose.olSave);

            // After the move, the folder in the link no longer holds the mail, so the server
            // searches all folders, still opens the mail and asks for the link to be updated.
            mail.Move(fixture.Inbox.Folders.Add("Archive " + Guid.NewGuid()));
            page = Download(link);
            Assert.Contains("I had to search all folders! Please update the link.", page);
            Assert.Same(mail, fixture.Outlook.ActiveInspector().CurrentItem);
            fixture.Outlook.ActiveInspector().Close(OlInspectorClose.olSave);

            // Folder and store IDs other than the mail's take the same search-all-folders path.
            page = Download("http://localhost:11337/?id=" + Uri.EscapeDataString(mail.GetMessageId()) + "&folderId=00AB&storeId=00CD");
            Assert.Contains("I had to search all folders! Please update the link.", page);
            Assert.Same(mail, fixture.Outlook.ActiveInspector().CurrentItem);
            fixture.Outlook.ActiveInspector().Close(OlInspectorClose.olSave);
        }
    }
}
