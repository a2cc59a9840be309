/*
 * Checks the rules the jobs depend on: what a command does with no selection or with a selected
 * conversation, how UserDefaults saves and loads, and how the item extension methods treat tasks,
 * contacts and objects they don't recognise. Uses the same shared fixture as the job tests, and
 * catches message boxes with its timer helpers.
 */
using System.IO;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using static OutlookGTDHelper.Tests.AddInFixture;

namespace OutlookGTDHelper.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    [Collection("AddIn")]
    public class RuleTests
    {
        private readonly AddInFixture fixture;

        public RuleTests(AddInFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void WithNothingSelectedTheUserIsToldAndNothingMoves()
        {
            var mail = fixture.NewMail();
            fixture.Select();
            // The box caption is OutlookGTDHelper, which the fixture joins to the box text with a
            // colon.
            var boxes = CloseMessageBoxes(() => fixture.Ribbon.DoneButton_Click(null));
            Assert.Equal("OutlookGTDHelper: You have to select an item.", Assert.Single(boxes));
            Assert.Equal("Inbox", PathOf(mail));
        }

        [Fact]
        public void ASelectedConversationIsUsedOnlyWhenNoItemIsSelected()
        {
            var first = fixture.NewMail();
            var second = fixture.NewMail();
            // A conversation header selected on its own stands for all its mails, so both of them
            // move.
            fixture.Select(new ConversationHeader(first, second));
            WithoutMessageBox(() => fixture.Ribbon.DoneButton_Click(null));
            Assert.Equal("done", PathOf(first));
            Assert.Equal("done", PathOf(second));

            var inConversation = fixture.NewMail();
            var selected = fixture.NewMail();
            // When an item is selected next to a conversation, only the item is used, and the
            // conversation's mail stays in the Inbox.
            fixture.Select(new ConversationHeader(inConversation), selected);
            WithoutMessageBox(() => fixture.Ribbon.DoneButton_Click(null));
            Assert.Equal("Inbox", PathOf(inConversation));
            Assert.Equal("done", PathOf(selected));
        }

        [Fact]
        public void SavedSettingsLoadWithTheirChangesAndMissingOnesKeepTheirDefaults()
        {
            var path = Path.Combine(fixture.DataHome, "settings.xml");
            // Round trip: the changed fields survive a save and a load.
            new UserDefaults { DoneFolder = "archive", SomedayCategory = "later" }.Save<UserDefaults>(path);
            var loaded = PersistableObject.Load<UserDefaults>(path);
            Assert.Equal("archive", loaded.DoneFolder);
            Assert.Equal("later", loaded.SomedayCategory);

            // A file that names only InfoFolder still loads; fields it leaves out, such as
            // DoneFolder, keep their defaults.
            File.WriteAllText(path, "<UserDefaults><InfoFolder>reference</InfoFolder></UserDefaults>");
            loaded = PersistableObject.Load<UserDefaults>(path);
            Assert.Equal("reference", loaded.InfoFolder);
            Assert.Equal("done", loaded.DoneFolder);
            // A missing file throws instead of yielding defaults.
            Assert.Throws<FileNotFoundException>(() => PersistableObject.Load<UserDefaults>(path + ".missing"));
        }

        [Fact]
        public void TheItemHelpersWorkOnTasksAndContactsAndLeaveUnknownObjectsAlone()
        {
            var contact = (ContactItem)fixture.Outlook.CreateItem(OlItemType.olContactItem);
            contact.Subject = "Ada Lovelace";
            contact.UnRead = true;
            Assert.Equal("Ada Lovelace", contact.GetAnySubject());
            contact.SetUnread(false);
            Assert.False(contact.UnRead);

            var task = (TaskItem)fixture.Outlook.CreateItem(OlItemType.olTaskItem);
            task.Body = "Water the plants";
            // Typed as object so that Move and Delete go through the extension methods; on a
            // TaskItem variable, the type's own instance methods would win.
            object item = task;
            item.Move(fixture.Inbox);
            Assert.Equal("Inbox", PathOf(task));
            item.Delete();
            Assert.Null(task.Parent);
            // GetCurrentItemType reports in a box with an empty caption, naming the item type and
            // its body.
            Assert.Equal(new[] { ": The item is a task. The body is Water the plants." }, CloseMessageBoxes(() => item.GetCurrentItemType()));

            // A plain object matches no item type: its subject comes back empty, SetUnread, Move
            // and Delete must not throw, and the type report calls it unknown.
            var unknown = new object();
            Assert.Equal("", unknown.GetAnySubject());
            unknown.SetUnread(false);
            unknown.Move(fixture.Inbox);
            unknown.Delete();
            Assert.Equal(new[] { ": Item is unknown." }, CloseMessageBoxes(() => unknown.GetCurrentItemType()));
        }
    }
}
