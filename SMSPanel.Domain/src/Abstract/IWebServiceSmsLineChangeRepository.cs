/*
 * Declares WebServiceSmsLineChange access: add, edit, lookup by id, all changes for a user name,
 * and view models of the changes for one line-numbers id.
 */
using SMSPanel.Domain.DTO;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IWebServiceSmsLineChangeRepository : IRepository<WebServiceSmsLineChange>
    {
        bool Add(WebServiceSmsLineChange model);

        bool Edit(WebServiceSmsLineChange model);

        WebServiceSmsLineChange GetBy(int id);

        IEnumerable<WebServiceSmsLineChange> GetAll(string userName);

        IEnumerable<WebServiceSmsLineChangeViewModel> GetAllBy(int lineNumbersId);
    }
}
