using StringTable = Resources.StringTable;

namespace IxneRen
{
    /// <summary>
    /// The columns of a cash entry under the names that FormCashIO, of another version, gives
    /// them: the string-table names that FormCashTransfer and the balance calculator use.
    /// </summary>
    static class DocHead
    {
        public static readonly string IOMODE = StringTable.umiMnrVVBZ(41238);
        public static readonly string AMOUNT = StringTable.umiMnrVVBZ(41270);
        public static readonly string TRANSDATE = StringTable.umiMnrVVBZ(14154);
        public static readonly string NOTE = StringTable.umiMnrVVBZ(20656);
        public static readonly string ACCOUNTID = StringTable.umiMnrVVBZ(41220);
        public static readonly string ACCOUNTDATE = StringTable.umiMnrVVBZ(41204);
        public static readonly string TYPE = StringTable.umiMnrVVBZ(41158);
        public static readonly string REMARKDATE = StringTable.umiMnrVVBZ(41646);
    }

    /// <summary>
    /// FormCashIO's name for the amount caption that FormCashTransfer reads from the string table.
    /// </summary>
    static class Str
    {
        public static readonly string InvalidMoney = StringTable.umiMnrVVBZ(65606);
    }
}
