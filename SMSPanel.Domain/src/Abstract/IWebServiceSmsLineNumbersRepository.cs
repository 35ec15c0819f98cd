/*
 * Declares WebServiceSmsLineNumbers access: add, edit, lookup by id, and listing filtered by a
 * number and an SMSRoutes value.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IWebServiceSmsLineNumbersRepository : IRepository<WebServiceSmsLineNumbers>
    {
        bool Add(WebServiceSmsLineNumbers model);

        bool Edit(WebServiceSmsLineNumbers model);

        WebServiceSmsLineNumbers GetBy(int id);

        IEnumerable<WebServiceSmsLineNumbers> GetAll(string number, SMSRoutes route);
    }
}
