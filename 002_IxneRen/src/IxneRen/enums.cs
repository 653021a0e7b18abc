namespace IxneRen
{
    public enum OpType
    {
        OT_ADD = 0, // 添加
        /// <summary>
        /// Implicitly 1.
        /// </summary>
        OT_UP,      // 更新
        // The names that other versions' dialogs give the add mode.
        OT_NEW = OT_ADD,
        新增 = OT_ADD,
        Add = OT_ADD
    }

    public enum ReminderHandleType
    {
        RHT_DELAY = 0,      // 延迟
        RHT_FINISH          // 完成
    }
    /// <summary>
    /// 其他应收应退单的交易类型
    /// </summary>
    public enum CreditType
    {
       /// <summary>
       /// Zero makes an unset field read as unknown; the next members are 1 and 2.
       /// </summary>
       CREDIT_UNKNOWN = 0,   // 其他应收应退的交易类型未知
       CREDIT_IN,            // 其他应收单 - 应收入
       CREDIT_OUT,           // 其他应退单 - 应退出
    }
    /// <summary>
    /// 收入支出类型
    /// </summary>
    public enum CashType
    {
        CASH_UNKNOWN = 0,
        CASH_IN,    // 收入
        CASH_OUT,   // 支出
    }
}
