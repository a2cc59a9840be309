/*
 * Supplies Outlook's ribbon XML and handles the ribbon's button callbacks. GetCustomUI picks an
 * embedded XML resource by ribbon ID through GetResourceText, and the ribbon then calls
 * Ribbon_Load and the click handlers by name. Most click handlers wrap a call on Globals.ThisAddIn
 * in ProcessButtonClick, which either runs it at once or, with Shift held, passes it to the
 * add-in's context menu instead. The category and folder names come from
 * Globals.ThisAddIn.UserDefaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using OutlookGTDHelper.Properties;
using Office = Microsoft.Office;

namespace OutlookGTDHelper
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MainRibbon : IRibbonExtensibility
    {
        /// <summary>
        /// Kept from Ribbon_Load, which the ribbon calls once its XML has loaded.
        /// </summary>
        private Office.Core.IRibbonUI ribbon;

        #region Public Methods

        public MainRibbon()
        {
        }

        /// <summary>
        /// Looks the name up in the project resources; a name with no resource yields null, and a
        /// resource that is not an image makes the cast throw InvalidCastException.
        /// </summary>
        public Bitmap GetImage(string imageName)
        {
            return (Bitmap)Resources.ResourceManager.GetObject(imageName);
        }

        /// <summary>
        /// The check is exact equality, so Shift together with Ctrl or Alt does not match and the
        /// action runs straight away. With Shift alone, the action is not run here but handed to
        /// the menu's Show call at the cursor.
        /// </summary>
        private void ProcessButtonClick(Action process)
        {
            //chech if the SHIFT key is pressed
            if (Control.ModifierKeys == Keys.Shift)
            {
                //display context menu at curor position
                Globals.ThisAddIn.ContextMenuStrip.Show(Cursor.Position, () =>
                {
                    //perform specified action (e.g. set category)
                    process();
                });
            }
            else
            {
                //otherwise perform specified action (e.g. set category)
                process();
            }
        }

        #endregion

        #region IRibbonExtensibility Members

        /// <summary>
        /// Explorer windows, compose windows and read windows each get their own XML. Any other ID
        /// gets an empty string, so no custom ribbon appears for it. A missing resource makes
        /// GetResourceText return null, which is passed back as is.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            var returnValue = string.Empty;
            if (ribbonID == "Microsoft.Outlook.Explorer")
            {
                returnValue = GetResourceText("OutlookGTDHelper.MainRibbon.xml");
            }
            else if (ribbonID == "Microsoft.Outlook.Mail.Compose")
            {
                returnValue = GetResourceText("OutlookGTDHelper.SendMailRibbon.xml");
            }
            else if (ribbonID == "Microsoft.Outlook.Mail.Read")
            {
                returnValue = GetResourceText("OutlookGTDHelper.ReadMailRibbon.xml");
            }

            return returnValue;
        }

        #endregion

        #region Ribbon Callbacks

        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            ribbon = ribbonUI;
        }

        public void ActionsButton_Click(Office.Core.IRibbonControl control)
        {
            // The category buttons differ only in which UserDefaults category they pass, e.g.
            // ActionCategory here, AgendaCategory, WaitingForCategory, SomedayCategory and
            // CurrentCategory below.
            ProcessButtonClick(() => { Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.ActionCategory); });
        }

        public void AgendasButton_Click(Office.Core.IRibbonControl control)
        {
            ProcessButtonClick(() => { Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.AgendaCategory); });
        }

        public void Waiting4Button_Click(Office.Core.IRibbonControl control)
        {
            ProcessButtonClick(() => { Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.WaitingForCategory); });
        }

        public void SomedayButton_Click(Office.Core.IRibbonControl control)
        {
            ProcessButtonClick(() => { Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.SomedayCategory); });
        }

        public void DoneButton_Click(Office.Core.IRibbonControl control)
        {
            // Done and info move the mail to a folder named in UserDefaults instead of creating a
            // task.
            ProcessButtonClick(() => { Globals.ThisAddIn.MoveMailToFolder(Globals.ThisAddIn.UserDefaults.DoneFolder); });
        }

        public void DeleteButton_Click(Office.Core.IRibbonControl control)
        {
            // Delete does not go through ProcessButtonClick, so holding Shift has no effect here.
            Globals.ThisAddIn.DeleteMail();
        }

        public void info_Click(Office.Core.IRibbonControl control)
        {
            ProcessButtonClick(() => { Globals.ThisAddIn.MoveMailToFolder(Globals.ThisAddIn.UserDefaults.InfoFolder); });
        }

        public void CurrentButton_Click(Office.Core.IRibbonControl control)
        {
            ProcessButtonClick(() => { Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.CurrentCategory); });
        }

        public void SendAndWait4_Click(Office.Core.IRibbonControl control)
        {
            // Uses the same waiting-for category as Waiting4Button_Click, but goes through the
            // send path.
            ProcessButtonClick(() => { Globals.ThisAddIn.SendMailAndCreateTask(Globals.ThisAddIn.UserDefaults.WaitingForCategory); });
        }

        public void GetUrlButton_Click(Office.Core.IRibbonControl control)
        {
            // Like delete, this bypasses ProcessButtonClick and ignores Shift.
            Globals.ThisAddIn.CopyUrlToClipboard();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Compares names ignoring case, so "outlookgtdhelper.mainribbon.xml" also matches. Returns
        /// the full text of the first match, or null when no manifest resource name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            var resourceNames = asm.GetManifestResourceNames();
            for (var i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (System.IO.StreamReader resourceReader = new System.IO.StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }


        #endregion
    }
}
