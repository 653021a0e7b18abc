namespace IxneRen
{
    /// <summary>
    /// Column names of the stock query's tables, which App.Reporting.ReportLoader builds: the
    /// category, the item code that keys its rows and the item name. BegDate, EndDate and Quote
    /// have no column there and read as their own names.
    /// </summary>
    static class Fields
    {
        public static readonly FieldNames Name = new FieldNames();

        public class FieldNames
        {
            public readonly string GdvSummary = "科目";
            public readonly string Id = "料号";
            public readonly string Name = "名称";
            public readonly string BegDate = "BegDate";
            public readonly string EndDate = "EndDate";
            public readonly string Quote = "Quote";
        }
    }
}
