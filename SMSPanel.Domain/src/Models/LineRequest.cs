/*
 * Holds the data shapes of the SMS panel: persisted entities for line requests, line tariffs and
 * their prices, logs, messages, organization posts and units, payments, permissions and phone book
 * contacts, plus flat list, report and export classes that carry a subset of their fields. Most
 * entities pair integer foreign-key fields with virtual navigation properties, and many repeat the
 * same block of creator, last-changer, date and IP audit fields. Constructors create the
 * navigation collections up front, so a new instance can have related items added to it at once.
 * OrganizationPost and OrganizationUnit each form a tree through a nullable parent id, a Parent
 * reference and a Children collection. The one computed member is
 * LineTariffPriceList.SampleNumber, which builds a masked example number from a route number and a
 * digit count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Constants;
using SMSPanel.Domain.Enums;
using System.ComponentModel.DataAnnotations;
namespace SMSPanel.Domain.Models
{
    // درخواست خط
    public class LineRequest : CommonModelEntity
    {
        /// <summary>
        /// Creates the cartable collection up front, so LineRequestFromCartables is non-null on any
        /// instance built with new and can be added to before the request is saved.
        /// </summary>
        public LineRequest()
        {
            LineRequestFromCartables = new List<Cartable>();
        }

        // شناسه                
        public int ID { get; set; }
        // مشخص کردن کاربر درخواست کننده خط                
        [Required(ErrorMessage = "لطفا {0} را وارد نمائید"), Display(Name = "کاربر درخواست کننده")]
        public int Users_ID_Owner { get; set; }

        /// <summary>
        /// Plain integer with no validation attribute; model validation does not check that it
        /// names an existing route, so the value must be set by the code that creates the request.
        /// </summary>
        public int SMSRoutes_ID { get; set; }

        /// <summary>
        /// Type has only a Display attribute, while RequestLineType and RequestNumberLen below are
        /// also marked Required. In every Required message here, {0} is replaced by the property's
        /// Display name, so a missing digit count reports the message with "تعداد ارقام" in place
        /// of {0}.
        /// </summary>
        [Display(Name = "نوع درخواست")]
        public LineRequestType Type { get; set; }
        //نوع شماره
        [Required(ErrorMessage = "لطفا {0} را وارد نمائید"), Display(Name = "نوع شماره")]
        public RequestLineType RequestLineType { get; set; }

        // شماره درخواستی                
        [Display(Name = "شماره درخواستی")]
        public string RequestNumber { get; set; }

        // تعداد ارقام                 
        [Required(ErrorMessage = "لطفا {0} را وارد نمائید"), Display(Name = "تعداد ارقام")]
        public int RequestNumberLen { get; set; }

        // وضعیت                
        [Display(Name = "وضعیت درخواست")]
        public LineRequestStatus Status { get; set; }
        // قیمت                
        [Display(Name = "قیمت شماره")]
        public decimal? Price { get; set; }
        // شرح                
        [Display(Name = "شرح")]
        public string Desc { get; set; }
        // مشخص کردن نوع خط به عنوان خط هدیه یا غیر هدیه برای شماره های استعلام قیمت شده                
        [Display(Name = "تخصیص به عنوان خط هدیه")]
        public bool IsGift { get; set; }
        //نام فایل کارت ملی
        public string NationalCardFileType { get; set; }
        //نام فایل قبض تلفن 
        public string PhoneBillFileType { get; set; }
        //نام فایل فرم ثبت نام 
        public string RegisterFormFileType { get; set; }
        //نام فایل کارت ملی مدیر عامل
        public string MobileOwnershipNationalCardFileType { get; set; }
        //نام فایل  اسناد مالکیت
        public string MobileOwnershipDocumentFileType { get; set; }
        // وضعیت پرداخت                
        [Display(Name = "وضعیت پرداخت")]
        public PaymentStatus PaymentStatus { get; set; }

        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }

        /// <summary>
        /// Owner and Creator are two separate references to User; the matching keys are
        /// Users_ID_Owner and Users_ID_Creator, which may hold different users, for example when
        /// one user registers a request on behalf of another.
        /// </summary>
        public virtual User Owner { get; set; }
        public virtual User Creator { get; set; }
        public virtual SMSRoute SMSRoute { get; set; }
        public virtual ICollection<Cartable> LineRequestFromCartables { get; set; }
        
       
    }

    /// <summary>
    /// Flat row shape of a line request with no navigation properties and no validation attributes;
    /// UserName is carried as text rather than as a User reference.
    /// </summary>
    public class LineRequestList
    {
        public int ID { get; set; }
        public LineRequestType Type { get; set; }
        public string UserName { get; set; }
        public string RequestNumber { get; set; }
        public int RequestNumberLen { get; set; }
        public LineRequestStatus Status { get; set; }
        public decimal? Price { get; set; }
        public RequestLineType RequestLineType { get; set; }
        public string Desc { get; set; }
        public PaymentStatus PaymentStatus { get; set; }
        public int Users_ID_Owner { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        /// <summary>
        /// InquiryPrice has no counterpart on LineRequest itself, so it must be filled from another
        /// source when rows are built.
        /// </summary>
        public bool InquiryPrice { get; set; }
        public bool IsGift { get; set; }

       
    }
	
	/// <summary>
	/// Minimal pair of an identifier and a number string, with no validation or relations.
	/// </summary>
	public class LineHeadNumber
    {
        public int ID { get; set; }
        public string Number { get; set; }

    }


    /// <summary>
    /// One price row of a tariff for a given route, line type, custom type and digit count. Price
    /// is nullable; its DisplayFormat "{0:#,##}" groups thousands with commas, so 1500000 shows as
    /// "1,500,000", and because every placeholder is '#', a price of 0 renders as an empty string.
    /// ApplyFormatInEditMode makes the edit field show the same grouped text.
    /// </summary>
    public class LineTariffPrice : CommonModelEntity
    {
        public int ID { get; set; }
        // شناسه تعرفه خط                
        [Display(Name = "لینک تعرفه خط")]
        public int LineTariffs_ID { get; set; }
        // شماره درگاه                
        [Display(Name = "مسیر")]
        public int SMSRoutes_ID { get; set; }

        [Display(Name = "نوع خط")]
        public RequestLineType LineType { get; set; }


        [Display(Name = "نوع خط سفارشی")]
        public RequestLineCustomType LineCustomType { get; set; }
        // تعداد رقم                
        [Required(ErrorMessage = "لطفا {0} را وارد نمائید"), Display(Name = "تعداد ارقام")]
        public int NumberOfDigits { get; set; }
        // قیمت                
        [Display(Name = "قیمت"), DisplayFormat(DataFormatString = "{0:#,##}", ApplyFormatInEditMode = true)]
        public decimal? Price { get; set; }
        // استعلام قیمت                
        [Display(Name = "استعلام شود؟")]
        public bool Inquiry { get; set; }
        

        /// <summary>
        /// LineTariffs is named in the plural but holds a single LineTariff, matching the
        /// LineTariffs_ID key above; SmsRoute pairs with SMSRoutes_ID.
        /// </summary>
        public virtual LineTariff LineTariffs { get; set; }
        public virtual SMSRoute SmsRoute { get; set; }


    }

    /// <summary>
    /// Flat pricing row that places a custom and a non-custom price side by side for one route and
    /// digit count; both prices are non-nullable decimals here, unlike LineTariffPrice.Price.
    /// </summary>
    public class LineTariffPriceList
    {
       
        // شماره درگاه                
        public string RouteName { get; set; }
        // شماره درگاه                
        
        public string RouteNumber { get; set; }

        public int NumberOfDigits { get; set; }

        public decimal CustomPrice { get; set; }

        public decimal NonCustomPrice { get; set; }

        public int SMSRoutes_ID { get; set; }
        public bool Inquiry { get; set; }

        /// <summary>
        /// Computed on every read from SMSRoutes_ID, RouteNumber and NumberOfDigits; nothing is
        /// stored. It returns a masked example number in which each '*' stands for one free digit.
        /// </summary>
        public string SampleNumber
        {
            get
            {
                // Len is the number of '*' characters to append; it is computed separately in each
                // branch.
                int Len = 0;
                string FirstValue = RouteNumber;

                StringBuilder SecondValue = new StringBuilder();
                // Compares the route id with the integer that EnumExtensionMethods.GetValue
                // returns for SMSRoutes.Iran; every other route takes this first branch.
                if (SMSRoutes_ID != Common.Extensions.EnumExtensionMethods.GetValue(Common.Enums.SMSRoutes.Iran))
                {

                    // RouteNumber must be non-null on this branch because its Length is read. With
                    // RouteNumber "3000" and NumberOfDigits 8, Len is 8 - 4 = 4. If NumberOfDigits
                    // is less than or equal to the prefix length, Len is zero or negative and the
                    // loop below appends nothing.
                    Len = (NumberOfDigits - FirstValue.Length);
                    SecondValue = new StringBuilder();

                    // Appends one '*' per remaining digit; with Len 4 the builder holds "****".
                    for (int i = 0; i < Len; i++)
                    {
                        SecondValue.Append("*");
                    }
                    // String concatenation calls ToString on the builder, so the example above
                    // returns "3000****", and a non-positive Len returns RouteNumber unchanged.
                    return FirstValue + SecondValue;
                }
                else
                {
                // On this branch RouteNumber is not read at all; the fixed literal prefix replaces
                // it.
                string iranCode = "021";

                    // All NumberOfDigits positions are masked, and the prefix length is not
                    // subtracted as it is in the other branch.
                    Len = (NumberOfDigits);
                    SecondValue = new StringBuilder();

                    for (int i = 0; i < Len; i++)
                    {
                        SecondValue.Append("*");
                    }
                    // With NumberOfDigits 8 this returns "021" followed by eight '*' characters,
                    // so the result is three characters longer than the digit count.
                    return iranCode + SecondValue;

                }


            }
        }



    }


    /// <summary>
    /// Named tariff that groups price rows and products; its validated fields are only Title
    /// (required) and Desc.
    /// </summary>
    public class LineTariff : CommonModelEntity
    {
        /// <summary>
        /// Both collections start empty and non-null so that products and price rows can be
        /// attached to a new tariff before it is saved.
        /// </summary>
        public LineTariff()
        {

            Products = new List<Product>();
            LineTariffPriceses = new List<LineTariffPrice>();


        }
        public int ID { get; set; }
        // عنوان تعرفه                
        [Required(ErrorMessage = "لطفا {0} را وارد کنید"), Display(Name = "عنوان تعرفه")]
        public string Title { get; set; }

        // شرح                
        [Display(Name = "شرح")]
        public string Desc { get; set; }
        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }

        public virtual ICollection<Product> Products { get; set; }
        /// <summary>
        /// LineTariffPriceses is the inverse side of LineTariffPrice.LineTariffs.
        /// </summary>
        public virtual ICollection<LineTariffPrice> LineTariffPriceses { get; set; }

        public virtual User Creator { get; set; }
    }




    /// <summary>
    /// List shape of a tariff with only ID, Title and Desc, without audit fields or collections.
    /// </summary>
    public class LineTariffList
    {

        public int ID { get; set; }
        public string Title { get; set; }
        public string Desc { get; set; }
        
        

    }


    /// <summary>
    /// One activity record. SubEntities_ID is nullable, so a log row may have no subsystem, while
    /// Users_ID is always an integer. The DateTime property shares its name with its type; C#
    /// resolves such a name by context, so DateTime.Now still refers to the type inside this class.
    /// </summary>
    public class Log : CommonModelEntity
    {

        // شناسه               
        public int ID { get; set; }
        // شناسه کاربر                
        public int Users_ID { get; set; }
        // شناسه زیر سامانه لاگ سیستم                
        public int? SubEntities_ID { get; set; }
        // نوع لاگ یا فعالیت انجام شده                
        public int LogType { get; set; }
        // آی پی                
        public string IP { get; set; }
        // عاملی که فرایند مشاهده را انجام داده است                
        public string Agent { get; set; }
        // صفحه ای از سایت که مشاهده کرده                
        public string Page { get; set; }
        // صفحه مبدأ آمدن به سایت                
        public string Referal { get; set; }
        // تاریخ و زمان مشاهده                
        public DateTime DateTime { get; set; }
        // شرح                
        public string Desc { get; set; }

        /// <summary>
        /// SubEntity pairs with the nullable SubEntities_ID key, so it can be null for logs without
        /// a subsystem.
        /// </summary>
        public virtual SubEntity SubEntity { get; set; }
        public virtual User User { get; set; }



    }

    /// <summary>
    /// Notice shown to users within a date range. Text carries AllowHtml, so ASP.NET MVC request
    /// validation lets HTML markup be posted in this field only. The date fields use the
    /// AmibPersianDate UIHint, so MVC picks the editor and display templates of that name for them.
    /// IsBox and the other Required bool and enum fields always hold a value once bound.
    /// </summary>
    public class Message : CommonModelEntity
    {
        // شناسه             
        public int ID { get; set; }
        // عنوان                
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید"), Display(Name = "عنوان")]
        public string Title { get; set; }
        //متن                
        [Display(Name = "متن"),AllowHtml]
        public string Text { get; set; }
        // نوع پیام                
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید"), Display(Name = "نوع اطلاع")]
        public MessageType Type { get; set; }
        // وضعیت                
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید"), Display(Name = "وضعیت")]
        public ActiveStatus Status { get; set; }
        // تاریخ شروع                
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید"), Display(Name = "تاریخ شروع"), DataType(DataType.DateTime), UIHint("AmibPersianDate")]
        public DateTime BeginDate { get; set; }
        // تاریخ پایان                
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید"), Display(Name = "تاریخ اتمام"), DataType(DataType.DateTime), UIHint("AmibPersianDate")]
        public DateTime EndDate { get; set; }
        // مکان                
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید"), Display(Name = "مکان")]
        public MessagePlace Place { get; set; }
        // پیام از نوع بازشدنی                
        [Required(ErrorMessage = "لطفا {0} را مشخص کنید"), Display(Name = "پیام از نوع بازشدنی")]
        public bool IsBox { get; set; }
        
       
        // پیام سراسری
        [Display(Name = "پیام سراسری")]
        public bool IsGlobal { get; set; }
        // شماره کاربر                
        public int? Users_ID { get; set; }
        // شماره محصول                
        public int? Products_ID { get; set; }
        // نوع کاربر                
        [Display(Name = "نوع کاربر")]
        public UserType? UserType { get; set; }

        /// <summary>
        /// TargetType has no attributes. Users_ID, Products_ID and UserType above are all nullable,
        /// so a message can leave any of them unset.
        /// </summary>
        public MessageTargetType TargetType { get; set; }


        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }

        /// <summary>
        /// Four navigation properties point at users or products: Creator, LastChanger, and the
        /// optional User and Product that pair with the nullable Users_ID and Products_ID keys.
        /// </summary>
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual User User { get; set; }
        public virtual Product Product { get; set; }
    }
    /// <summary>
    /// List row of a message that replaces the separate user, product and user-type fields with one
    /// target described by TargetName, TargetType and a nullable TargetId.
    /// </summary>
    public class MessageList
    {

        public int ID { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public MessageType Type { get; set; }
        public ActiveStatus Status { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public MessagePlace Place { get; set; }

        /// <summary>
        /// Text name of the target, carried in the row so that no navigation property is needed.
        /// </summary>
        public string TargetName { get; set; }
        public MessageTargetType TargetType { get; set; }
        public int? TargetId { get; set; }
    }


    // مشخصات واحد های سازمانی
    public class OrganizationPost : CommonModelEntity
    {

        /// <summary>
        /// Creates all seven collections of the post (three cartable relations, child posts,
        /// responsible posts, sent and received reply-and-remind items), so none is null on a new
        /// instance.
        /// </summary>
        public OrganizationPost()
        {
            FromOrganizationPostCartables = new List<Cartable>();
            ToOrganizationPostCartables = new List<Cartable>();
            TerminatorOrganizationPostCartables = new List<Cartable>();
            Children = new List<OrganizationPost>();
            ResponsiblePosts = new List<ResponsiblePost>();
            SenderCartableReplyAndReminders= new List<CartableReplyAndRemind>();
            ReceiverCartableReplyAndReminders= new List<CartableReplyAndRemind>();


        }
        // شناسه            
        public int ID { get; set; }
        // نام واحد سازمانی در درخت پست سازمانی این واحد سازمانی(پدر)
        public int? OrganizationPosts_ID { get; set; }
        //واحد سازمان                
        [Required(ErrorMessage = "لطفا واحد سازمانی را وارد کنید"), Display(Name = "واحد سازمانی")]
        public int OrganizationUnits_ID { get; set; }
        // عنوان پست سازمانی                
        [Required(ErrorMessage = "لطفا عنوان پست سازمانی را وارد کنید"), Display(Name = "عنوان پست سازمانی")]
        public string Name { get; set; }
        // وضعیت فعال                
        [Required(ErrorMessage = "لطفا وضعیت را مشخص کنید"), Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }
        // شرح                
        [Display(Name = "شرح")]
        public string Desc { get; set; }

        // مجوز دارد بتواند به مسئول بلافاصله بالا درخواست غیر از کل سازمان را اختصاص دهد                
        [Display(Name = "اجازه درخواست به نماینده اصلی")]
        public bool AllowDirectAssign { get; set; }
        // آیا برگ درخت می باشد؟                
        public bool IsLeaf { get; set; }
        // شماره لایه                
        public int LayerNo { get; set; }
        //  شماره مدیر واحد سازمانی                
        public int? Users_ID_Owner { get; set; }
        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }

        // پست در تقسیم کار اتوماتیک لحاظ شود   
        [Display(Name = "پست در تقسیم کار اتوماتیک لحاظ شود؟")]
        public bool IsInAutoAssignTask { get; set; }
        /// <summary>
        /// Owner pairs with the nullable Users_ID_Owner, so a post may have no manager; Creator and
        /// LastChanger pair with the non-nullable audit ids.
        /// </summary>
        public virtual User Owner { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        /// <summary>
        /// Parent pairs with the nullable OrganizationPosts_ID, so root posts have no parent.
        /// LayerNo and IsLeaf are plain stored values, and nothing in this class derives them from
        /// Parent or Children, so code that moves a post or adds a child must keep them in step
        /// itself.
        /// </summary>
        public virtual OrganizationPost Parent { get; set; }
        public virtual OrganizationUnit OrganizationUnit { get; set; }
        public virtual ICollection<OrganizationPost> Children { get; set; }
        /// <summary>
        /// Three separate cartable collections, so the same post can take part in a cartable item
        /// as the sender, the receiver or the terminator, and each role is reached through its own
        /// collection.
        /// </summary>
        public virtual ICollection<Cartable> FromOrganizationPostCartables { get; set; }
        public virtual ICollection<Cartable> ToOrganizationPostCartables { get; set; }
        public virtual ICollection<Cartable> TerminatorOrganizationPostCartables { get; set; }
        public virtual ICollection<ResponsiblePost> ResponsiblePosts { get; set; }
        /// <summary>
        /// Sender and receiver reply-and-remind items are kept apart in the same way, one
        /// collection per role.
        /// </summary>
        public virtual ICollection<CartableReplyAndRemind> SenderCartableReplyAndReminders { get; set; }
        public virtual ICollection<CartableReplyAndRemind> ReceiverCartableReplyAndReminders { get; set; }

    }

    /// <summary>
    /// Tree of organization units that holds posts. Unlike the other entities in this set, this
    /// class does not derive from CommonModelEntity.
    /// </summary>
    public class OrganizationUnit
    {
        /// <summary>
        /// Posts and child units start as empty collections so that a new unit can be filled before
        /// it is saved.
        /// </summary>
        public OrganizationUnit()
        {
            OrganizationPosts = new List<OrganizationPost>();
            Children = new List<OrganizationUnit>();
        }
        // شناسه            
        public int ID { get; set; }

        // نام واحد سازمانی در درخت واحد های سازمانی این واحد سازمانی(پدر)
        public int? OrganizationUnits_ID { get; set; }
        // نام واحد سازمانی                
        [Required(ErrorMessage = "لطفا عنوان واحد سازمانی را وارد کنید"), Display(Name = "عنوان واحد سازمانی")]
        public string Name { get; set; }
        // شماره لایه                
        public int LayerNo { get; set; }
        // وضعیت فعال                
        [Required(ErrorMessage = "لطفا وضعیت را وارد کنید"), Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }
        // آیا برگ درخت می باشد؟                
        public bool IsLeaf { get; set; }
        // شرح واحد سازمانی                
        [Display(Name = "شرح")]
        public string Desc { get; set; }

        //  شماره مدیر واحد سازمانی                
        public int? Users_ID_Owner { get; set; }
        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }
        public virtual User Owner { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        /// <summary>
        /// Parent pairs with the nullable OrganizationUnits_ID; as with posts, LayerNo and IsLeaf
        /// are stored rather than computed from the tree.
        /// </summary>
        public virtual OrganizationUnit Parent { get; set; }
        public virtual ICollection<OrganizationPost> OrganizationPosts { get; set; }
        public virtual ICollection<OrganizationUnit> Children { get; set; }
    }
    /// <summary>
    /// One payment record. PayAmount is required as a decimal, while PaymentDate is nullable, so a
    /// payment can exist with an amount but no date. LastFourDigit is a string, so any leading
    /// zeros are kept.
    /// </summary>
    public class Payment : CommonModelEntity
    {

        /// <summary>
        /// Transactions, cartable links and renew-panel requests start empty, so all three can be
        /// attached to a new payment.
        /// </summary>
        public Payment()
        {
            Transactions = new List<Transaction>();
            PaymentFromCartables = new List<Cartable>();
            RenewPanelRequests = new List<RenewPanelRequest>();
        }
        // شناسه               
        public int ID { get; set; }
        // نوع پرداخت                
        public PaymentMethodType PaymentMethodType { get; set; }
        // شماره حساب بانکی                
        public int BankAccounts_ID { get; set; }
        // شماره سند بانکی یا شماره ی واریز                
        public string PaymentIdentification { get; set; }
        // 4 رقم آخر شماره حساب                
        public string LastFourDigit { get; set; }
        // تاریخ پرداخت                
        public DateTime? PaymentDate { get; set; }
        // نام واریز کننده                
        public string PayerName { get; set; }
        // مبلغ پرداخت                
        public decimal PayAmount { get; set; }
        // وضعیت پرداخت                
        public PaymentStatus PayStatus { get; set; }
        // شماره رهگیری الکترونیکی پرداخت 
        public string ElectronicPaymentRefId { get; set; }
        // شرح                
        public string Desc { get; set; }
        // شماره زیر سامانه                
        public int SubEntities_ID { get; set; }
        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }
        /// <summary>
        /// DiscountId is a nullable integer with no matching navigation property in this class.
        /// </summary>
        public int? DiscountId { get; set; }


        public virtual BankAccount BankAccount { get; set; }
        public virtual SubEntity SubEntity { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<Cartable> PaymentFromCartables { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }

        /// <summary>
        /// A payment can be linked to several renew-panel requests through this collection.
        /// </summary>
        public virtual ICollection<RenewPanelRequest> RenewPanelRequests { get; set; }

    }


    /// <summary>
    /// Flat report row that joins user, line number and payment fields; LineRequestId ties it back
    /// to a LineRequest by key only, and PaymentDate is non-nullable here although
    /// Payment.PaymentDate is nullable.
    /// </summary>
    public class UserLinePaymentReport
    {

        public string UserName { get; set; }
        public DateTime PaymentDate { get; set; }
        public string LineNumber { get; set; }
        public decimal PaymentAmount { get; set; }
        public int LineRequestId { get; set; }
        public PaymentMethodType PaymentMethodType { get; set; }
        public PaymentStatus PaymentStatus { get; set; }
        public string PaymentRefId { get; set; }
        public int TotalRecordsCount { get; set; }


    }
    /// <summary>
    /// Access rule for one subsystem with separate View and Access flags. Users_ID and Products_ID
    /// are both nullable, so a row can name a user, a product, both or neither, while
    /// SubEntities_ID is always set.
    /// </summary>
    public class Permission : CommonModelEntity
    {
        // شناسه               
        public int ID { get; set; }
        // شماره کاربر                
        public int? Users_ID { get; set; }
        // شماره محصول                
        public int? Products_ID { get; set; }
        // شماره زیر سامانه                
        public int SubEntities_ID { get; set; }
        // مجوز دسترسی                
        public bool View { get; set; }
        // وضعیت مجوز ثبت                
        public bool Access { get; set; }
        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }

        /// <summary>
        /// Product and User pair with the nullable keys above and are null when those keys are.
        /// </summary>
        public virtual Product Product { get; set; }
        public virtual SubEntity SubEntity { get; set; }
        public virtual User User { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
    }
    /// <summary>
    /// Contact record. Mobile is Required, and its pattern accepts one of the prefixes +989, 989,
    /// 00989, 0989, 09 or 9 followed by exactly nine digits; RegularExpressionAttribute requires
    /// the whole value to match, so "09000000000" and "+989000000000" pass, while a value with
    /// spaces or extra characters fails. Email is optional: its pattern runs only on a non-empty
    /// value and needs an alphanumeric first and last character on each side of '@', and a final
    /// label of 2 to 9 letters.
    /// </summary>
    public class PhoneBook : CommonModelEntity
    {

        /// <summary>
        /// Only PhoneBookEvetns is created here; PhoneBooksInGroups is not, so it stays null on a
        /// new instance until it is assigned or loaded.
        /// </summary>
        public PhoneBook()
        {
            PhoneBookEvetns = new List<PhoneBookEvent>();
        }
        // کد مخاطب
        public int ID { get; set; }

        // نام مخاطب
        [Display(Name = "نام")]
        public string Name { get; set; }

        // نام خانوادگی مخاطب
        [Display(Name = "نام خانوادگی")]
        public string Family { get; set; }

        // نام شرکت
        [Display(Name = "شرکت")]
        public string Company { get; set; }

        // ایمیل
        [Display(Name = "ایمیل")]
        [RegularExpression(@"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$", ErrorMessage = ValidationMessages.RegularExpression)]
        public string Email { get; set; }

        // نام مستعار                
        [Display(Name = "نام مستعار")]
        public string AliasName { get; set; }
        // جنسیت                
        [Display(Name = "جنسیت")]
        public ContactSex Sex { get; set; }

        // شماره موبایل
        [Display(Name = "موبایل"),
            RegularExpression(@"((\+989)|(989)|(00989)|(0989)|09|9)\d{9}", ErrorMessage = ValidationMessages.RegularExpression),
            Required(ErrorMessage = ValidationMessages.Required)]
        public string Mobile { get; set; }

        // شماره تلفن ثابت
        [Display(Name = "تلفن")]
        public string Tel { get; set; }

        // آدرس سایت
        [Display(Name = "وب سایت")]
        public string WebSite { get; set; }

        // شماره فکس
        [Display(Name = "فکس")]
        public string Fax { get; set; }
        // شماره استان ساکن                
        public int? DynamicOptions_ID_States { get; set; }
        // شماره شهر ساکن                
        public int? DynamicOptions_ID_Cities { get; set; }
        // کد پستی
        [Display(Name = "کد پستی")]
        public string ZipCode { get; set; }

        /// <summary>
        /// CostumerPost and ActivityFeild below are free text with Display names only; their
        /// spelling is part of the property names used by the list and export classes too.
        /// </summary>
        [Display(Name = "پست/سمت شغلی ")]
        public string CostumerPost { get; set; }

        [Display(Name = "شهر محل سکونت ")]
        public string Location { get; set; }

        // آدرس
        [DataType(DataType.MultilineText), Display(Name = "آدرس")]
        public string Address { get; set; }

        // توضیحات
        [DataType(DataType.MultilineText), Display(Name = "توضیحات")]
        public string Desc { get; set; }


        // تاریخ تولد
        [Display(Name = "تاریخ تولد"), UIHint("AmibPersianDate")]
        public DateTime? BirthDate { get; set; }

        //نوع پیام رسان
        [Display(Name = "نوع پیام رسان")]
        public int? IMType { get; set; }
        // شناسه پیام رسان                
        [Display(Name = "شناسه پیام رسان")]
        public string IM { get; set; }
        // عکس                
        [Display(Name = "تصویر")]
        public string Photo { get; set; }

        // نوع مشتری                
        [Display(Name = "نوع مخاطب")]
        public ContactType ContactType { get; set; }

        [Display(Name = " زمینه فعالیت")]
        public string ActivityFeild { get; set; }

        // شناسه ی ایجاد کننده            
        public int Users_ID_Creator { get; set; }
        // شناسه آخرین تغییر دهنده         
        public int Users_ID_LastChanger { get; set; }
        // تاریخ ثبت      
        public DateTime CreateDateTime { get; set; }
        // تاریخ آخرین تغییر     
        public DateTime LastChangeDateTime { get; set; }
        // آی پی ایجاد کننده         
        public string CreatorIP { get; set; }
        // آی پی آخرین تغییر دهنده         
        public string LastChangerIP { get; set; }
        /// <summary>
        /// State and City pair with the nullable DynamicOptions_ID_States and
        /// DynamicOptions_ID_Cities keys, while Location above is a separate free-text city field
        /// with no link to City.
        /// </summary>
        public virtual DynamicOption State { get; set; }
        public virtual DynamicOption City { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        /// <summary>
        /// PhoneBookEvetns is initialized by the constructor; PhoneBooksInGroups, declared next, is
        /// not, so code that adds group memberships to a new contact must create that collection
        /// first.
        /// </summary>
        public virtual ICollection<PhoneBookEvent> PhoneBookEvetns { get; set; }
        /// <summary>
        /// The group memberships of this contact (PhoneBooksInGroupMap).
        /// </summary>
        public virtual ICollection<PhoneBooksInGroup> PhoneBooksInGroups { get; set; }

    }
    /// <summary>
    /// List row of a contact, with CustomerClubContactStatus added. That status field has no
    /// counterpart on PhoneBook, so it is filled when the rows are built.
    /// </summary>
    public class PhoneBookList
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public ContactSex Sex { get; set; }
        public string Mobile { get; set; }
        public string Desc { get; set; }
        public int TotalRecordsCount { get; set; }
        public CustomerClubContactStatus CustomerClubContactStatus { get; set; }
    }

    /// <summary>
    /// Export shape in which every field except Sex is text, so values are converted to strings
    /// before export.
    /// </summary>
    public class PhoneBookListForExportToExcel
    {
        public string Name { get; set; }
        public string Family { get; set; }
        public string AliasName { get; set; }
        public string Company { get; set; }

        public string Mobile { get; set; }

        public string Tel { get; set; }

        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// BirthDate is a string here while PhoneBook.BirthDate is a nullable DateTime, so a date's
        /// formatting, and the text used for a missing date, are set when the rows are filled.
        /// </summary>
        public string BirthDate { get; set; }
        public ContactSex Sex { get; set; }

        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// GroupNames holds a contact's groups as one string instead of a collection.
        /// </summary>
        public string GroupNames { get; set; }
        public string ActivityFeild { get; set; }
        public string CostumerPost { get; set; }
        public string Location { get; set; }
    }

    /// <summary>
    /// Tree row keyed by PhoneBooksInGroupId rather than by the contact ID, so one contact in
    /// several groups yields one row per membership.
    /// </summary>
    public class PhoneBookTreeList
    {
        public int PhoneBooksInGroupId { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string Mobile { get; set; }

    }
}
