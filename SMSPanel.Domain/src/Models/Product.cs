/*
 * Defines a sales package: its tariffs, sending limits, validity, credit and price, feature flags,
 * per-route refund rules and audit data, with navigation to tariffs, users, permissions and
 * messages. Validation attributes supply the form labels and error messages, and each message puts
 * the field's display name where {0} stands. CopyTo writes this instance's scalar values onto
 * another Product, so a caller can move edited values onto an existing object one field at a time.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class Product : CommonModelEntity
    {
        /// <summary>
        /// Starts the four collections empty, so users, permissions and messages can be added to a
        /// new package without null checks.
        /// </summary>
        public Product()
        {
            this.ProductTemplateUsers = new List<User>();
            this.ProductDataUsers = new List<User>();
            this.Permissions = new List<Permission>();
            this.ProductMessages = new List<Message>();
        }

        #region Properties
        public int ID { get; set; }
        /// <summary>
        /// With {0} in the message, validation inserts the Display name, so the error shows this
        /// field's own label. Because the field is nullable, Required rejects a missing tariff.
        /// </summary>
        [Display(Name = "تعرفه پیامک")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        public int? Tariffs_ID { get; set; }
        [Display(Name = "شرح کلیشه ای")]
        public int? StereoTypes_ID { get; set; }
        [Display(Name = "نوع کاربر")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        public SMSPanel.Domain.Enums.UserType UserType { get; set; }
        [Display(Name = "نام بسته")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        public string Name { get; set; }
        [Display(Name = "نوع بسته")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        public SMSPanel.Domain.Enums.ProductType ProductType { get; set; }
        /// <summary>
        /// The int limits are non-nullable, so Required always finds a value on the object and an
        /// unset limit is 0. Nothing in this class relates MaxSend to MaxDailySend.
        /// </summary>
        [Display(Name = "سقف ارسال")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        public int MaxSend { get; set; }
        [Display(Name = "سقف ارسال روزانه")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public int MaxDailySend { get; set; }
        /// <summary>
        /// SendDelay has no Required, so it is the only limit here without a validation message.
        /// </summary>
        [Display(Name = "فاصله زمانی پیام های ارسالی")]
        public int SendDelay { get; set; }
        [Display(Name = "سقف کاربر")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public int MaxUsers { get; set; }
        [Display(Name = "قالب گرافیکی")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public int Template { get; set; }
        /// <summary>
        /// Has no attributes, unlike Validity; any link between the two is set outside this class.
        /// </summary>
        public System.DateTime StartValidityDateTime { get; set; }
        [Display(Name = "مدت اعتبار")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public int Validity { get; set; }
        /// <summary>
        /// The format ###0 prints the amount with no grouping and no decimal places, in edit fields
        /// as well; 12345.6 shows as 12346, and 0 shows as 0.
        /// </summary>
        [Display(Name = "مبلغ اعتبار")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:###0}")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public decimal Credit { get; set; }
        [Display(Name = "هزینه تمدید")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:###0}")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public decimal Price { get; set; }
        [Display(Name = "بسته فعال باشد؟")]
        public bool IsActive { get; set; }
        [Display(Name = "سقف درخواست")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public int MaxTicket { get; set; }
        [Display(Name = "سقف تعداد خط")]
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید")]
        public int MaxLine { get; set; }
        [Display(Name = "تعرفه ثابت باشد؟")]
        public bool FixTraiff { get; set; }
        [Display(Name = "وب سرویس داشته باشد؟")]
        public bool WebService { get; set; }
        [Display(Name = "امکان URL را داشته باشد؟")]
        public bool URL { get; set; }
        [Display(Name = "شماره نمایش داده شود؟")]
        public bool ShowNumbers { get; set; }
        [Display(Name = "تحویل فعال باشد؟")]
        public bool Delivery { get; set; }
        [Display(Name = "محتوی شرح کلیشه ای")]
        public string StereoTypeContent { get; set; }
        [Display(Name = "برای کاربر قابل مشاهده باشد؟")]
        public bool VisibleForUser { get; set; }
        [Display(Name = "تعرفه خط")]
        public int? LineTariffs_ID { get; set; }

        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public System.DateTime CreateDateTime { get; set; }
        public System.DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        /// <summary>
        /// Nullable, so Required rejects a null choice. SlsRefundCostType and FanapRefundCostType
        /// carry no Required and may stay null.
        /// </summary>
        [Display(Name = "نحوه برگشت هزینه خطوط 50001و50009")]
        [Required(ErrorMessage = "لطفا نحوه برگشت هزینه را مشخص نمایید")]
        public TariffPriceRefundCostType? Rpg5000RefundCostType { get; set; }

        [Display(Name = "نحوه برگشت هزینه خطوط 50002و50005")]
        public TariffPriceRefundCostType? SlsRefundCostType { get; set; }

        [Display(Name = "نحوه برگشت هزینه خطوط 1000")]
        [Required(ErrorMessage = "لطفا نحوه برگشت هزینه را مشخص نمایید")]
        public TariffPriceRefundCostType? RahyabRefundCostType { get; set; }

        [Display(Name = "نحوه برگشت هزینه خطوط 9998 AT")]
        [Required(ErrorMessage = "لطفا نحوه برگشت هزینه را مشخص نمایید")]
        public TariffPriceRefundCostType? ArianTellRefundCostType { get; set; }

        [Display(Name = "نحوه برگشت هزینه خطوط PM")]
        [Required(ErrorMessage = "لطفا نحوه برگشت هزینه را مشخص نمایید")]
        public TariffPriceRefundCostType? PMeliRefundCostType { get; set; }

        [Display(Name = "نحوه برگشت هزینه خطوط 5000 AR")]
        [Required(ErrorMessage = "لطفا نحوه برگشت هزینه را مشخص نمایید")]
        public TariffPriceRefundCostType? ArmaghanRefundCostType { get; set; }
        [Display(Name = "نحوه برگشت هزینه خطوط Fa")]
        public TariffPriceRefundCostType? FanapRefundCostType { get; set; }

        #endregion Properties

        #region Navigation Properties
        /// <summary>
        /// Tariff and LineTariffs are reached through Tariffs_ID and LineTariffs_ID.
        /// </summary>
        public virtual Tariff Tariff { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual LineTariff LineTariffs { get; set; }
        public virtual ICollection<User> ProductDataUsers { get; set; }
        public virtual ICollection<User> ProductTemplateUsers { get; set; }
        public virtual ICollection<Permission> Permissions { get; set; }
        public virtual ICollection<Message> ProductMessages { get; set; }
        #endregion Navigation Properties

        #region Methods
        /// <summary>
        /// Copies field by field, including ID and the audit fields, so the target takes on this
        /// product's identity and history. Navigation properties, LineTariffs_ID,
        /// ArmaghanRefundCostType and FanapRefundCostType are not written, so the target keeps its
        /// own values for them. A null target throws NullReferenceException on the first
        /// assignment.
        /// </summary>
        public void CopyTo(Product product)
        {
            product.ID = this.ID;
            product.Tariffs_ID = this.Tariffs_ID;
            product.StereoTypes_ID = this.StereoTypes_ID;
            product.UserType = this.UserType;
            product.Name = this.Name;
            product.ProductType = this.ProductType;
            product.MaxSend = this.MaxSend;
            product.MaxDailySend = this.MaxDailySend;
            product.SendDelay = this.SendDelay;
            product.MaxUsers = this.MaxUsers;
            product.Template = this.Template;
            product.StartValidityDateTime = this.StartValidityDateTime;
            product.Validity = this.Validity;
            product.Credit = this.Credit;
            product.Price = this.Price;
            product.IsActive = this.IsActive;
            product.MaxTicket = this.MaxTicket;
            product.MaxLine = this.MaxLine;
            product.FixTraiff = this.FixTraiff;
            product.WebService = this.WebService;
            product.URL = this.URL;
            product.ShowNumbers = this.ShowNumbers;
            product.Delivery = this.Delivery;
            product.StereoTypeContent = this.StereoTypeContent;
            product.VisibleForUser = this.VisibleForUser;
            product.Users_ID_Creator = this.Users_ID_Creator;
            product.Users_ID_LastChanger = this.Users_ID_LastChanger;
            product.CreateDateTime = this.CreateDateTime;
            product.LastChangeDateTime = this.LastChangeDateTime;
            product.CreatorIP = this.CreatorIP;
            product.LastChangerIP = LastChangerIP;
            product.Rpg5000RefundCostType = this.Rpg5000RefundCostType;
            product.SlsRefundCostType = this.SlsRefundCostType;
            product.RahyabRefundCostType = this.RahyabRefundCostType;
            product.ArianTellRefundCostType = this.ArianTellRefundCostType;
            product.PMeliRefundCostType = this.PMeliRefundCostType;
        }
        #endregion Methods
    }
}
