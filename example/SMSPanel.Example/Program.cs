/*
 * Sends one SMS from the command line. It reads a user id, a sender line, a text and recipients,
 * then prints the language and page count that CommonHelper gives for the text. It builds
 * SmsInOutBoxService over repositories that share one SmsPanelContext, prints the user's cost per
 * operator, then calls DoSimpleSendSms. The exit code is 0 on success, 1 on a failed send or a
 * caught database error, and 2 for bad arguments.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Concrete;

namespace SMSPanel.Example
{
    /// <summary>
    /// One simple send, joined the way the panel's front end joins the libraries: SmsPanelContext
    /// (connection string SmsPanelContext in App.config), the EF repositories and SmsInOutBoxService.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // At least four arguments and a whole-number first argument are needed: "5 L hi R1"
            // passes, while "x L hi R1" exits with 2.
            if (args.Length < 4 || !int.TryParse(args[0], out var userId))
            {
                Console.Error.WriteLine("usage: SMSPanel.Example.exe <user id> <sender line> <text> <recipient> [<recipient> ...]");
                return 2;
            }

            var line = args[1];
            var text = args[2];
            // Every argument from the fourth on is a recipient, so the list holds at least one.
            var recipients = args.Skip(3).ToArray();
            Console.WriteLine("language: " + CommonHelper.GetSmsLang(text) + ", pages: " + CommonHelper.GetSmsPageCount(text, line));

            try
            {
                using (var context = new SmsPanelContext())
                {
                    var userRepository = new EFUserRepository(context);
                    // Each repository gets the same context, which is disposed when the using
                    // block ends.
                    var service = new SmsInOutBoxService(new EFSMSInOutBoxRepository(context), new EFSMSInOutBoxDetailRepository(context),
                        new EFTransactionRepository(context), userRepository, new EFSMSInvalidWordRepository(context),
                        new EFUserLineRepository(context), new EFTariffPriceRepository(context), new EFSettingRepository(context),
                        new EFSpecialListRepository(context), new EFSMSLineRepository(context), new EFCorrespondingSendRepository(context),
                        new EFIntelligentSendRepository(context), new EFUserOTPLineRepository(context), new EFProductRepository(context));

                    var user = userRepository.GetByID(userId);
                    var cost = service.GetSendSmsCost(user, line, text);
                    Console.WriteLine("cost: MCI " + cost.HamrahAvalCost + ", Irancell " + cost.IrancellCost + ", Rightel " + cost.RightelCost);

                    var quickSmsInfo = new QuickSmsInfo { User = user, From = line, To = string.Join(",", recipients), Content = text, Ip = "127.0.0.1" };
                    // Two or more recipients select RandomSimple and a single one selects
                    // RegularSimple; To holds them joined by commas, as in "a,b".
                    var sent = service.DoSimpleSendSms(quickSmsInfo, recipients.Length > 1 ? SMSSendMethod.RandomSimple : SMSSendMethod.RegularSimple,
                        out var errorMessage);
                    Console.WriteLine("sent: " + sent + (string.IsNullOrEmpty(errorMessage) ? "" : ", error: " + errorMessage));
                    return sent ? 0 : 1;
                }
            }
            catch (Exception ex) when (ex.GetBaseException() is SqlException)
            {
                // Only exceptions whose innermost cause is a SqlException are caught; any other
                // leaves Main. The message is put on one line.
                Console.Error.WriteLine("database error: " + ex.GetBaseException().Message.Replace(Environment.NewLine, " "));
                return 1;
            }
        }
    }
}
