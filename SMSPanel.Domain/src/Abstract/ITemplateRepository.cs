/*
 * Declares Template access: matching an input text against templates of one TemplateType, plus
 * create, update, delete and id lookup. It also declares a full list and a paged list of
 * TemplateList rows that reports the total count.
 */
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ITemplateRepository : IRepository<Template>
    {
        Template IsOkbyTemplate(string input, TemplateType templateType);

        void Create(Template template);

        void Update(Template template);

        Template GetById(int id);

        void Delete(int id);

        IEnumerable<Template> List();

        IEnumerable<TemplateList> List(int pageNumber, int pageSize, string query, out int totalRecordsCount);
    }
}
