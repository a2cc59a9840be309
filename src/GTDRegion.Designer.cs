namespace OutlookGTDHelper
{
    partial class GTDRegion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GTDRegion(Microsoft.Office.Interop.Outlook.FormRegion formRegion)
            : base(Globals.Factory, formRegion)
        {
            this.InitializeComponent();
        }

        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button SomedayButton;
        private System.Windows.Forms.Button WaitingButton;
        private System.Windows.Forms.Button AgendaButton;
        private System.Windows.Forms.Button ActionButton;
        private System.Windows.Forms.Button CurrentButton;
        private System.Windows.Forms.Button InfoButton;
        private System.Windows.Forms.Button DoneButton;
        private System.Windows.Forms.ToolTip toolTip;

        public partial class GTDRegionFactory
        {
            private Microsoft.Office.Tools.Outlook.FormRegionManifest _Manifest;
        }
    }
}
