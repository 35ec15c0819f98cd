/*
 * Holds one SMS detail's id together with its number, content, language and sender, with no logic
 * of its own.
 */
using SMSPanel.Common.Enums;

public class IntelligentSendDetailListForCalcCost
{
    public long SmsDetailId { get; set; }
    public string Number { get; set; }
    public string Content { get; set; }
    public SMSLang Lang { get; set; }
    public string Sender { get; set; }
}
