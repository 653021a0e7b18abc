namespace DatabaseAccess
{
    /// <summary>
    /// The bill choices of the flow dialogs (generate, print, e-mail and a fourth one that no
    /// dialog sets yet), kept for each dialog under its own key as four True/False words; a
    /// dialog that never saved them starts with all four off.
    /// </summary>
    partial class SettingsStore
    {
        void LoadChoices(string key, out bool generate, out bool print, out bool email, out bool fourth)
        {
            string[] choices = GetSettings().ContainsKey(key) ? GetSettings()[key].Split(',') : new[] { "False", "False", "False", "False" };
            generate = bool.Parse(choices[0]);
            print = bool.Parse(choices[1]);
            email = bool.Parse(choices[2]);
            fourth = bool.Parse(choices[3]);
        }

        void SaveChoices(string key, bool generate, bool print, bool email, bool fourth)
        {
            SetValue(key, string.Join(",", generate, print, email, fourth));
        }

        // The month's bill (FormFlowBill).
        public void LoadWindowState(out bool generate, out bool print, out bool email, out bool fourth)
        {
            LoadChoices("billchoices", out generate, out print, out email, out fourth);
        }

        public void SaveWindowState(bool generate, bool print, bool email, bool fourth)
        {
            SaveChoices("billchoices", generate, print, email, fourth);
        }

        // The cash flow (FormFlowCash).
        public void LoadSortState(out bool generate, out bool print, out bool email, out bool fourth)
        {
            LoadChoices("cashchoices", out generate, out print, out email, out fourth);
        }

        public void QueueBill(bool generate, bool print, bool email, bool fourth)
        {
            SaveChoices("cashchoices", generate, print, email, fourth);
        }

        // The credit entry (FormFlowCredit).
        public void LoadLayoutState(out bool generate, out bool print, out bool email, out bool fourth)
        {
            LoadChoices("creditchoices", out generate, out print, out email, out fourth);
        }

        public void SaveLayoutState(bool generate, bool print, bool email, bool fourth)
        {
            SaveChoices("creditchoices", generate, print, email, fourth);
        }

        // The credit's revert (FormFlowCreditRevert).
        public void LoadFilterState(out bool generate, out bool print, out bool email, out bool fourth)
        {
            LoadChoices("revertchoices", out generate, out print, out email, out fourth);
        }

        public void SaveFilterState(bool generate, bool print, bool email, bool fourth)
        {
            SaveChoices("revertchoices", generate, print, email, fourth);
        }
    }
}
