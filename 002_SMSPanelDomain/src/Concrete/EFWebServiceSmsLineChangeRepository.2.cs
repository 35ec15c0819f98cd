using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.DTO;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Line-change rows are read through EF, plus one raw SQL report in GetAllBy.
    /// </summary>
    public class EFWebServiceSmsLineChangeRepository : EFRepository<WebServiceSmsLineChange>, IWebServiceSmsLineChangeRepository
    {
        public EFWebServiceSmsLineChangeRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public bool Add(WebServiceSmsLineChange model)
        {
            return false;
        }

        public bool Edit(WebServiceSmsLineChange model)
        {
            return false;
        }

        public WebServiceSmsLineChange GetBy(int id)
        {
            // Null when no change row has that id.
            return context.WebServiceSmsLineChanges.FirstOrDefault(item => item.WebServiceSmsLineChange_Id == id);
        }

        public IEnumerable<WebServiceSmsLineChange> GetAll(string userName)
        {
            // Include loads the line numbers and the user with each row. The query runs only when
            // enumerated, so the context must still be alive then.
            return context.WebServiceSmsLineChanges.Include(item => item.WebServiceSmsLineNumbers).Include(item => item.User);
        }

        /// <summary>
        /// Reads line-change rows tied to the given line-number id, shaped as
        /// WebServiceSmsLineChangeViewModel.
        /// </summary>
        public IEnumerable<WebServiceSmsLineChangeViewModel> GetAllBy(int lineNumbersId)
        {
            // The route filter is the numeric value of SMSRoutes.LineNumber, turned into text for
            // insertion into the SQL.
            string lineNumberRouteId = ((int)SMSRoutes.LineNumber).ToString();
            // The SQL text is filled by string.Format, so each {n} takes the argument at position
            // n in the list after the text. The innermost selects take WebServiceSmsLineChanges
            // rows whose Change_WebServiceSmsLineNumbers_Id equals a placeholder, and
            // WebServiceSmsLineNumbers rows whose Route_Id equals a placeholder. These are then
            // joined back to WebServiceSmsLineChanges, WebServiceSmsLineNumbers and Users. The
            // outer SELECT names its columns WebServiceSmsLineChange_Id, UserName, Number,
            // LineRoute_Id, LineRouteName, Change_WebServiceSmsLineNumbers_Id, ChangeWlnNumber,
            // ChangeWlnLineRoute_Id and ChangeWlnLineName. SqlQuery maps columns to properties by
            // name, so these aliases must keep matching the view model's property names.
            string sql = string.Format(@"SELECT [LS22].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
       [LS22].[UserName] AS [UserName],
       [LS22].[Number] AS [Number],
       [LS22].[LineRoute_Id] AS [LineRoute_Id],
       [LS22].[LineRouteName] AS [LineRouteName],
       [LS22].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
       [LS22].[ChangeWlnNumber] AS [ChangeWlnNumber],
       [LS22].[ChangeWlnLineRoute_Id] AS [ChangeWlnLineRoute_Id],
       [LS22].[ChangeWlnLineName] AS [ChangeWlnLineName]
FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
             [LS].[UserName] AS [UserName],
             [LS].[Number] AS [Number],
             [LS].[Line_Id] AS [LineRoute_Id],
             [LS].[LineName] AS [LineRouteName],
             [LS].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
             [LS].[ChangeWlnNumber] AS [ChangeWlnNumber],
             [LS].[ChangeWlnLineRoute_Id] AS [ChangeWlnLineRoute_Id],
             [LS].[ChangeWlnLineName] AS [ChangeWlnLineName]
      FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                   [LS].[UserId] AS [UserId],
                   [LS].[UserName] AS [UserName],
                   [LS].[UseLineNumber] AS [UseLineNumber],
                   [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                   [LS].[OrderNumber] AS [OrderNumber],
                   [LS].[Number] AS [Number],
                   [LS].[Line_Id] AS [Line_Id],
                   [LS].[LineName] AS [LineName],
                   [LS].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                   [LS21].[Number] AS [ChangeWlnNumber],
                   [LS21].[Route_Id] AS [ChangeWlnLineRoute_Id],
                   [LS21].[LineName] AS [ChangeWlnLineName]
            FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                         [LS].[UserId] AS [UserId],
                         [LS].[UserName] AS [UserName],
                         [LS].[UseLineNumber] AS [UseLineNumber],
                         [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                         [LS].[OrderNumber] AS [OrderNumber],
                         [LS].[Number] AS [Number],
                         [LS].[Line_Id] AS [Line_Id],
                         [LS].[LineName] AS [LineName],
                         [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                  FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                               [LS].[UserId] AS [UserId],
                               [LS].[UserName] AS [UserName],
                               [LS].[UseLineNumber] AS [UseLineNumber],
                               [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                               [LS0].[OrderNumber] AS [OrderNumber],
                               [LS0].[Number] AS [Number],
                               [LS0].[Route_Id] AS [Line_Id],
                               [LS0].[LineName] AS [LineName]
                        FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                     [LS].[UserId] AS [UserId],
                                     [LS].[UserName] AS [UserName],
                                     [LS].[UseLineNumber] AS [UseLineNumber],
                                     [LS].[Change_WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                     [LS].[OrderNumber] AS [OrderNumber]
                              FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                           [LS].[UserId] AS [UserId],
                                           [LS].[UserName] AS [UserName],
                                           [LS0].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                           [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                           [LS0].[OrderNumber] AS [OrderNumber]
                                    FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                 [LS].[UserId] AS [UserId],
                                                 [LS0].[UserName] AS [UserName],
                                                 [LS0].[UseLineNumber] AS [UseLineNumber],
                                                 [LS0].[OrderNumber] AS [OrderNumber]
                                          FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                       [LS].[UserId] AS [UserId],
                                                       [LS0].[UseLineNumber] AS [UseLineNumber],
                                                       [LS0].[OrderNumber] AS [OrderNumber]
                                                FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                             [LS0].[UserId] AS [UserId],
                                                             [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                                      FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                   [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                            FROM (SELECT [Extent24].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                         [Extent24].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                  FROM [dbo].[WebServiceSmsLineChanges] AS [Extent24]
                                                                  WHERE [Extent24].[Change_WebServiceSmsLineNumbers_Id] = {0}) AS [LS]) AS [LS]
                                                      INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                         [LS0].[UserId] AS [UserId],
                                                                         [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                                                  FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                        FROM (SELECT [Extent26].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                              FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent26]
                                                                              WHERE [Extent26].[Route_Id] = {1]) AS [LS]) AS [LS]
                                                                  INNER JOIN (SELECT [Extent27].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                                     [Extent27].[UserId] AS [UserId],
                                                                                     [Extent27].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                                     [Extent27].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                                                              FROM [dbo].[WebServiceSmsLineChanges] AS [Extent27]) AS [LS0]
                                                                    ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                                        ON [LS].[WebServiceSmsLineChange_Id] = [LS0].[WebServiceSmsLineChange_Id]) AS [LS]
                                                INNER JOIN (SELECT [LS].[UseLineNumber] AS [UseLineNumber],
                                                                   [LS0].[UserId] AS [UserId],
                                                                   [LS0].[OrderNumber] AS [OrderNumber]
                                                            FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber]
                                                                  FROM (SELECT [Extent29].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                        FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent29]
                                                                        WHERE [Extent29].[Route_Id] = {2}) AS [LS]) AS [LS]
                                                            INNER JOIN (SELECT [Extent30].[UserId] AS [UserId],
                                                                               [Extent30].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                               [Extent30].[OrderNumber] AS [OrderNumber]
                                                                        FROM [dbo].[WebServiceSmsLineChanges] AS [Extent30]
                                                                        WHERE [Extent30].[Change_WebServiceSmsLineNumbers_Id] = {3]) AS [LS0]
                                                              ON [LS].[UseLineNumber] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                                  ON [LS].[WebServiceSmsLineChange_Id] = [LS0].[UserId]) AS [LS]
                                          INNER JOIN (SELECT [Extent31].[UserName] AS [UserName]
                                                      FROM [dbo].[Users] AS [Extent31]) AS [LS0]
                                            ON [LS].[UserId] = 0) AS [LS]
                                    INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                       [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                       [LS0].[UserId] AS [UserId],
                                                       [LS0].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                       [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                       [LS0].[OrderNumber] AS [OrderNumber]
                                                FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                      FROM (SELECT [Extent32].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                            FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent32]
                                                            WHERE [Extent32].[Route_Id] = {4]) AS [LS]) AS [LS]
                                                INNER JOIN (SELECT [Extent33].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                   [Extent33].[UserId] AS [UserId],
                                                                   [Extent33].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                   [Extent33].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                                   [Extent33].[OrderNumber] AS [OrderNumber]
                                                            FROM [dbo].[WebServiceSmsLineChanges] AS [Extent33]) AS [LS0]
                                                  ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                      ON ([LS].[WebServiceSmsLineChange_Id] = [LS0].[WebServiceSmsLineChange_Id])
                                      AND ([LS].[UserId] = [LS0].[UserId])) AS [LS]
                               INNER JOIN (SELECT [LS].[UserId] AS [UserId],
                                                  [LS].[UserName] AS [UserName],
                                                  [LS0].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                  [LS0].[OrderNumber] AS [OrderNumber]
                                           FROM (SELECT [LS].[UserId] AS [UserId],
                                                        [LS0].[UserName] AS [UserName],
                                                        [LS0].[OrderNumber] AS [OrderNumber]
                                                 FROM (SELECT [LS].[UserId] AS [UserId],
                                                              [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                              [LS0].[OrderNumber] AS [OrderNumber]
                                                       FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                             FROM (SELECT [Extent36].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                   FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent36]
                                                                   WHERE [Extent36].[Route_Id] = {5]) AS [LS]) AS [LS]
                                                       INNER JOIN (SELECT [Extent37].[UserId] AS [UserId],
                                                                          [Extent37].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                          [Extent37].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                                          [Extent37].[OrderNumber] AS [OrderNumber]
                                                                   FROM [dbo].[WebServiceSmsLineChanges] AS [Extent37]) AS [LS0]
                                                         ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                                 INNER JOIN (SELECT [Extent38].[UserName] AS [UserName]
                                                             FROM [dbo].[Users] AS [Extent38]) AS [LS0]
                                                   ON [LS].[UserId] = 0) AS [LS]
                                           INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                              [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                              [LS0].[UserId] AS [UserId],
                                                              [LS0].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                              [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                              [LS0].[OrderNumber] AS [OrderNumber]
                                                       FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                             FROM (SELECT [Extent39].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                   FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent39]
                                                                   WHERE [Extent39].[Route_Id] = {6]) AS [LS]) AS [LS]
                                                       INNER JOIN (SELECT [Extent40].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                          [Extent40].[UserId] AS [UserId],
                                                                          [Extent40].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                          [Extent40].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                                          [Extent40].[OrderNumber] AS [OrderNumber]
                                                                   FROM [dbo].[WebServiceSmsLineChanges] AS [Extent40]) AS [LS0]
                                                         ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                             ON ([LS].[UserId] = [LS0].[UserId])
                                             AND ([LS].[OrderNumber] = [LS0].[OrderNumber])) AS [LS]) AS [LS0]
                          ON [LS].[Change_WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS]
                    INNER JOIN (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                       [LS0].[UserId] AS [UserId],
                                       [LS0].[UserName] AS [UserName],
                                       [LS0].[UseLineNumber] AS [UseLineNumber],
                                       [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                       [LS0].[OrderNumber] AS [OrderNumber],
                                       [LS0].[Number] AS [Number],
                                       [LS0].[Route_Id] AS [Line_Id],
                                       [LS0].[LineName] AS [LineName],
                                       [LS].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                             [LS0].[UserId] AS [UserId],
                                             [LS0].[UserName] AS [UserName],
                                             [LS0].[UseLineNumber] AS [UseLineNumber],
                                             [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                             [LS0].[OrderNumber] AS [OrderNumber],
                                             [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                      FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                   [LS].[UserId] AS [UserId],
                                                   [LS].[UserName] AS [UserName],
                                                   [LS].[UseLineNumber] AS [UseLineNumber],
                                                   [LS].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                   [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                   [LS0].[OrderNumber] AS [OrderNumber]
                                            FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                         [LS].[UserId] AS [UserId],
                                                         [LS].[UserName] AS [UserName],
                                                         [LS0].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                         [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                                  FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                               [LS].[UserId] AS [UserId],
                                                               [LS0].[UserName] AS [UserName]
                                                        FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                     [LS].[UserId] AS [UserId],
                                                                     [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                              FROM (SELECT [LS].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                           [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                    FROM (SELECT [Extent1].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                                 [Extent1].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                          FROM [dbo].[WebServiceSmsLineChanges] AS [Extent1]
                                                                          WHERE [Extent1].[Change_WebServiceSmsLineNumbers_Id] = {7}) AS [LS]) AS [LS]
                                                              INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                                 [LS0].[UserId] AS [UserId]
                                                                          FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                                FROM (SELECT [Extent3].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                                      FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent3]
                                                                                      WHERE [Extent3].[Route_Id] = {8}) AS [LS]) AS [LS]
                                                                          INNER JOIN (SELECT [Extent4].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                                             [Extent4].[UserId] AS [UserId],
                                                                                             [Extent4].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                                             [Extent4].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                                                                      FROM [dbo].[WebServiceSmsLineChanges] AS [Extent4]) AS [LS0]
                                                                            ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                                                ON [LS].[WebServiceSmsLineChange_Id] = [LS0].[WebServiceSmsLineChange_Id]) AS [LS]
                                                        INNER JOIN (SELECT [Extent5].[UserName] AS [UserName]
                                                                    FROM [dbo].[Users] AS [Extent5]) AS [LS0]
                                                          ON [LS].[UserId] = 0) AS [LS]
                                                  INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                                     [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                     [LS0].[UserId] AS [UserId],
                                                                     [LS0].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                     [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                                              FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                    FROM (SELECT [Extent6].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                          FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent6]
                                                                          WHERE [Extent6].[Route_Id] = {9}) AS [LS]) AS [LS]
                                                              INNER JOIN (SELECT [Extent7].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                                 [Extent7].[UserId] AS [UserId],
                                                                                 [Extent7].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                                 [Extent7].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                                                                          FROM [dbo].[WebServiceSmsLineChanges] AS [Extent7]) AS [LS0]
                                                                ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                                    ON ([LS].[WebServiceSmsLineChange_Id] = [LS0].[WebServiceSmsLineChange_Id])
                                                    AND ([LS].[UserId] = [LS0].[UserId])) AS [LS]
                                             INNER JOIN (SELECT [LS].[UserId] AS [UserId],
                                                                [LS].[UserName] AS [UserName],
                                                                [LS0].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                                [LS0].[OrderNumber] AS [OrderNumber]
                                                         FROM (SELECT [LS].[UserId] AS [UserId],
                                                                      [LS0].[UserName] AS [UserName],
                                                                      [LS0].[OrderNumber] AS [OrderNumber]
                                                               FROM (SELECT [LS].[UserId] AS [UserId],
                                                                            [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                                            [LS0].[OrderNumber] AS [OrderNumber]
                                                                     FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                           FROM (SELECT [Extent10].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                                 FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent10]
                                                                                 WHERE [Extent10].[Route_Id] = {10}) AS [LS]) AS [LS]
                                                                     INNER JOIN (SELECT [Extent11].[UserId] AS [UserId],
                                                                                        [Extent11].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                                        [Extent11].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                                                        [Extent11].[OrderNumber] AS [OrderNumber]
                                                                                 FROM [dbo].[WebServiceSmsLineChanges] AS [Extent11]) AS [LS0]
                                                                       ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                                               INNER JOIN (SELECT [Extent12].[UserName] AS [UserName]
                                                                           FROM [dbo].[Users] AS [Extent12]) AS [LS0]
                                                                 ON [LS].[UserId] = 0) AS [LS]
                                                         INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                                            [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                            [LS0].[UserId] AS [UserId],
                                                                            [LS0].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                            [LS0].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                                            [LS0].[OrderNumber] AS [OrderNumber]
                                                                     FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                           FROM (SELECT [Extent13].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                                                 FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent13]
                                                                                 WHERE [Extent13].[Route_Id] = {11}) AS [LS]) AS [LS]
                                                                     INNER JOIN (SELECT [Extent14].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                                                                        [Extent14].[UserId] AS [UserId],
                                                                                        [Extent14].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                                        [Extent14].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id],
                                                                                        [Extent14].[OrderNumber] AS [OrderNumber]
                                                                                 FROM [dbo].[WebServiceSmsLineChanges] AS [Extent14]) AS [LS0]
                                                                       ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                                           ON ([LS].[UserId] = [LS0].[UserId])
                                                           AND ([LS].[OrderNumber] = [LS0].[OrderNumber])) AS [LS]) AS [LS0]
                                  ON [LS].[Change_WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                      ON (0 = [LS0].[UserId])
                      AND ([LS].[UserId] = [LS0].[UserId])) AS [LS]
               INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                  [LS].[Number] AS [Number],
                                  [LS].[Route_Id] AS [Route_Id],
                                  [LS0].[LineName] AS [LineName]
                           FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                        [LS].[Number] AS [Number],
                                        [LS].[Route_Id] AS [Route_Id]
                                 FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                              [LS0].[Number] AS [Number],
                                              [LS0].[Route_Id] AS [Route_Id]
                                       FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                             FROM (SELECT [Extent15].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                   FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent15]
                                                   WHERE [Extent15].[Route_Id] = {12}) AS [LS]) AS [LS]
                                       INNER JOIN (SELECT [Extent16].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                          [Extent16].[Number] AS [Number],
                                                          [Extent16].[Route_Id] AS [Route_Id]
                                                   FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent16]) AS [LS0]
                                         ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS]
                                 INNER JOIN (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [UseLineNumber],
                                                    [LS0].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                    [LS].[Number] AS [Number],
                                                    [LS].[Route_Id] AS [Route_Id]
                                             FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                          [LS0].[Number] AS [Number],
                                                          [LS0].[Route_Id] AS [Route_Id]
                                                   FROM (SELECT [LS].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                         FROM (SELECT [Extent17].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id]
                                                               FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent17]
                                                               WHERE [Extent17].[Route_Id] = {13}) AS [LS]) AS [LS]
                                                   INNER JOIN (SELECT [Extent18].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                                                      [Extent18].[Number] AS [Number],
                                                                      [Extent18].[Route_Id] AS [Route_Id]
                                                               FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent18]) AS [LS0]
                                                     ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS0]
                                        ON [LS].[Route_Id] = [LS0].[Route_Id]) AS [LS0]
                           ON [LS].[WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS]
                     ON [LS].[UseLineNumber] = [LS].[WebServiceSmsLineNumbers_Id]) AS [LS]
              INNER JOIN (SELECT [Extent19].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                                 [Extent19].[UserId] AS [UserId],
                                 [Extent19].[UserName] AS [UserName],
                                 [Extent19].[UseLineNumber] AS [UseLineNumber],
                                 [Extent19].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                                 [Extent19].[OrderNumber] AS [OrderNumber],
                                 [Extent19].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                          FROM [dbo].[WebServiceSmsLineChanges] AS [Extent19]) AS [LS0]
                ON [LS].[Change_WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS]
           INNER JOIN (SELECT [Extent20].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                              [Extent20].[Number] AS [Number],
                              [Extent20].[Route_Id] AS [Route_Id]
                       FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent20]) AS [LS21]
             ON [LS].[Change_WebServiceSmsLineNumbers_Id] = [LS21].[WebServiceSmsLineNumbers_Id]) AS [LS]
      INNER JOIN (SELECT [Extent21].[WebServiceSmsLineChange_Id] AS [WebServiceSmsLineChange_Id],
                         [Extent21].[UserId] AS [UserId],
                         [Extent21].[UserName] AS [UserName],
                         [Extent21].[UseLineNumber] AS [UseLineNumber],
                         [Extent21].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                         [Extent21].[OrderNumber] AS [OrderNumber],
                         [Extent21].[Change_WebServiceSmsLineNumbers_Id] AS [Change_WebServiceSmsLineNumbers_Id]
                  FROM [dbo].[WebServiceSmsLineChanges] AS [Extent21]) AS [LS0]
        ON [LS].[Change_WebServiceSmsLineNumbers_Id] = [LS0].[WebServiceSmsLineNumbers_Id]) AS [LS]
 INNER JOIN (SELECT [Extent22].[WebServiceSmsLineNumbers_Id] AS [WebServiceSmsLineNumbers_Id],
                    [Extent22].[Number] AS [Number],
                    [Extent22].[Route_Id] AS [Route_Id]
             FROM [dbo].[WebServiceSmsLineNumbers] AS [Extent22]) AS [LS22]
   ON [LS].[Change_WebServiceSmsLineNumbers_Id] = [LS22].[WebServiceSmsLineNumbers_Id]; }", lineNumberRouteId, lineNumberRouteId, lineNumberRouteId, lineNumbersId, lineNumberRouteId, lineNumberRouteId, lineNumberRouteId, lineNumbersId, lineNumberRouteId, lineNumberRouteId);
            // SqlQuery is deferred: the SQL runs when the caller enumerates the result, and the
            // context must still be alive then.
            return context.Database.SqlQuery<WebServiceSmsLineChangeViewModel>(sql);
        }
    }
}
