namespace IxneRen
{
    /// <summary>
    /// The messages of FormBase's validators. A field's title or typed text stands between
    /// I18NFormBaseTitle and the message's second part; the title is also the quote that
    /// OutlookFound strips from the registered path.
    /// </summary>
    internal static class I18N
    {
        public const string I18NFormBaseCaption = "提示";
        public const string I18NFormBaseTitle = "\"";
        public const string I18NFormBaseFormatCaption = "格式调整";
        public const string I18NFormBaseCheckEmail1 = "没有找到 Outlook，不能发送电子邮件。";
        public const string I18NFormBaseCheckEmail2 = "还没有设置发送邮件的服务器，请先设置。";
        public const string I18NFormBaseCheckEmail3 = "往来单位\"";
        public const string I18NFormBaseCheckEmail4 = "\"没有电子邮件地址，不能发送电子邮件。";
        public const string I18NFormBaseTrimNotEmpty2 = "\"不能为空。";
        public const string I18NFormBaseValidMoneyWithEmptyOK1 = "金额只能是整数。";
        public const string I18NFormBaseValidMoneyWithEmptyOK2 = "\"不是有效的数字。";
        public const string I18NFormBaseValidMoneyWithEmptyOK3 = "金额不能是负数。";
        public const string I18NFormBaseValidPrice2 = "单价必须大于零。";
        public const string I18NFormBaseValidPrice3 = "单价 ";
        public const string I18NFormBaseValidPrice4 = " 的小数位数超过了账簿的设置，已改为 ";
        public const string I18NFormBaseValidPrice6 = "，请确认。";
        public const string I18NFormBaseRealTimeCheckQuan = "数量必须大于零。";
        public const string I18NFormBaseRealTimeCheckQuan2 = "数量 ";
        public const string I18NFormBaseRealTimeCheckQuan3 = "，请确认。";
        public const string I18NFormBaseValidNonNegReal = "\"不能是负数。";
        public const string I18NFormBaseValidPasswd1 = "请输入密码。";
        public const string I18NFormBaseValidPasswd2 = "请再次输入密码。";
        public const string I18NFormBaseValidPasswd3 = "两次输入的密码不一致。";
        public const string I18NFormBaseNonNegInt = "\"必须是不小于零的整数。";
        public const string I18NFormBaseValidDate = "日期必须晚于结账日期 ";
        public const string I18NFormBaseValidDate2 = "。";
        public const string I18NFormBaseValidDateCaption = "日期错误";
    }
}
