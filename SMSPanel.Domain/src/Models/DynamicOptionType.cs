/*
 * Category for dynamic options that forms its own parent/child hierarchy through the nullable
 * DynamicOptionTypes_ID and owns the DynamicOption rows that reference it. Min and Max are
 * optional numeric bounds with no checks applied here.
 */
using SMSPanel.Domain.Abstract;
using System.Collections.Generic;

namespace SMSPanel.Domain.Models
{
    public class DynamicOptionType : CommonModelEntity
    {
        /// <summary>
        /// Both collections start empty, so a new type can take children and options at once.
        /// </summary>
        public DynamicOptionType()
        {
            Children = new List<DynamicOptionType>();
            DynamicOptions = new List<DynamicOption>();
        }
        public int ID { get; set; }
        public string Title { get; set; }
        public int? DynamicOptionTypes_ID { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsVisible { get; set; }
        public double? Min { get; set; }
        public double? Max { get; set; }

        #region Relations
        public virtual ICollection<DynamicOption> DynamicOptions { get; set; }
        public virtual ICollection<DynamicOptionType> Children { get; set; }
        public virtual DynamicOptionType Parent { get; set; }
        #endregion Relations
    }
}
