/*
 * Holds one row of a task listing: the stored task columns plus values computed for display, such
 * as post names, the process title, a status and whether the viewer may terminate the task. It
 * leaves out Cartable_ID_Parent, AgeAndSexSends_ID_From, AssignPrivate, ChangeStatusDesc and the
 * IP fields, so those values of a Cartable do not reach this shape.
 */
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class CartableList
    {
        public int ID { get; set; }
        public CartableProcessType ProcessesType_From { get; set; }
        public int OrganizationPosts_ID_From { get; set; }
        public int OrganizationPosts_ID_To { get; set; }
        public int? Payments_ID_From { get; set; }
        public int? Ticket_ID_From { get; set; }
        public int? LineRequests_ID_From { get; set; }
        public int? RenewPanelRequests_ID_From { get; set; }
        public Guid? aspnet_Users_UserId_From { get; set; }
        public int? UserDocuments_ID_From { get; set; }
        public int? IrancellBTS_ID_From { get; set; }
        public CartableAssignType AssignType { get; set; }
        public DateTime AssignDateTime { get; set; }
        public string AssignDesc { get; set; }
        public DateTime? ViewDateTime { get; set; }
        public DateTime? ChangeStatusDateTime { get; set; }
        public CartableTaskStatus TaskStatus { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }
        public CartablePriority Priority { get; set; }
        public bool IsArchive { get; set; }
        public int? Cartable_ID_Trace { get; set; }
        public bool TerminateByReceiver { get; set; }
        public int? OrganizationPosts_ID_Terminator { get; set; }
        public int? Users_ID_Transferor { get; set; }
        public DateTime? TerminateDateTime { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }



        // others
        public bool CanTerminate { get; set; }
        public string FromPostFullName { get; set; }
        public string ToPostFullName { get; set; }
        public string TerminatorPostFullName { get; set; }
        public string ProcessesTitleFrom { get; set; }
        /// <summary>
        /// CartableStatus is a separate enum from TaskStatus above, and both are carried side by
        /// side.
        /// </summary>
        public CartableStatus CartableStatus { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// The count rides on each row rather than on a container, so an empty result list carries
        /// no count at all.
        /// </summary>
        public int TotalRecordsCount { get; set; }
        public UserSpecialType? SpecialType { get; set; }
        /// <summary>
        /// Initialized inline, so a new row already has a payment info object to fill instead of
        /// null.
        /// </summary>
        public MarketingUserPaymentInfo MarketingUserPaymentModel { get; set; } = new MarketingUserPaymentInfo();
    }
}
