/*
 * Stores and looks up TimeBaseToken rows through the shared context. Each insert saves at once.
 * Lookups find a token by its text, by text and session key, or take the newest row by highest ID
 * for a user or phone number. CanSendRecoveryCode allows a new code only when the user's latest
 * CreateDateTime is at least a minute old.
 */
using System;
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFTimeBaseTokenRepository : EFRepository<TimeBaseToken>, ITimeBaseTokenRepository
    {
        public EFTimeBaseTokenRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public void InsertUserToken(string token, Guid userId, DateTime dateTime)
        {
            var timeBaseToken = new TimeBaseToken { Token = token, UserId = userId, CreateDateTime = dateTime };
            context.TimeBaseTokens.Add(timeBaseToken);
            // Saving inside the method means the token is written before the call returns.
            context.SaveChanges();
        }

        /// <summary>
        /// Also records the session key and number that the session-key and phone-number lookups
        /// match on.
        /// </summary>
        public void InsertUserToken(string token, Guid userId, DateTime dateTime, string sessionKey, string number)
        {
            var timeBaseToken = new TimeBaseToken { Token = token, UserId = userId, CreateDateTime = dateTime, UniqueSessionKey = sessionKey, Number = number };
            context.TimeBaseTokens.Add(timeBaseToken);
            context.SaveChanges();
        }

        public TimeBaseToken GetTokenEntity(string token)
        {
            // Both queries trim the argument, so surrounding spaces in token don't matter. The Any
            // check returns null early when no row matches.
            if (context.TimeBaseTokens.Any(t => t.Token == token.Trim()))
            {
                try
                {
                    // SingleOrDefault throws when several rows share the token; that exception is
                    // logged and null is returned.
                    return context.TimeBaseTokens.SingleOrDefault(t => t.Token == token.Trim());
                }
                catch (Exception e)
                {
                    QuickLog.Log("GetTokenEntity_EX", e.Message + "_inner_" + e.InnerException, "");
                }
            }
            return null;
        }

        public bool ExistTokenKey(string tokenKey)
        {
            var existToken = context.TimeBaseTokens.Any(t => t.Token == tokenKey);
            return existToken;
        }

        public bool CanSendRecoveryCode(Guid userId)
        {
            var result = true;
            // A user with no token rows may always send.
            var tokenEntity = context.TimeBaseTokens.Any(t => t.UserId == userId);
            if (!tokenEntity)
            {
                return true;
            }
            var entity = context.TimeBaseTokens.Where(t => t.UserId == userId).Max(c => c.CreateDateTime);
            // Blocks while the newest token is under a minute old. With a token at 10:00:30 and
            // now at 10:01:00, the cutoff is 10:00:00, so the result is false. At 10:01:31 the
            // cutoff is 10:00:31, so it is true.
            if (entity > DateTime.Now.AddMinutes(-1))
            {
                result = false;
            }
            return result;
        }



        public TimeBaseToken GetTokenEntity(Guid userId)
        {
            // Picks the newest row by ID, not by CreateDateTime, and returns null when the user
            // has none.
            return context.TimeBaseTokens.OrderByDescending(o => o.ID).FirstOrDefault(l => l.UserId == userId);

        }

        public TimeBaseToken GetTokenEntityByPhoneNumber(string number)
        {
            var entity =
                context.TimeBaseTokens.Where(t => t.Number == number).OrderByDescending(t => t.ID)
                    .FirstOrDefault();
            return entity;
        }

        public TimeBaseToken GetTokenEntity(string sessionKey, string token)
        {
            try
            {
                // Both token and session key must match; any exception, including one from several
                // matches, yields null.
                var entity = context.TimeBaseTokens.SingleOrDefault(t => t.Token == token && t.UniqueSessionKey == sessionKey);
                return entity;
            }
            catch (Exception e)
            {
                return null;
            }


        }
    }
}
