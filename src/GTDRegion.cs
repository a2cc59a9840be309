/*
 * Defines an adjoining Outlook form region for items of the note message class: a strip of eight
 * 30-pixel icon buttons that file the current mail. The nested factory builds the region's
 * manifest, answers Outlook's per-item display question by raising FormRegionInitializing, and
 * creates a new GTDRegion wrapping each Outlook region it is given. When the region is shown,
 * seven action buttons get the add-in's shared context menu. Their clicks pass through
 * ProcessButtonClick, which checks the license and, with Shift held, hands the action to that
 * menu. The delete button skips that step and deletes directly.
 */
using Microsoft.Office.Tools.Outlook;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OutlookGTDHelper
{
    [ToolboxItem(false)]
    internal partial class GTDRegion : Microsoft.Office.Tools.Outlook.FormRegionBase
    {
        #region Form Region Factory

        [FormRegionMessageClass(FormRegionMessageClassAttribute.Note)]
        [FormRegionName("OutlookGTDHelper.GTDRegion")]
        public partial class GTDRegionFactory : Microsoft.Office.Tools.Outlook.IFormRegionFactory
        {
            // Occurs before the form region is initialized.
            // To prevent the form region from appearing, set e.Cancel to true.
            // Use e.OutlookItem to get a reference to the current Outlook item.
            private void GTDRegionFactory_FormRegionInitializing(object sender, Microsoft.Office.Tools.Outlook.FormRegionInitializingEventArgs e)
            {
            }

            /// <summary>
            /// Raised only from IsDisplayedForItem; the constructor subscribes the empty handler
            /// above, so once constructed the event is not null.
            /// </summary>
            public event Microsoft.Office.Tools.Outlook.FormRegionInitializingEventHandler FormRegionInitializing;

            [System.Diagnostics.DebuggerNonUserCode]
            public GTDRegionFactory()
            {
                // The manifest must exist before InitializeManifest fills it; the Manifest
                // property hands back this same instance.
                this._Manifest = Globals.Factory.CreateFormRegionManifest();
                GTDRegion.InitializeManifest(this._Manifest, Globals.Factory);
                this.FormRegionInitializing += new Microsoft.Office.Tools.Outlook.FormRegionInitializingEventHandler(this.GTDRegionFactory_FormRegionInitializing);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public Microsoft.Office.Tools.Outlook.FormRegionManifest Manifest
            {
                get
                {
                    return this._Manifest;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            Microsoft.Office.Tools.Outlook.IFormRegion Microsoft.Office.Tools.Outlook.IFormRegionFactory.CreateFormRegion(Microsoft.Office.Interop.Outlook.FormRegion formRegion)
            {
                // Each call wraps a fresh GTDRegion around Outlook's region object and links it
                // back to this factory through Factory.
                GTDRegion form = new GTDRegion(formRegion);
                form.Factory = this;
                return form;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            byte[] Microsoft.Office.Tools.Outlook.IFormRegionFactory.GetFormRegionStorage(object outlookItem, Microsoft.Office.Interop.Outlook.OlFormRegionMode formRegionMode, Microsoft.Office.Interop.Outlook.OlFormRegionSize formRegionSize)
            {
                throw new System.NotSupportedException();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            bool Microsoft.Office.Tools.Outlook.IFormRegionFactory.IsDisplayedForItem(object outlookItem, Microsoft.Office.Interop.Outlook.OlFormRegionMode formRegionMode, Microsoft.Office.Interop.Outlook.OlFormRegionSize formRegionSize)
            {
                // The args start with Cancel false, so handlers that leave it alone let the region
                // show; a handler that sets Cancel to true makes this return false and hides the
                // region for that item.
                if (this.FormRegionInitializing != null)
                {
                    Microsoft.Office.Tools.Outlook.FormRegionInitializingEventArgs cancelArgs = Globals.Factory.CreateFormRegionInitializingEventArgs(outlookItem, formRegionMode, formRegionSize, false);
                    this.FormRegionInitializing(this, cancelArgs);
                    return !cancelArgs.Cancel;
                }
                else
                {
                    return true;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            Microsoft.Office.Tools.Outlook.FormRegionKindConstants Microsoft.Office.Tools.Outlook.IFormRegionFactory.Kind
            {
                get
                {
                    // WindowsForms means the region's content is the control tree built in
                    // InitializeComponent.
                    return Microsoft.Office.Tools.Outlook.FormRegionKindConstants.WindowsForms;
                }
            }
        }

        #endregion

        // Occurs before the form region is displayed.
        // Use this.OutlookItem to get a reference to the current Outlook item.
        // Use this.OutlookFormRegion to get a reference to the form region.
        private void GTDRegion_FormRegionShowing(object sender, System.EventArgs e)
        {
            // Runs on every showing; all seven action buttons share the one ContextMenuStrip owned
            // by the add-in, while DeleteButton gets none.
            this.DoneButton.ContextMenuStrip = Globals.ThisAddIn.ContextMenuStrip;
            this.InfoButton.ContextMenuStrip = Globals.ThisAddIn.ContextMenuStrip;
            this.CurrentButton.ContextMenuStrip = Globals.ThisAddIn.ContextMenuStrip;
            this.ActionButton.ContextMenuStrip = Globals.ThisAddIn.ContextMenuStrip;
            this.AgendaButton.ContextMenuStrip = Globals.ThisAddIn.ContextMenuStrip;
            this.WaitingButton.ContextMenuStrip = Globals.ThisAddIn.ContextMenuStrip;
            this.SomedayButton.ContextMenuStrip = Globals.ThisAddIn.ContextMenuStrip;
        }

        // Occurs after the form region is closed.
        // Use this.OutlookItem to get a reference to the current Outlook item.
        // Use this.OutlookFormRegion to get a reference to the form region.
        private void GTDRegion_FormRegionClosed(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Common gate for the seven action buttons: process runs immediately, through the context
        /// menu, or not at all.
        /// </summary>
        private void ProcessButtonClick(Action process)
        {
            // A failed license check ends the click silently, before any menu is shown or action
            // run.
            if (!Globals.ThisAddIn.LicenseCheck())
                return;
            // Equality tests for Shift alone: Shift+Ctrl gives a different value, so such a click
            // falls to the else branch and runs process directly.
            if (Control.ModifierKeys == Keys.Shift)
            {
                // The menu opens at the mouse pointer and receives process wrapped as a
                // ContextMenuClickAction; the action is not run here.
                Globals.ThisAddIn.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position, new BlueContextMenuStrip.ContextMenuClickAction(delegate { process(); }));
            }
            else
            {
                process();
            }
        }

        /// <summary>
        /// Done and Info move the mail to a folder taken from UserDefaults; the five task buttons
        /// below instead call CreateTaskAndMoveToDone with a category.
        /// </summary>
        private void DoneButton_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(delegate
            {
                Globals.ThisAddIn.MoveMailToFolder(Globals.ThisAddIn.UserDefaults.DoneFolder);
            });
        }

        private void InfoButton_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(delegate
            {
                Globals.ThisAddIn.MoveMailToFolder(Globals.ThisAddIn.UserDefaults.InfoFolder);
            });
        }

        private void ActionButton_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(delegate
            {
                // The task buttons differ only in which UserDefaults category they pass.
                Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.ActionCategory);
            });
        }

        private void CurrentButton_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(delegate
            {
                Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.CurrentCategory);
            });
        }

        private void AgendaButton_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(delegate
            {
                Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.AgendaCategory);
            });
        }

        private void WaitingButton_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(delegate
            {
                Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.WaitingForCategory);
            });
        }

        private void SomedayButton_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(delegate
            {
                Globals.ThisAddIn.CreateTaskAndMoveToDone(Globals.ThisAddIn.UserDefaults.SomedayCategory);
            });
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // Skips ProcessButtonClick, so this button has no license check and no Shift menu.
            Globals.ThisAddIn.DeleteMail();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip; it is disposed only when called with disposing true,
            // and the base is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.SomedayButton = new System.Windows.Forms.Button();
            this.WaitingButton = new System.Windows.Forms.Button();
            this.AgendaButton = new System.Windows.Forms.Button();
            this.ActionButton = new System.Windows.Forms.Button();
            this.CurrentButton = new System.Windows.Forms.Button();
            this.InfoButton = new System.Windows.Forms.Button();
            this.DoneButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // DeleteButton
            // 
            this.DeleteButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.close_2_icon;
            this.DeleteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DeleteButton.Location = new System.Drawing.Point(4, 4);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(30, 30);
            this.DeleteButton.TabIndex = 7;
            this.toolTip.SetToolTip(this.DeleteButton, "Delete");
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // SomedayButton
            // 
            this.SomedayButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.laboratory_icon;
            this.SomedayButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SomedayButton.Location = new System.Drawing.Point(256, 4);
            this.SomedayButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.SomedayButton.Name = "SomedayButton";
            this.SomedayButton.Size = new System.Drawing.Size(30, 30);
            this.SomedayButton.TabIndex = 6;
            this.toolTip.SetToolTip(this.SomedayButton, "Create someday task");
            this.SomedayButton.UseVisualStyleBackColor = true;
            this.SomedayButton.Click += new System.EventHandler(this.SomedayButton_Click);
            // 
            // WaitingButton
            // 
            this.WaitingButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.clock_icon;
            this.WaitingButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.WaitingButton.Location = new System.Drawing.Point(220, 4);
            this.WaitingButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.WaitingButton.Name = "WaitingButton";
            this.WaitingButton.Size = new System.Drawing.Size(30, 30);
            this.WaitingButton.TabIndex = 5;
            this.toolTip.SetToolTip(this.WaitingButton, "Create waiting4 task");
            this.WaitingButton.UseVisualStyleBackColor = true;
            this.WaitingButton.Click += new System.EventHandler(this.WaitingButton_Click);
            // 
            // AgendaButton
            // 
            this.AgendaButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.Graphicloads_100_Flat_Contact;
            this.AgendaButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AgendaButton.Location = new System.Drawing.Point(184, 4);
            this.AgendaButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.AgendaButton.Name = "AgendaButton";
            this.AgendaButton.Size = new System.Drawing.Size(30, 30);
            this.AgendaButton.TabIndex = 4;
            this.toolTip.SetToolTip(this.AgendaButton, "Create agenda task");
            this.AgendaButton.UseVisualStyleBackColor = true;
            this.AgendaButton.Click += new System.EventHandler(this.AgendaButton_Click);
            // 
            // ActionButton
            // 
            this.ActionButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.Graphicloads_100_Flat_Addition;
            this.ActionButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ActionButton.Location = new System.Drawing.Point(148, 4);
            this.ActionButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.ActionButton.Name = "ActionButton";
            this.ActionButton.Size = new System.Drawing.Size(30, 30);
            this.ActionButton.TabIndex = 3;
            this.toolTip.SetToolTip(this.ActionButton, "Create action task");
            this.ActionButton.UseVisualStyleBackColor = true;
            this.ActionButton.Click += new System.EventHandler(this.ActionButton_Click);
            // 
            // CurrentButton
            // 
            this.CurrentButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.favourite_2_icon;
            this.CurrentButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CurrentButton.Location = new System.Drawing.Point(112, 4);
            this.CurrentButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.CurrentButton.Name = "CurrentButton";
            this.CurrentButton.Size = new System.Drawing.Size(30, 30);
            this.CurrentButton.TabIndex = 2;
            this.toolTip.SetToolTip(this.CurrentButton, "Create current high prio task");
            this.CurrentButton.UseVisualStyleBackColor = true;
            this.CurrentButton.Click += new System.EventHandler(this.CurrentButton_Click);
            // 
            // InfoButton
            // 
            this.InfoButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.Graphicloads_100_Flat_Info;
            this.InfoButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.InfoButton.Location = new System.Drawing.Point(76, 4);
            this.InfoButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.InfoButton.Name = "InfoButton";
            this.InfoButton.Size = new System.Drawing.Size(30, 30);
            this.InfoButton.TabIndex = 1;
            this.toolTip.SetToolTip(this.InfoButton, "Move to \"info\"");
            this.InfoButton.UseVisualStyleBackColor = true;
            this.InfoButton.Click += new System.EventHandler(this.InfoButton_Click);
            // 
            // DoneButton
            // 
            this.DoneButton.BackgroundImage = global::OutlookGTDHelper.Properties.Resources.check_icon;
            this.DoneButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DoneButton.Location = new System.Drawing.Point(40, 4);
            this.DoneButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(30, 30);
            this.DoneButton.TabIndex = 0;
            this.toolTip.SetToolTip(this.DoneButton, "Move to \"done\"");
            this.DoneButton.UseVisualStyleBackColor = true;
            this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // GTDRegion
            // 
            this.FormRegionShowing += new System.EventHandler(this.GTDRegion_FormRegionShowing);
            this.FormRegionClosed += new System.EventHandler(this.GTDRegion_FormRegionClosed);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.SomedayButton);
            this.Controls.Add(this.WaitingButton);
            this.Controls.Add(this.AgendaButton);
            this.Controls.Add(this.ActionButton);
            this.Controls.Add(this.CurrentButton);
            this.Controls.Add(this.InfoButton);
            this.Controls.Add(this.DoneButton);
            this.Name = "GTDRegion";
            this.Size = new System.Drawing.Size(291, 39);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Called once per factory from its constructor, on the manifest the factory keeps.
        /// </summary>
        private static void InitializeManifest(FormRegionManifest manifest, Factory factory)
        {
            manifest.FormRegionName = "GTD";
            // Adjoining places the region beneath the item's content instead of replacing it.
            manifest.FormRegionType = Microsoft.Office.Tools.Outlook.FormRegionType.Adjoining;
            // Both inspector flags are off, so the region does not appear in compose or read
            // windows; the manifest's other display settings keep their defaults.
            manifest.ShowInspectorCompose = false;
            manifest.ShowInspectorRead = false;
        }
    }
}
