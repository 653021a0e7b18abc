namespace SharedState
{
    /// <summary>
    /// The book's date format and its store hub under the names that the fee report
    /// (SqliteReports.ReportBuilder) reads them by.
    /// </summary>
    static class Formats
    {
        public static object QqdIQTnT0V
        {
            get { return DatabaseUpdater.DatabaseMigrator.DataLoader; }
        }
    }
}
