/*
 * Extension methods that apply one operation to an Outlook item passed as a plain object. Each
 * dispatching method tests the object against MailItem, ContactItem, AppointmentItem, TaskItem and
 * MeetingItem in that order and calls the member on the first match. Any other type falls through
 * without effect: Move, Delete and SetUnread do nothing, and GetAnySubject returns an empty
 * string. GetMessageId reads a MAPI property through PropertyAccessor, and GetCurrentItemType
 * reports the item's type in a message box.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace OutlookGTDHelper
{
    public static class OutlookExtensions
    {
        /// <summary>
        /// Callback signature that takes one MAPIFolder and returns a bool.
        /// </summary>
        public delegate bool FolderAction(Microsoft.Office.Interop.Outlook.MAPIFolder folder);


        public static string GetMessageId(this MailItem mailItem)
        {
            // The property is addressed by its MAPI proptag schema name and read back as a string.
            string messageIdSchema = "http://schemas.microsoft.com/mapi/proptag/0x1035001F";
            return (string)mailItem.PropertyAccessor.GetProperty(messageIdSchema);
        }
        //logic for all Outlook.Object to be moved to folder
        public static void Move(this Object curObject, MAPIFolder targetFolder)
        {
            // Move is called through each item's own interface, so every supported type needs its
            // own branch.
            try
            {
                // Mail Item
                if (curObject is MailItem)
                {
                    var curItem = curObject as MailItem;
                    // The object that Move returns is not kept, so the caller still holds the
                    // reference it passed in.
                    curItem.Move(targetFolder);
                }
                else if (curObject is ContactItem)
                {
                    var curItem = curObject as ContactItem;
                    curItem.Move(targetFolder);
                }
                else if (curObject is AppointmentItem)
                {
                    var curItem = curObject as AppointmentItem;
                    curItem.Move(targetFolder);
                }
                else if (curObject is TaskItem)
                {
                    var curItem = curObject as TaskItem;
                    curItem.Move(targetFolder);
                }
                else if (curObject is MeetingItem)
                {
                    var curItem = curObject as MeetingItem;
                    curItem.Move(targetFolder);
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Uses the same type dispatch as Move; an item of any other type is left in place.
        /// </summary>
        public static void Delete(this Object curObject)
        {
            try
            {
                // Mail Item
                if (curObject is MailItem)
                {
                    var curItem = curObject as MailItem;
                    curItem.Delete();
                }
                else if (curObject is ContactItem)
                {
                    var curItem = curObject as ContactItem;
                    curItem.Delete();
                }
                else if (curObject is AppointmentItem)
                {
                    var curItem = curObject as AppointmentItem;
                    curItem.Delete();
                }
                else if (curObject is TaskItem)
                {
                    var curItem = curObject as TaskItem;
                    curItem.Delete();
                }
                else if (curObject is MeetingItem)
                {
                    var curItem = curObject as MeetingItem;
                    curItem.Delete();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Starts from an empty string, so an unrecognised type returns "" rather than null or an
        /// exception.
        /// </summary>
        public static string GetAnySubject(this Object curObject)
        {
            var retVal = "";
            try
            {
                // Mail Item
                if (curObject is MailItem)
                {
                    var curItem = curObject as MailItem;
                    retVal = curItem.Subject;
                }
                else if (curObject is ContactItem)
                {
                    var curItem = curObject as ContactItem;
                    // Contacts are read through their Subject property, like every other type
                    // here.
                    retVal = curItem.Subject;
                }
                else if (curObject is AppointmentItem)
                {
                    var curItem = curObject as AppointmentItem;
                    retVal = curItem.Subject;
                }
                else if (curObject is TaskItem)
                {
                    var curItem = curObject as TaskItem;
                    retVal = curItem.Subject;
                }
                else if (curObject is MeetingItem)
                {
                    var curItem = curObject as MeetingItem;
                    retVal = curItem.Subject;
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return retVal;
        }

        /// <summary>
        /// Builds a description of the item and shows it in a message box; nothing is returned.
        /// Mail and contact items are also opened in their own window before the box appears; other
        /// types are not.
        /// </summary>
        public static void GetCurrentItemType(this Object selObject)
        {
            var retVal = "Item is unknown.";
            
            try
            {
                // Mail Item
                if (selObject is MailItem)
                {
                    var myItem = selObject as MailItem;
                    retVal = "The item is an e-mail message. The subject is " + myItem.Subject + ".";
                    myItem.Display(false);
                }

                // Contact Item
                else if (selObject is ContactItem)
                {
                    var myItem = selObject as ContactItem;
                    retVal = "The item is a contact. The full name is " + myItem.Subject + ".";
                    myItem.Display(false);
                }

                // Appointment Item
                else if (selObject is AppointmentItem)
                {
                    var myItem = selObject as AppointmentItem;
                    retVal = "The item is an appointment. The subject is " + myItem.Subject + ".";
                }
                // Task Item
                else if (selObject is TaskItem)
                {
                    var myItem = selObject as TaskItem;
                    // Task items are described by their Body, not their Subject.
                    retVal = "The item is a task. The body is " + myItem.Body + ".";
                }

                // Meeting Item 
                else if (selObject is MeetingItem)
                {
                    var myItem = selObject as MeetingItem;
                    retVal = "The item is a meeting item. The subject is " + myItem.Subject + ".";
                }
            }
            catch (System.Exception e)
            {
                // Unlike the other methods here, an exception is not rethrown; its message is
                // shown in the box in place of the description.
                retVal = e.Message;
            }
            MessageBox.Show(retVal);
        }

        /// <summary>
        /// Sets the read flag on any of the five item types; for example, false marks the item as
        /// read. Other types are ignored.
        /// </summary>
        public static void SetUnread(this Object curObject, bool value)
        {
            try
            {
                // Mail Item
                if (curObject is MailItem)
                {
                    var curItem = curObject as MailItem;
                    curItem.UnRead = value;
                }
                else if (curObject is ContactItem)
                {
                    var curItem = curObject as ContactItem;
                    curItem.UnRead = value;
                }
                else if (curObject is AppointmentItem)
                {
                    var curItem = curObject as AppointmentItem;
                    curItem.UnRead = value;
                }
                else if (curObject is TaskItem)
                {
                    var curItem = curObject as TaskItem;
                    curItem.UnRead = value;
                }
                else if (curObject is MeetingItem)
                {
                    var curItem = curObject as MeetingItem;
                    curItem.UnRead = value;
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
    }
}
