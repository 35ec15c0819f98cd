/*
 * Entity for one sending line: its number, route, optional subject, flags, validity dates and
 * audit fields, plus collections of the feature records linked to the line. Scalar foreign keys
 * sit beside their navigation properties: SMSRoutes_ID with Route, SmslinesSubjects_Id with
 * Subject, and Users_ID_Creator and Users_ID_LastChanger with Creator and LastChanger. The Display
 * and Required attributes give Persian labels and validation messages for form binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSLine : CommonModelEntity
    {
        /// <summary>
        /// Sets the listed collections to empty lists, so a newly built line can take items in them
        /// without a null check.
        /// </summary>
        public SMSLine()
        {
            SenderSecretaries = new List<Secretary>();
            ReceiverSecretaries = new List<Secretary>();
            SenderTransfers = new List<Transfer>();
            ReceiverTransfers = new List<Transfer>();
            Polls = new List<Poll>();
            PollOptions = new List<PollOption>();
            IntelligentSends = new List<IntelligentSend>();
            CorrespondingSends = new List<CorrespondingSend>();
            UserLines = new List<UserLine>();
            AgeAndSexSends = new List<AgeAndSexSend>();
            SMSEvents = new List<SMSEvent>();
            TariffPrices = new List<TariffPrice>();
            ReceiverIntelligentSecretaries = new List<IntelligentSecretary>();
            SenderIntelligentSecretaries = new List<IntelligentSecretary>();
            ReceiverAddToPhoneBooks = new List<AddToPhoneBook>();
            SenderAddToPhoneBooks = new List<AddToPhoneBook>();
            ReceiverSMSCodeReaders = new List<SMSCodeReader>();
            SenderSMSCodeReaders = new List<SMSCodeReader>();
        }

        public int ID { get; set; }

        /// <summary>
        /// Required rejects a number that is null, empty or whitespace only when the line is
        /// validated.
        /// </summary>
        [Display(Name = "شماره خط")]
        [Required(ErrorMessage = "لطفا شماره خط را وارد کنید")]
        public string Number { get; set; }

        [Display(Name = "خط فعال است؟")]
        public bool IsActive { get; set; }

        [Display(Name = "خط گزارش تحویل دارد؟")]
        public bool HasDeliveryReport { get; set; }

        [Display(Name = "پیش شماره")]
        [Required(ErrorMessage = "لطفا پیش شماره را وارد کنید")]
        public int SMSRoutes_ID { get; set; }

        /// <summary>
        /// Nullable, so a line may have no subject; this key pairs with Subject and with
        /// SMSLinesSubjects.SMSLines.
        /// </summary>
        public int? SmslinesSubjects_Id { get; set; }

        [Display(Name = "شرح وضعیت")]
        public string Desc { get; set; }

        /// <summary>
        /// These nullable flags keep a third state, null, that is distinct from false; the same
        /// holds for SwapOperatorAccount.
        /// </summary>
        [Display(Name = "خط خدماتی است؟")]
        public bool? IsService { get; set; }

        [Display(Name = "خط تبلیغاتی است؟")]
        public bool? IsCommercialUsage { get; set; }

        /// <summary>
        /// These audit fields record who created the line and who last changed it, when, and from
        /// which IP string.
        /// </summary>
        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }

        /// <summary>
        /// Both dates are optional, and null means no date was stored.
        /// </summary>
        public DateTime? RegisterDate { get; set; }

        public DateTime? ExpireDate { get; set; }

        public bool? SwapOperatorAccount { get; set; }

        /// <summary>
        /// These navigation properties and the collections below are virtual, so a derived proxy
        /// type can override them.
        /// </summary>
        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }

        public virtual SMSRoute Route { get; set; }

        public virtual SMSLinesSubjects Subject { get; set; }

        public virtual ICollection<UserLine> UserLines { get; set; }
        /// <summary>
        /// Secretaries, code readers, transfers, intelligent secretaries and phone book entries
        /// each appear twice, once for each role, sender or receiver, so one record type can
        /// reference the line in either role.
        /// </summary>
        public virtual ICollection<Secretary> SenderSecretaries { get; set; }
        public virtual ICollection<Secretary> ReceiverSecretaries { get; set; }
        public virtual ICollection<SMSCodeReader> ReceiverSMSCodeReaders { get; set; }
        public virtual ICollection<SMSCodeReader> SenderSMSCodeReaders { get; set; }
        public virtual ICollection<Poll> Polls { get; set; }
        public virtual ICollection<PollOption> PollOptions { get; set; }
        public virtual ICollection<Transfer> SenderTransfers { get; set; }
        public virtual ICollection<Transfer> ReceiverTransfers { get; set; }
        public virtual ICollection<IntelligentSend> IntelligentSends { get; set; }
        public virtual ICollection<CorrespondingSend> CorrespondingSends { get; set; }
        public virtual ICollection<AgeAndSexSend> AgeAndSexSends { get; set; }
        public virtual ICollection<SMSEvent> SMSEvents { get; set; }
        public virtual ICollection<TariffPrice> TariffPrices { get; set; }
        public virtual ICollection<IntelligentSecretary> ReceiverIntelligentSecretaries { get; set; }
        public virtual ICollection<IntelligentSecretary> SenderIntelligentSecretaries { get; set; }
        public virtual ICollection<AddToPhoneBook> SenderAddToPhoneBooks { get; set; }
        public virtual ICollection<AddToPhoneBook> ReceiverAddToPhoneBooks { get; set; }
        public virtual ICollection<SMSQRSendAndReceive> SMSQRSendAndRecives { get; set; }
    }
}
