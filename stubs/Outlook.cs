// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook). Outlook is the host
// program and can't run here: this keeps an in-memory mailbox and holds only the members that the
// add-in, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Application owns one NameSpace, whose single Store builds a Mailbox root with four default
    /// folders, plus one Explorer and the open inspectors. The active window moves between these as
    /// Display opens an inspector, Close or Send closes it, and Explorer.Activate takes focus back.
    /// Each folder keeps its items in a plain list, and PutInto moves an item from one list to
    /// another; Move, Delete, Save, Copy and Send all go through it.
    /// </summary>
    public enum OlDefaultFolders { olFolderSentMail = 5, olFolderInbox = 6, olFolderTasks = 13, olFolderDrafts = 16 }

    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3 }

    public enum OlInspectorClose { olSave = 0 }

    public enum OlSelectionContents { olConversationHeaders = 1 }

    public enum OlFormRegionMode { olFormRegionRead = 0, olFormRegionCompose = 1, olFormRegionPreview = 2 }

    public enum OlFormRegionSize { olFormRegionTypeSeparate = 0, olFormRegionTypeAdjoining = 1 }

    public class Application
    {
        private readonly Explorer explorer;
        private readonly List<Inspector> inspectors = new List<Inspector>();
        private object activeWindow;

        /// <summary>
        /// A new session has one default store with Inbox, Tasks, Drafts and Sent Items.
        /// </summary>
        public Application()
        {
            Session = new NameSpace();
            explorer = new Explorer(this);
            activeWindow = explorer;
        }

        public NameSpace Session { get; }

        public NameSpace GetNamespace(string type)
        {
            return Session;
        }

        public Explorer ActiveExplorer()
        {
            return explorer;
        }

        public Inspector ActiveInspector()
        {
            return inspectors.LastOrDefault();
        }

        public object ActiveWindow()
        {
            return activeWindow;
        }

        public object CreateItem(OlItemType itemType)
        {
            switch (itemType)
            {
                case OlItemType.olMailItem: return new MailItem(this);
                case OlItemType.olTaskItem: return new TaskItem(this);
                case OlItemType.olContactItem: return new ContactItem(this);
                default: return new AppointmentItem(this);
            }
        }

        internal void Open(OutlookItem item)
        {
            var inspector = new Inspector(this, item);
            inspectors.Add(inspector);
            activeWindow = inspector;
            // Display opens no window here: it records an inspector, makes it active and prints
            // the subject.
            Console.WriteLine("Displayed: " + item.Subject);
        }

        internal void Close(Inspector inspector)
        {
            inspectors.Remove(inspector);
            activeWindow = explorer;
        }

        internal void Activate(object window)
        {
            activeWindow = window;
        }

        internal void CloseInspectorsOf(OutlookItem item)
        {
            foreach (var inspector in inspectors.Where(i => i.CurrentItem == item).ToList())
            {
                Close(inspector);
            }
        }
    }

    public class NameSpace
    {
        internal NameSpace()
        {
            Stores = new Stores { new Store() };
        }

        public Stores Stores { get; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return Stores[0].GetDefaultFolder(folderType);
        }

        public MAPIFolder GetFolderFromID(string entryIDFolder, object entryIDStore)
        {
            var folder = Stores.Where(s => s.StoreID == (string)entryIDStore).Select(s => s.Root.Find(entryIDFolder)).FirstOrDefault();
            if (folder == null)
            {
                throw new COMException("The folder " + entryIDFolder + " is not in the store.");
            }
            return folder;
        }
    }

    public class Stores : Collection<Store>
    {
    }

    public class Store
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> defaultFolders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        internal Store()
        {
            Root = new MAPIFolder(this, "Mailbox", null);
            defaultFolders[OlDefaultFolders.olFolderInbox] = Root.Folders.Add("Inbox");
            defaultFolders[OlDefaultFolders.olFolderTasks] = Root.Folders.Add("Tasks");
            defaultFolders[OlDefaultFolders.olFolderDrafts] = Root.Folders.Add("Drafts");
            defaultFolders[OlDefaultFolders.olFolderSentMail] = Root.Folders.Add("Sent Items");
        }

        internal MAPIFolder Root { get; }

        public string StoreID { get; } = NewEntryID();

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            if (!defaultFolders.TryGetValue(folderType, out var folder))
            {
                throw new COMException("The store has no default folder " + folderType + ".");
            }
            return folder;
        }

        internal static string NewEntryID()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(Store store, string name, MAPIFolder parent)
        {
            Store = store;
            Name = name;
            Parent = parent;
            Folders = new Folders(this);
        }

        internal Store Store { get; }

        public string Name { get; }

        public string EntryID { get; } = Store.NewEntryID();

        public string StoreID => Store.StoreID;

        public dynamic Parent { get; }

        public Folders Folders { get; }

        public Items Items { get; } = new Items();

        internal MAPIFolder Find(string entryID)
        {
            return EntryID == entryID ? this : Folders.Cast<MAPIFolder>().Select(f => f.Find(entryID)).FirstOrDefault(f => f != null);
        }
    }

    public class Folders : IEnumerable
    {
        private readonly MAPIFolder owner;
        private readonly List<MAPIFolder> folders = new List<MAPIFolder>();

        internal Folders(MAPIFolder owner)
        {
            this.owner = owner;
        }

        public int Count => folders.Count;

        /// <summary>
        /// Throws when there is no folder of that name, as Outlook does.
        /// </summary>
        public MAPIFolder this[string name]
        {
            get
            {
                var folder = folders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (folder == null)
                {
                    throw new COMException("The folder " + name + " does not exist.");
                }
                return folder;
            }
        }

        /// <summary>
        /// The type argument is ignored, whereas Outlook gives the new folder that default item
        /// type.
        /// </summary>
        public MAPIFolder Add(string name, object type = null)
        {
            var folder = new MAPIFolder(owner.Store, name, owner);
            folders.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator()
        {
            return folders.ToList().GetEnumerator();
        }
    }

    public class Items : IEnumerable
    {
        internal readonly List<OutlookItem> List = new List<OutlookItem>();

        public int Count => List.Count;

        /// <summary>
        /// Understands the DASL filter @SQL="schema" = 'value' ('' stands for a quote) and returns
        /// the first item whose property holds that value, else null.
        /// </summary>
        public object Find(string filter)
        {
            var match = Regex.Match(filter, "^@SQL=\"(?<schema>[^\"]+)\" = '(?<value>(?:[^']|'')*)'$");
            if (!match.Success)
            {
                throw new COMException("Cannot parse the condition " + filter + ".");
            }
            var value = match.Groups["value"].Value.Replace("''", "'");
            return List.FirstOrDefault(i => i.PropertyAccessor.Properties.TryGetValue(match.Groups["schema"].Value, out var v) && Equals(v, value));
        }

        public IEnumerator GetEnumerator()
        {
            return List.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// What the item types share in this stand-in; Outlook's own types have no common base.
    /// </summary>
    public abstract class OutlookItem
    {
        private MAPIFolder folder;

        internal OutlookItem(Application application, string messageClass)
        {
            Application = application;
            MessageClass = messageClass;
        }

        internal Application Application { get; }

        public string EntryID { get; private set; } = Store.NewEntryID();

        public string MessageClass { get; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public string Categories { get; set; }

        public bool UnRead { get; set; }

        public dynamic Parent => folder;

        public PropertyAccessor PropertyAccessor { get; private set; } = new PropertyAccessor();

        public Attachments Attachments { get; private set; } = new Attachments();

        internal virtual OlDefaultFolders DefaultFolder => OlDefaultFolders.olFolderDrafts;

        public object Move(MAPIFolder destFldr)
        {
            PutInto(destFldr);
            return this;
        }

        public void Delete()
        {
            // Delete takes the item out of every folder rather than moving it to Deleted Items,
            // which this store lacks.
            PutInto(null);
        }

        /// <summary>
        /// An item that is in no folder goes into its default folder.
        /// </summary>
        public void Save()
        {
            if (folder == null)
            {
                // Tasks go to Tasks and every other item goes to Drafts, contacts and appointments
                // included, since the store has no Contacts or Calendar folder.
                PutInto(Application.Session.GetDefaultFolder(DefaultFolder));
            }
        }

        public object Copy()
        {
            var copy = (OutlookItem)MemberwiseClone();
            // The copy gets a new EntryID and no properties or attachments, and it lands in the
            // source's folder; Outlook's copy keeps the properties and attachments.
            copy.EntryID = Store.NewEntryID();
            copy.PropertyAccessor = new PropertyAccessor();
            copy.Attachments = new Attachments();
            copy.folder = null;
            copy.PutInto(folder);
            return copy;
        }

        public void Display(object modal = null)
        {
            Application.Open(this);
        }

        internal void PutInto(MAPIFolder target)
        {
            folder?.Items.List.Remove(this);
            folder = target;
            folder?.Items.List.Add(this);
        }
    }

    public class MailItem : OutlookItem
    {
        internal MailItem(Application application) : base(application, "IPM.Note")
        {
        }

        public bool Sent { get; private set; }

        /// <summary>
        /// Marks the mail sent, closes its inspector and moves it to Sent Items.
        /// </summary>
        public void Send()
        {
            Sent = true;
            Application.CloseInspectorsOf(this);
            PutInto(Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail));
        }
    }

    public class TaskItem : OutlookItem
    {
        internal TaskItem(Application application) : base(application, "IPM.Task")
        {
        }

        internal override OlDefaultFolders DefaultFolder => OlDefaultFolders.olFolderTasks;
    }

    public class ContactItem : OutlookItem
    {
        internal ContactItem(Application application) : base(application, "IPM.Contact")
        {
        }
    }

    public class AppointmentItem : OutlookItem
    {
        internal AppointmentItem(Application application) : base(application, "IPM.Appointment")
        {
        }
    }

    public class MeetingItem : OutlookItem
    {
        internal MeetingItem(Application application) : base(application, "IPM.Schedule.Meeting.Request")
        {
        }
    }

    public class PropertyAccessor
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object GetProperty(string schemaName)
        {
            if (!Properties.TryGetValue(schemaName, out var value))
            {
                throw new COMException("The property " + schemaName + " is unknown or cannot be found.");
            }
            return value;
        }

        /// <summary>
        /// Sets a property by its schema name, also one that only the host writes, such as the
        /// internet message ID.
        /// </summary>
        public void SetProperty(string schemaName, object value)
        {
            Properties[schemaName] = value;
        }
    }

    public class Attachments : Collection<Attachment>
    {
        /// <summary>
        /// Attaches an item, keeping it and its subject.
        /// </summary>
        public Attachment Add(object source, object type, object position, object displayName)
        {
            // Type, position and display name are ignored: the attachment holds a reference to the
            // source and takes its subject, or null for a non-item.
            var attachment = new Attachment(source, (source as OutlookItem)?.Subject);
            Add(attachment);
            return attachment;
        }
    }

    public class Attachment
    {
        internal Attachment(object item, string displayName)
        {
            Item = item;
            DisplayName = displayName;
        }

        public object Item { get; }

        public string DisplayName { get; }
    }

    public class Inspector
    {
        private readonly Application application;

        internal Inspector(Application application, object currentItem)
        {
            this.application = application;
            CurrentItem = currentItem;
        }

        public object CurrentItem { get; }

        public void Close(OlInspectorClose saveMode)
        {
            ((OutlookItem)CurrentItem).Save();
            // Saves whatever the save mode, then makes the explorer active again even while
            // another inspector stays open.
            application.Close(this);
        }
    }

    public class Explorer
    {
        private readonly List<object> selected = new List<object>();
        private readonly Application application;

        internal Explorer(Application application)
        {
            this.application = application;
        }

        public NameSpace Session => application.Session;

        public Selection Selection => new Selection(selected, false);

        /// <summary>
        /// The reply being written in the reading pane, if any.
        /// </summary>
        public object ActiveInlineResponse { get; set; }

        /// <summary>
        /// Makes this explorer the application's active window, as a click into Outlook's main window does.
        /// </summary>
        public void Activate()
        {
            application.Activate(this);
        }

        public void AddToSelection(object item)
        {
            selected.Add(item);
        }

        public void ClearSelection()
        {
            selected.Clear();
        }
    }

    /// <summary>
    /// Selected conversation headers count only under GetSelection(olConversationHeaders).
    /// </summary>
    public class Selection : IEnumerable
    {
        private readonly List<object> selected;
        private readonly bool headers;

        internal Selection(List<object> selected, bool headers)
        {
            this.selected = selected;
            this.headers = headers;
        }

        /// <summary>
        /// With [mail, header] selected, Count is 1 by default and 1 under
        /// GetSelection(olConversationHeaders), each view seeing only its own kind.
        /// </summary>
        private List<object> Chosen => selected.Where(o => o is ConversationHeader == headers).ToList();

        public int Count => Chosen.Count;

        public Selection GetSelection(OlSelectionContents selectionContents)
        {
            return new Selection(selected, selectionContents == OlSelectionContents.olConversationHeaders);
        }

        public IEnumerator GetEnumerator()
        {
            return Chosen.GetEnumerator();
        }
    }

    public class ConversationHeader
    {
        private readonly object[] items;

        public ConversationHeader(params object[] items)
        {
            this.items = items;
        }

        public SimpleItems GetItems()
        {
            return new SimpleItems(items);
        }
    }

    public class SimpleItems
    {
        private readonly object[] items;

        internal SimpleItems(object[] items)
        {
            this.items = items;
        }

        public int Count => items.Length;

        /// <summary>
        /// One-based, as Outlook's collections are.
        /// </summary>
        public object this[int index] => items[index - 1];
    }

    public sealed class FormRegion
    {
        internal FormRegion()
        {
        }
    }
}
