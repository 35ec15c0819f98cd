/*
 * Declares create, update, delete by id, full and paged listing, and id lookup for SmsTopic.
 * Unlike the other repository interfaces here, it does not extend IRepository.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISmsTopicRepository
    {
        void Create(SmsTopic template);

        void Update(SmsTopic template);

        void Delete(int id);

        IEnumerable<SmsTopic> List();

        IEnumerable<SmsTopic> List(int pageNumber, int pageSize, string query, out int totalRecordsCount);

        SmsTopic GetById(int id);
    }
}
