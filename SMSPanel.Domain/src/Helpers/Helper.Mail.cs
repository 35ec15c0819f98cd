using SMSPanel.Domain.Models;
using System;
using System.Net.Mail;
using System.Text;

namespace SMSPanel.Domain.Helpers
{
    public static partial class Helper
    {
        /// <summary>
        /// Mails a user through the SMTP server of the configuration's system.net/mailSettings
        /// (host, port, credentials, SSL and the default sender). from, when given, replaces the
        /// configured sender. The user's full name is the recipient's display name. A failure is
        /// logged, and thrown on only when throwOnError is set; the return tells whether the mail
        /// went out.
        /// </summary>
        public static bool SendMail(User user, string from, string to, string subject, string body, bool isBodyHtml, bool throwOnError)
        {
            try
            {
                // The parameterless MailMessage takes its From from mailSettings/smtp/@from.
                using (var message = new MailMessage())
                {
                    if (!string.IsNullOrWhiteSpace(from))
                    {
                        message.From = new MailAddress(from);
                    }

                    message.To.Add(string.IsNullOrWhiteSpace(user?.FullName) ? new MailAddress(to) : new MailAddress(to, user.FullName, Encoding.UTF8));
                    message.Subject = subject;
                    message.SubjectEncoding = Encoding.UTF8;
                    message.Body = body;
                    message.BodyEncoding = Encoding.UTF8;
                    message.IsBodyHtml = isBodyHtml;

                    using (var client = new SmtpClient())
                    {
                        client.Send(message);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogException(ex);
                if (throwOnError)
                {
                    throw;
                }

                return false;
            }
        }
    }
}
