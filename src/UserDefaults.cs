/*
 * Holds default folder names and category labels for the ribbon actions. Because these are public
 * fields, XmlSerializer reads and writes them, so a saved file can override them.
 */
using System;

namespace OutlookGTDHelper
{
    [Serializable]
    public class UserDefaults : PersistableObject
    {
        public string DoneFolder = "done";
        public string InfoFolder = "info";
        public string ProjectsFolder = "projects";
        public string CurrentCategory = "1_CURRENT";
        public string ActionCategory = "3_ACTIONS";
        public string AgendaCategory = "2_AGENDAS";
        public string WaitingForCategory = "5_WAITING FOR";
        public string SomedayCategory = "6_SOMEDAY";
    }
}
