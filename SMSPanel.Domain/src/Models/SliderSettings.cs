/*
 * Describes one slide for a domain: an image, title, content, an active flag and an order, with
 * creator and last-changer audit fields.
 */
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class SliderSettings : CommonModelEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// Integer key kept alongside the Domain navigation property at the end.
        /// </summary>
        public Int32 Domain_Id { get; set; }
        public string Image { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// A plain int, so duplicate or negative values are not prevented here.
        /// </summary>
        public int Order { get; set; }

       
        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }


        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIp { get; set; }
        public string LastChangerIp { get; set; }

        public virtual Domain Domain { get; set; }

     
    }
}
