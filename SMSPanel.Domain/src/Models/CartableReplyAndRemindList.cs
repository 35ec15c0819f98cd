/*
 * Flat row for showing a reply or reminder: every stored column of CartableReplyAndRemind without
 * its navigation properties, plus post full names and per-row flags for confirming the view time
 * and deleting.
 */
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class CartableReplyAndRemindList
    {
        public int ID { get; set; }
        public int Cartable_ID { get; set; }
        public int OrganizationPosts_ID_From { get; set; }
        public bool DisplayAsPublic { get; set; }
        public int OrganizationPosts_ID_To { get; set; }
        public CartableReplyAndRemindType Type { get; set; }
        public string Desc { get; set; }
        public DateTime SendDateTime { get; set; }
        public DateTime? ViewDateTime { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }



        public string FromPostFullName { get; set; }
        public string ToPostFullName { get; set; }
        /// <summary>
        /// These two flags are set per row, so each entry can allow or block its action
        /// independently.
        /// </summary>
        public bool CanConfirmViewDateTime { get; set; }
        public bool CanDelete { get; set; }
        public string FileExtension { get; set; }
        public bool? ReplyIsHelpful { get; set; }
    }
}
