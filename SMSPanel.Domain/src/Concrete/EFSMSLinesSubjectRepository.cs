/*
 * Looks up line subjects and picks a user's lines on a given route through the UserLines link
 * table. Subject lookups compare trimmed titles. Route lookups keep only active links owned by the
 * user and take the first match with no ordering, so when several lines qualify, the database
 * decides which one is returned. ExistLineAndSubject filters on the creator of the user line,
 * while the route lookups filter on its owner.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSLinesSubjectRepository : EFRepository<SMSLinesSubjects>, ISMSLinesSubjectRepository
    {


        public EFSMSLinesSubjectRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }


        /// <summary>
        /// Whether one of the user's lines with this number has this subject.
        /// </summary>
        public bool ExistLineAndSubject(string number, string subject, int userId)
        {
            return context.UserLines
                    .Any(ul =>
                            (ul.Users_ID_Creator == userId) &&
                            (ul.SMSLine.Number == number) &&
                            (ul.SMSLine.Subject.Subject == subject)
                        );
        }

        /// <summary>
        /// Returns 0 when no subject has the trimmed name, since FirstOrDefault over an int ID
        /// yields its default. A null name throws at Trim.
        /// </summary>
        public int GetSubjectIdByTitle(string name)
        {
            string subject = name.Trim();

            return context.SMSLinesSubjects
                          .Where(s => s.Subject == subject)
                          .Select(s => s.ID).FirstOrDefault();
        }

        /// <summary>
        /// The list holds one subject or none, since it filters on the ID.
        /// </summary>
        public IEnumerable<SMSLinesSubjects> smsLinesSubject(int id)
        {
            return context.SMSLinesSubjects.Where(s => s.ID == id).ToList();
        }

        /// <summary>
        /// Returns null when the user has no active line on the Candoo route. The route ID comes
        /// from SMSRoutes.Candoo via GetValue.
        /// </summary>
        public string GetCandoolineForUser(int userId)
        {
            int candooRouteId = SMSRoutes.Candoo.GetValue();
            return context.UserLines
                          .Where(s => s.Users_ID_Owner == userId && s.IsActive && s.SMSLine.SMSRoutes_ID == candooRouteId)
                          .Select(s => s.SMSLine.Number)
                          .FirstOrDefault();
        }

        /// <summary>
        /// Same lookup as above but for the ArianTell route, with the same null result when nothing
        /// matches.
        /// </summary>
        public string GetArianTellForUser(int userId)
        {
            int smsRouteId = SMSRoutes.ArianTell.GetValue();
            return context.UserLines
                          .Where(s => s.Users_ID_Owner == userId && s.IsActive && s.SMSLine.SMSRoutes_ID == smsRouteId)
                          .Select(s => s.SMSLine.Number)
                          .FirstOrDefault();
        }

        /// <summary>
        /// Unlike the overload above, this skips numbers ending in "*". It returns null when the
        /// user has no matching line.
        /// </summary>
        public string GetCandoolineForUser(int userId, out bool isSwapOperator)
        {
            int smsRouteId = SMSRoutes.Candoo.GetValue();
            isSwapOperator = false;
            var candooNumberItem = context.UserLines
                          .Where(s => s.Users_ID_Owner == userId && s.SMSLine.SMSRoutes_ID == smsRouteId && s.IsActive && !s.SMSLine.Number.EndsWith("*"))
                          .Select(s => s.SMSLine)
                          .FirstOrDefault();

            if (candooNumberItem == null)
                return null;

            string candooNumber = candooNumberItem.Number;

            // A null SwapOperatorAccount leaves the out value false.
            isSwapOperator = candooNumberItem.SwapOperatorAccount ?? isSwapOperator;

            return candooNumber;
        }


        /// <summary>
        /// Like the ArianTell lookup above, but skips numbers ending in "*". Returns null when no
        /// line remains.
        /// </summary>
        public string GetUserDefaultArianTellNumber(int userId)
        {
            int smsRouteId = SMSRoutes.ArianTell.GetValue();
            return context.UserLines
                          .Where(s => s.Users_ID_Owner == userId && s.SMSLine.SMSRoutes_ID == smsRouteId && s.IsActive && !s.SMSLine.Number.EndsWith("*"))
                          .Select(s => s.SMSLine.Number)
                          .FirstOrDefault();
        }

        /// <summary>
        /// Filters on whatever smsRouteId is passed and returns the whole UserLine, or null if the
        /// user has no active link on that route.
        /// </summary>
        public UserLine GetDefaultSimCardlineEntityForUser(int userId, int smsRouteId)
        {
            return context.UserLines
                          .Where(s => s.Users_ID_Owner == userId && s.SMSLine.SMSRoutes_ID == smsRouteId && s.IsActive)
                          .FirstOrDefault();
        }

        /// <summary>
        /// The title is trimmed before both the existence check and the insert, so "  A " and "A"
        /// count as the same subject and an existing one is left as it is. The new entity is handed
        /// to the base Save with EntityState.Unchanged.
        /// </summary>
        public void InsertLineSubject(string title)
        {
            var exist = context.SMSLinesSubjects.Any(s => s.Subject == title.Trim());

            //if not exist, save it
            if (!exist)
            {
                var subject = new SMSLinesSubjects
                {
                    Subject = title.Trim()
                };

                Save(subject, EntityState.Unchanged);
            }
        }

        /// <summary>
        /// Runs the same query as GetSenderNumberInfo in EFSMSLineRepository: the first alternative
        /// sender of the box row that matches a line. It returns an empty string and false when
        /// there is none.
        /// </summary>
        public string GetSenderNumberUseLineSubject(int smsInOutBoxId, out bool isSwapOperatorAccount)
        {
            isSwapOperatorAccount = false;
            string senderNumber = string.Empty;

            var joinQ = context.sMSInOutBoxAlternativeSenders.Where(al => al.SMSInOutBoxId == smsInOutBoxId)
                                                                .Join(
                                                                        context.SMSLines,
                                                                        al => al.SenderNumber,
                                                                        sl => sl.Number,
                                                                        (al, sl) => new { Number = al.SenderNumber, IsSwapAble = sl.SwapOperatorAccount }
                                                                   )
                                                                  .FirstOrDefault(); //Expected one number

            if (joinQ != null)
            {
                senderNumber = joinQ.Number;
                isSwapOperatorAccount = joinQ.IsSwapAble ?? isSwapOperatorAccount;
            }

            return senderNumber;
        }


    }
}
