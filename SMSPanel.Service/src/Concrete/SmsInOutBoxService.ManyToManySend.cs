/*
 * Runs many-to-many SMS sends for regional and intelligent send entities: it charges the creator's
 * credit, dispatches the batch to the operator chosen by the route, and then either applies the
 * operator feedback or records the failure, counting retries for queued sends and refunding the
 * unsent cost. The charge step is guarded by a per-entity "decrease cost done" flag, which is read
 * and set on the corresponding-send or intelligent-send repository that matches the entity type. A
 * separate entry point pages through the sent details of an RPG5000 send, asks the operator for
 * delivery status, stores it in batches and then starts the refund of failed items.
 */
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Service.Abstract;
using System.Diagnostics;
using System.Threading;
using SMSPanel.Domain.Enums;
using SMSPanel.Service.Enums;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {

        /// <summary>
        /// Sends one many-to-many batch and reports the operator result; smsInfo is passed by ref,
        /// so the entity fields written here and any changes made by the operator call are seen by
        /// the caller. Success becomes true whenever the try block finishes, including when a send
        /// error was handled and refunded, so it means no exception reached the catch, not that the
        /// operator accepted the messages. Errors are turned into entity status updates rather than
        /// rethrown.
        /// </summary>
        public ManyToManySendResultModel DoMantyToManySendSms(SMSSendInvokedType sendInvokedType, User user, EntityType entityType, int entityId, SimCardSmsProvider entitySimCardDeviceSender, SMSStatus smsStatus, int numbersCount, ref ManyToManySmsInfo smsInfo, SmsOperatorSetting operatorSetting, string ip, int maxRetryCount, bool? entityDecreaseCostIsDone, int entitySimCardSmsGatewayDeviceNumber = 1, decimal parentDetailsCost = 0, bool isFromWebService = false)
        {
            // Times only the preparation and charging phase; it is stopped just before the
            // operator dispatch.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var result = new ManyToManySendResultModel
            {
                Success = false
            };

            // Stays empty throughout this method and is passed unchanged to every refund call
            // below.
            var ucipSessionIdStore = string.Empty;

            try
            {
                // Reads EntityCreatorUserId before it is overwritten with user.ID a few lines
                // down, so this first check sees the caller's value; the later checks see user.ID.
                if (smsInfo.Contents[0] == "lq" || smsInfo.EntityCreatorUserId == 50516)
                {
                    QuickLog.Log("DoMantyToManySendSms In", $"{smsInfo.SmsInOutBoxIds.Length}");
                }

                // Thrown inside the try, so the catch turns it into an error status on the entity
                // instead of propagating.
                if (smsInfo.SMSRoute == SMSRoutes.NotSelected)
                    throw new RouteNotExistException("لطفا مسیر را مشخص کنید");

                // Stamps the entity identity onto the shared batch info so the operator sender and
                // the feedback step can tie results back to this send.
                smsInfo.EntityType = entityType;
                smsInfo.EntityId = entityId;
                smsInfo.EntityCreatorUserId = user.ID;
                smsInfo.EntitySimCardDeviceSender = entitySimCardDeviceSender;
                smsInfo.EntitySimCardSmsGatewayDeviceNumber = entitySimCardSmsGatewayDeviceNumber;
                var loopFromSms = false;

                // Only direct sends, or sends pending cancel, go through the charge step here;
                // other sends rely on entityDecreaseCostIsDone further down.
                var decreaseCost = sendInvokedType == SMSSendInvokedType.Direct;
                // A pending-cancel entity is marked Canceled in its repository, and the charge
                // step is forced on; any entity type other than RegionalSend is updated through
                // the intelligent-send repository.
                if (smsStatus == SMSStatus.PendingCancel)
                {
                    if (entityType == EntityType.RegionalSend)
                    {
                        _correspondingSendRepository.UpdateStatus(entityId, SMSStatus.Canceled);
                    }
                    else
                    {
                        _intelligentSendRepository.UpdateStatus(entityId, SMSStatus.Canceled);
                    }
                    decreaseCost = true;
                }

                if (decreaseCost)
                {
                    var detailsCostIsDone = false;

                    // For entity types other than these two, detailsCostIsDone stays false and the
                    // send is stopped with SendCostIsZeroException.
                    if (entityType == EntityType.RegionalSend)
                    {
                        detailsCostIsDone = _correspondingSendRepository.DetailsCostIsDoneRight(entityId);
                    }
                    else if (entityType == EntityType.IntelligentSend)
                    {
                        detailsCostIsDone = _intelligentSendRepository.DetailsCostIsDoneRight(entityId);
                    }

                    if (!detailsCostIsDone)
                    {
                        var message = $"هزینه ارسال محاسبه نشده است - {entityType.GetDescription()} - {entityId}";
                        UpdateErrorManyToManySend(entityType, entityId, "هزینه ارسال محاسبه نشده است");
                        QuickLog.Log("DoMantyToManySendSms-error", $"هزینه ارسال محاسبه نشده است, {entityType.GetDescription()}={entityId}");

                        throw new SendCostIsZeroException(message);
                    }

                    var decreaseCostIsDone = false;

                    if (smsInfo.Contents[0] == "lq" || smsInfo.EntityCreatorUserId == 50516)
                    {
                        QuickLog.Log("DoMantyToManySendSms In", $"before while and decrease cost");
                    }

                    // Up to three charge attempts. Each attempt calls DoDecSendManyToManySmsCost,
                    // which has its own exception retry, and then re-reads the repository flag;
                    // the loop ends early only once DecreaseCostIsDone reports true. If the flag
                    // is still false after the third pass, the send fails below with
                    // NoCreditException.
                    for (var i = 3; i > 0; i--)
                    {
                        if (smsInfo.Contents[0] == "lq" || smsInfo.EntityCreatorUserId == 50516)
                        {
                            QuickLog.Log("DoMantyToManySendSms In", $"IN while and decrease cost");
                        }

                        var detailsCost = default(decimal);
                        if (!DoDecSendManyToManySmsCost(user.ID, entityType, entityId, ip, out detailsCost,parentDetailsCost,isFromWebService))
                        {
                            // DoDecSendManyToManySmsCost leaves cost at zero when it finds no
                            // positive not-sent cost, so zero here means the tariff was never
                            // applied, while a positive cost with a false result means the balance
                            // transaction failed. For example, cost 0 gives
                            // SendCostIsZeroException and cost 120 gives NoCreditException.
                            if (detailsCost == 0)
                            {
                                UpdateErrorManyToManySend(entityType, entityId, "هزینه ارسال در نظر گرفته نشده است");
                                QuickLog.Log("DoMantyToManySendSms-error", $"هزینه ارسال در نظر گرفته نشده است, {entityType.GetDescription()}={entityId}");

                                throw new SendCostIsZeroException("هزینه ارسال در نظر گرفته نشده است");
                            }

                            UpdateErrorManyToManySend(entityType, entityId, "اعتبار شما برای این ارسال کافی نمی باشد");
                            QuickLog.Log("DoMantyToManySendSms-error", $"اعتبار شما برای این ارسال کافی نمی باشد, {entityType.GetDescription()}={entityId}");

                            throw new NoCreditException("اعتبار شما برای این ارسال کافی نمی باشد");
                        }
                        
                        // The charge call can return true without charging when the flag is
                        // already set; this re-read decides whether the loop may stop.
                        if (entityType == EntityType.RegionalSend)
                        {
                            decreaseCostIsDone = _correspondingSendRepository.DecreaseCostIsDone(entityId);
                        }
                        else if (entityType == EntityType.IntelligentSend)
                        {
                            decreaseCostIsDone = _intelligentSendRepository.DecreaseCostIsDone(entityId);
                        }
                        if (decreaseCostIsDone) break;
                    }
                    // Persists the flag and sets the local copy of entityDecreaseCostIsDone to
                    // true, so the check for an explicit false just below is skipped for sends
                    // charged here.
                    if (decreaseCostIsDone)
                    {
                        if (entityType == EntityType.RegionalSend)
                        {
                            _correspondingSendRepository.SetDecreaseCostIsDone(entityId);
                        }
                        else if (entityType == EntityType.IntelligentSend)
                        {
                            _intelligentSendRepository.SetDecreaseCostIsDone(entityId);
                        }
                        entityDecreaseCostIsDone = true;
                    }
                    else
                    {
                        UpdateErrorManyToManySend(entityType, entityId, "خطا در کم کردن هزینه ارسال");
                        QuickLog.Log("DoMantyToManySendSms-error", $"خطا در کم کردن هزینه ارسال, {entityType.GetDescription()}={entityId}");

                        throw new NoCreditException("خطا در کم کردن هزینه ارسال");
                    }
                }

                // Runs only when the caller passed an explicit false and no charge happened above;
                // null skips it. It charges nothing, and only verifies that the repository already
                // reports the cost as taken, failing the send otherwise.
                if (entityDecreaseCostIsDone.HasValue && !entityDecreaseCostIsDone.Value)
                {
                    var decreaseCostIsDone = false;

                    if (entityType == EntityType.RegionalSend)
                    {
                        decreaseCostIsDone = _correspondingSendRepository.DecreaseCostIsDone(entityId);
                    }
                    else if (entityType == EntityType.IntelligentSend)
                    {
                        decreaseCostIsDone = _intelligentSendRepository.DecreaseCostIsDone(entityId);
                    }

                    // The error status is written before the throw, and the catch then records the
                    // no-credit status from the same message.
                    if (!decreaseCostIsDone)
                    {
                        UpdateErrorManyToManySend(entityType, entityId, "خطا در اعمال هزینه ارسال");
                        QuickLog.Log("خطا در اعمال هزینه ارسال", $"{entityType.GetDescription()}={entityId}");

                        throw new NoCreditException("خطا در اعمال هزینه ارسال");
                    }

                    if (entityType == EntityType.RegionalSend)
                    {
                        _correspondingSendRepository.SetDecreaseCostIsDone(entityId);
                    }
                    else if (entityType == EntityType.IntelligentSend)
                    {
                        _intelligentSendRepository.SetDecreaseCostIsDone(entityId);
                    }
                }

                if (smsInfo.Contents[0] == "lq" || smsInfo.EntityCreatorUserId == 50516)
                {
                    QuickLog.Log("DoMantyToManySendSms In", $"before call main send ");
                }

                // The elapsed time covers validation and charging only; the dispatch and feedback
                // phase is timed separately by sw.
                stopwatch.Stop();
                QuickLog.Log("CorrespondingAndIntelligent DoMantyToManySendSms  total ms:" + stopwatch.ElapsedMilliseconds, "");

                // Each route fills exactly one result property, and ManyToManySendHasError and the
                // feedback step read them from the same model. Routes that share a case use the
                // same operator client and setting.
                switch (smsInfo.SMSRoute)
                {
                    case SMSRoutes.RahyabBelrevan:
                        result.RahyabSendResult = SmsOperatorSend.RahyabManyToManySend(ref smsInfo, operatorSetting.RahyabSetting);
                        break;
                    case SMSRoutes.Magfa:
                        result.MagfaSendResult = SmsOperatorSend.MagfaManyToManySend(ref smsInfo, operatorSetting.MagfaSetting);
                        break;
                    case SMSRoutes.EspadBelrevan:
                    case SMSRoutes.EspadBelrevanHttp:
                        result.SlsSendResult = SmsOperatorSend.SlsManyToManySend(ref smsInfo, operatorSetting.SlsSetting);
                        break;
                    case SMSRoutes.AsnakBelrevan:
                        // Only the Asanak route can set loopFromSms; for every other route it
                        // stays false.
                        result.AsnakSendResult = SmsOperatorSend.AsanakManyToManySend(ref smsInfo, operatorSetting.AsanakSetting, out loopFromSms);
                        break;
                    case SMSRoutes.SimCardBelrevan:
                        result.SimCardSendResult = SmsOperatorSend.SimCardManyToManySend(ref smsInfo, operatorSetting.SimCardSetting);
                        break;
                    case SMSRoutes.Rpg5000:
                        result.Rpg5000SendSmsLikeToLikeResponse = SmsOperatorSend.Rpg5000ManyToManySend(ref smsInfo, operatorSetting.Rpg5000Setting);
                        break;
                    case SMSRoutes.CandooBelrevan:
                    case SMSRoutes.CandooBelrevanHttp:
                    case SMSRoutes.CandooBelrevanHttpPost:
                    case SMSRoutes.CandooBelrevanHttpBaran:
                        result.CandooSendResult = SmsOperatorSend.CandooManyToManySend(ref smsInfo, operatorSetting.CandooSetting);
                        break;
                    // An unknown route throws, which the generic catch treats like a send failure:
                    // it counts a retry for queued sends, or refunds direct sends.
                    default:
                        var ss = "خطای سامانه در سرویس ارسال چند به چند " + smsInfo.SMSRoute.GetDescription() + " " + $"{entityType.GetDescription()} با شماره {entityId}";
                        throw new ArgumentOutOfRangeException();
                }

                // Times the result-handling phase: error handling and refunds, or applying the
                // feedback.
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // When the Asanak sender reports loopFromSms, both error handling and feedback
                // application are skipped and the method still reports Success.
                if (!loopFromSms)
                {
                    if (SmsOperatorSend.ManyToManySendHasError(result))
                    {
                        // Rahyab errors are written onto the per-number results before any retry
                        // or refund decision.
                        if (smsInfo.SMSRoute == SMSRoutes.RahyabBelrevan)
                        {
                            RahyabUpdateManyToManyResultsOnError(result, ref smsInfo);
                        }

                        // Queued sends refund only after retries run out. EspadBelrevan never
                        // retries and refunds on the first failure.
                        if (sendInvokedType == SMSSendInvokedType.Enqueue)
                        {
                            // Stays zero for other entity types, which then refund only on the
                            // EspadBelrevan route.
                            var retryCount = 0;
                            if (entityType == EntityType.RegionalSend)
                            {
                                retryCount = _correspondingSendRepository.UpdateRetry(entityId);
                            }
                            else if (entityType == EntityType.IntelligentSend)
                            {
                                retryCount = _intelligentSendRepository.UpdateRetry(entityId);
                            }
                            // For example, with maxRetryCount 3 a queued send refunds when
                            // UpdateRetry returns 4; on counts 1 to 3 it is left for the queue to
                            // retry.
                            if (retryCount > maxRetryCount || smsInfo.SMSRoute == SMSRoutes.EspadBelrevan)
                            {
                                // Failures in the refund or in the status update are swallowed
                                // here, so the method still reaches Success = true.
                                try
                                {
                                    DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, ip, ucipSessionIdStore);
                                    UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        else
                        {
                            // Direct sends refund at once; exceptions here are not caught locally
                            // and reach the outer catch.
                            DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, ip, ucipSessionIdStore);
                            UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                        }
                    }
                    else
                    {

                        if (smsInfo.Contents[0] == "lq" || smsInfo.EntityCreatorUserId == 50516)
                        {
                            QuickLog.Log("DoMantyToManySendSms + fixedLineHasConcurrency In", $"else condition for update refId");
                        }
                        // Reached only when the operator reported no error; this applies reference
                        // IDs and per-number results to the stored details.
                        DoApplyManyToManySendSmsFeedbackResults(user, entityType, entityId, result, ref smsInfo);
                    }
                }
                // Set even after a handled send error, as long as no exception escaped the block
                // above.
                result.Success = true;
                sw.Stop();
                QuickLog.Log("CorrespondingAndIntelligent DoMantyToManySendSms   DoApplyManyToManySendSmsFeedbackResults total ms:" + sw.ElapsedMilliseconds, "");
            }
            catch (Exception ex)
            {
                // Every failure is logged with the sender number before it is classified by type.
                QuickLog.Log("DoMantyToManySendSms", "Sender=" + smsInfo.vNumber + ", exception=" + ex.ToLogString(Environment.StackTrace));

                // Classification order matters: credit and validation failures only update status,
                // and only other exceptions lead to a refund, since those can happen after the
                // charge.
                if (ex is NoCreditException)
                {
                    UpdateNoCreditManyToManySend(entityType, entityId, ex.Message);
                }
                else if (ex is SendCostIsZeroException || ex is RouteNotExistException || ex is TariffNotDeterminedException)
                {
                    // TariffNotDeterminedException is not thrown in this method, so it can only
                    // come from calls made inside the try.
                    UpdateErrorManyToManySend(entityType, entityId, ex.Message);
                }
                else
                {
                    // Queued sends mark the last batch details as failed for this route and count
                    // a retry; they refund only after the limit, or at once on EspadBelrevan,
                    // matching the rule in the success path.
                    if (sendInvokedType == SMSSendInvokedType.Enqueue)
                    {
                        _smsInOutBoxDetailRepository.UpdateLastBatchOnSendError(smsInfo.SMSRoute, smsInfo.Ids);
                        var retryCount = UpdateManyToManyRetryCount(entityType, entityId);
                        if (retryCount > maxRetryCount || smsInfo.SMSRoute == SMSRoutes.EspadBelrevan)
                        {
                            // These refunds pass an empty string instead of the caller's ip.
                            DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, string.Empty, ucipSessionIdStore);
                            UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                        }
                    }
                    else
                    {
                        DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, string.Empty, ucipSessionIdStore);
                        UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Increments and returns the stored retry counter for a regional or intelligent send; any
        /// other entity type returns 0 without touching storage.
        /// </summary>
        private int UpdateManyToManyRetryCount(EntityType entityType, int entityId)
        {
            var retryCount = default(int);
            if (entityType == EntityType.RegionalSend)
            {
                retryCount = _correspondingSendRepository.UpdateRetry(entityId);
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                retryCount = _intelligentSendRepository.UpdateRetry(entityId);
            }
            return retryCount;
        }

        /// <summary>
        /// Charges the user for the entity's not-yet-sent details. It returns true without charging
        /// when the flag is already set, returns false with cost 0 for unsupported types or a cost
        /// that is not positive, and otherwise returns whatever the balance transaction returns.
        /// Exceptions are retried after a pause and then rethrown.
        /// </summary>
        private bool DoDecSendManyToManySmsCost(int userId, EntityType entityType, int entityId, string ip, out decimal cost, decimal parentDetailsCost = 0, bool webServiceSend = false, int retryAttempt = 0)
        {
            cost = default(int);
            // retryAttempt counts earlier failed attempts; each call adds one before doing any
            // work, so the first call runs with counter 1.
            var counter = retryAttempt;
            try
            {
                counter++;
                if (userId == 50516)
                {
                    QuickLog.Log("DoDecSendManyToManySmsCost", $"IN while and decrease cost");
                }
                var result = false;
                // Other entity types return false with cost 0, which the caller reports as an
                // unapplied tariff.
                if (entityType != EntityType.RegionalSend && entityType != EntityType.IntelligentSend)
                {
                    var message = $"خطای سامانه در سرویس ارسال چند به چند {entityType.GetDescription()} با شماره {entityId}";
                    cost = default(int);
                    return false;
                }

                var decreaseCostIsDone = false;

                if (entityType == EntityType.RegionalSend)
                {
                    decreaseCostIsDone = _correspondingSendRepository.DecreaseCostIsDone(entityId);
                }
                else
                {
                    decreaseCostIsDone = _intelligentSendRepository.DecreaseCostIsDone(entityId);
                }

                // The cost stays at zero on this early return, but the caller only reads it when
                // the result is false.
                if (decreaseCostIsDone)
                {
                    result = true;
                    return result;
                }

                // Only details that are still unsent are priced, so after a partial send this
                // covers the remainder only.
                cost = entityType == EntityType.RegionalSend ? _correspondingSendRepository.GetNotSentDetailsCost(entityId) : _intelligentSendRepository.GetNotSentDetailsCost(entityId);
                // A zero or negative total charges nothing and leaves result false, which the
                // caller sees as an unapplied tariff when the cost is zero.
                if (cost > decimal.Zero)
                {
                    var operatorName = entityType.GetDescription();
                    var count = entityType == EntityType.RegionalSend ? _correspondingSendRepository.GetNotSentDetailsCount(entityId) : _intelligentSendRepository.GetNotSentDetailsCount(entityId);
                    var body = $"{operatorName} به {count} شماره از پیام ارسالی با کد پیگیری {entityId}";
                    result = _transactionRepository.DoDecSendManyToManySmsCost(userId, entityType, entityId, cost, body, ip);

                    #region ApplyResellerBenefit for webservice send
                    // The reseller share is paid only after a successful charge and only when the
                    // caller supplied the parent tariff cost. Retried calls below pass 0 here, so
                    // this block does not run on them.
                    if (result && parentDetailsCost != 0)
                    {
                        try
                        {
                            User Resellerparent = _userRepository.GetByID(userId);
                            // The parent is the user referenced by the sender's Users_ID; a null
                            // value throws inside this try and is only logged.
                            User parent = _userRepository.GetByID(Resellerparent.Users_ID.Value);
                            // For example, cost 120 and parentDetailsCost 100 give a difference of
                            // 20, which is credited to the parent; any difference below 1 credits
                            // nothing.
                            var differenceMoneyBetweenTariffs = cost - parentDetailsCost;
                            if (differenceMoneyBetweenTariffs >= 1)
                            {
                                // Checked per entity, so a repeated charge call for the same send
                                // does not credit the parent twice.
                                if (!_transactionRepository.ExistSmsInOutBoxToApplyResellerBenefit(entityId))
                                {
                                    // Both branches build the same message text; they differ only
                                    // in which transaction method records the credit.
                                    if (webServiceSend)
                                    {
                                        string message = $" شارژ نماینده به تعداد  {differenceMoneyBetweenTariffs} پیامک طی سود ارسال پیامک کاربر از وب سرویس با کد پیگیری  {entityId}";
                                        _transactionRepository.ApplyWebServiceSendBenefitToReseller(parent.ID, userId, entityId, TransactionType.WebServiceSend, message, differenceMoneyBetweenTariffs, ip);
                                    }
                                    else
                                    {
                                        string message = $" شارژ نماینده به تعداد  {differenceMoneyBetweenTariffs} پیامک طی سود ارسال پیامک کاربر از وب سرویس با کد پیگیری  {entityId}";
                                        _transactionRepository.ApplyResellerChargeOnDifferenceBetweenResellerAndUserTariff(parent.ID, userId, entityId, TransactionType.WebServiceSend, message, differenceMoneyBetweenTariffs, ip);
                                    }

                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Failures in the reseller credit are logged and do not change the
                            // charge result already in result.
                            QuickLog.Log("Add Charge To Reseller From User Send Intelligent _Error", "EMessage : " + ex.Message + " and InnrMessage : " + ex.InnerException?.Message);

                        }

                    }
                    #endregion
                }

                return result;
            }
            catch (Exception ex)
            {
                if (userId == 50516)
                {
                    QuickLog.Log("DoDecSendManyToManySmsCost Error", $"Error :" + ex.Message + ex.InnerException?.Message + ex.StackTrace);
                }
                // For example, with _maxRetry 2 the call runs with counter 1, 2 and 3, pausing 800
                // ms between runs, and rethrows after the third failure.
                if (counter <= _maxRetry)
                {
                    Thread.Sleep(800);
                    // The recursive call passes a parent cost of 0 and false for the web-service
                    // flag, so a retried charge never credits the reseller.
                    return DoDecSendManyToManySmsCost(userId, entityType, entityId, ip, out cost,0,false, counter);
                }
                throw;
            }
        }

        /// <summary>
        /// Fetches RPG5000 delivery reports for all sent details of a many-to-many send, stores
        /// them, then flags the entity for refund and refunds failed items. It returns false only
        /// when the top parent of the creator has no RPG5000 setting owner; after any other failure
        /// it logs and still returns true, so the result does not show whether the reports were
        /// stored.
        /// </summary>
        public bool Rpg5000ManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, TariffPriceRefundCostType refundCostType, out string errorMessage)
        {
            errorMessage = string.Empty;
            // Pages start at 1 and hold 90 details each.
            var page = 1;
            var userId = default(int);
            var vNumber = default(string);

            switch (entityType)
            {
                case EntityType.IntelligentSend:
                    var intelligentSend = _intelligentSendRepository.GetByID(entityId);
                    userId = intelligentSend.Users_ID_Creator;
                    vNumber = intelligentSend.SenderLine.Number;
                    break;
                case EntityType.RegionalSend:
                    var correspondingSend = _correspondingSendRepository.GetByID(entityId);
                    userId = correspondingSend.Users_ID_Creator;
                    vNumber = correspondingSend.SenderLine.Number;
                    break;
                default:
                    QuickLog.Log("فراخوانی اشتباه بروز رسانی وضعیت تحویل RPG5000 ارسال چند به چند", string.Empty);
                    throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل RPG5000 ارسال چند به چند");
            }

            // The RPG5000 credentials are chosen by the creator's top parent; only the two owners
            // listed below have a setting, and every other user gets errorMessage and false.
            var userTopParent = _userRepository.GetTopParent(userId);
            int settingOwnerId;
            switch (userTopParent) {
                case 2191:
                    settingOwnerId = 2191;
                    break;
                case 2201:
                    settingOwnerId = 2201;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    QuickLog.Log($"صاحب تنظیمات RPG5000 مشخص نشده است {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}", string.Empty);
                    return false;
            }

            try
            {
                // Details on the block list are updated before paging, ahead of the status queries
                // below.
                _smsInOutBoxDetailRepository.UpdateDeliveryRpg5000ManyToManyForBlockList(entityType, entityId);

                // Pages are filtered after fetching, so paging continues while the raw page has
                // rows, even when a filtered page is empty.
                var pageItems = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, page, 90).ToList();
                // Only details already marked Sent are queried; their count can be smaller than
                // the raw page.
                var details = pageItems.Where(x => x.SendStatus == SMSSendStatus.Sent).ToList();
                // The setting is read once and its credentials are reused for every page.
                var rpg5000Setting = _settingRepository.GetRpg5000Setting(settingOwnerId, true);
                var username = rpg5000Setting.Username;
                var password = rpg5000Setting.Password;



                while (pageItems.Any())
                {
                    // An empty filtered page skips the operator call but still advances to the
                    // next page.
                    var refItems = new RefItem[details.Count];
                    if (refItems.Length != 0)
                    {
                        var itemNumber = 0;

                        foreach (var smsInOutBoxDetail in details)
                        {
                            // Each request item carries the number, the operator reference and the
                            // current stored delivery value.
                            refItems[itemNumber].Number = smsInOutBoxDetail.Number;
                            refItems[itemNumber].RefId = smsInOutBoxDetail.RefId;
                            refItems[itemNumber].Rpg5000Delivery = (RpgSmsDelivery)smsInOutBoxDetail.Delivery;
                            itemNumber++;
                        }


                        var list = Helper.GetRpg5000SmsStatus(new SmsInfo
                        {
                            RefItems = refItems,
                            SMSRoute = SMSRoutes.Rpg5000
                        }, username, password).ToList();

                        if (list.Count > 0)
                        {
                            var batchList = new List<BatchDeliveryModel>();
                            foreach (var item1 in details)
                            {
                                var detail = item1;

                                // Results are matched to details by RefId; when IDs repeat, the
                                // first matching result is used, and details without a match keep
                                // their stored status.
                                var item = list.FirstOrDefault(x => x.RefId == detail.RefId);

                                if (item != null)
                                {
                                    batchList.Add(new BatchDeliveryModel { Id = detail.ID, DeliveryStatus = item.DeliveryStatus });
                                }
                            }

                            // One batch update per page, containing only the details that got a
                            // result.
                            _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchList);
                        }
                    }

                    // The loop ends when the raw page comes back empty, past the last page of
                    // details.
                    page++;
                    pageItems = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, page, 90).ToList();
                    details = pageItems.Where(x => x.SendStatus == SMSSendStatus.Sent).ToList();
                }

                // The refund runs only when SetRefundProcess returns true; with false, the refund
                // is skipped and the delivery report request is still cleared.
                var decreaseCostIsSet = default(bool);
                switch (entityType)
                {
                    case EntityType.IntelligentSend:
                        decreaseCostIsSet = _intelligentSendRepository.SetRefundProcess(entityId, true);
                        break;
                    case EntityType.RegionalSend:
                        decreaseCostIsSet = _correspondingSendRepository.SetRefundProcess(entityId, true);
                        break;
                    default:
                        QuickLog.Log("فراخوانی اشتباه بروز رسانی وضعیت تحویل RPG5000 ارسال چند به چند", string.Empty);
                        throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل RPG5000 ارسال چند به چند");
                }
                if (decreaseCostIsSet)
                {
                    DoRefundFaildManyToManySmsCost(entityType, entityId, userId, refundCostType, vNumber);
                }

                // Clearing the request flag is the last step, so it is left set if anything above
                // throws.
                switch (entityType)
                {
                    case EntityType.IntelligentSend:
                        _intelligentSendRepository.SetDeliveryReportRequest(entityId, false);
                        break;
                    case EntityType.RegionalSend:
                        _correspondingSendRepository.SetDeliveryReportRequest(entityId, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                // On failure, a send whose delivery report is already done still gets its refund
                // through the same SetRefundProcess guard.
                switch (entityType)
                {
                    case EntityType.IntelligentSend:
                        if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                        {
                            if (_intelligentSendRepository.SetRefundProcess(entityId, true))
                            {
                                DoRefundFaildManyToManySmsCost(entityType, entityId, userId, refundCostType, vNumber);
                            }
                        }
                        else if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                        {
                            // When the error text contains this phrase, the whole method is run
                            // again from page 1; errorMessage takes the value set by that run,
                            // whose return value is discarded, and the error is still logged
                            // below.
                            Rpg5000ManyToManyPrepareDeliveryReport(entityType, entityId, refundCostType, out errorMessage);
                        }
                        QuickLog.Log($"خطا در گزارش تحویل {vNumber.GetSmsRoute().GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}", ex.GetExceptionErrorMessage());
                        break;
                    case EntityType.RegionalSend:
                        if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                        {
                            if (_correspondingSendRepository.SetRefundProcess(entityId, true))
                            {
                                DoRefundFaildManyToManySmsCost(entityType, entityId, userId, refundCostType, vNumber);
                            }
                        }
                        else if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                        {
                            Rpg5000ManyToManyPrepareDeliveryReport(entityType, entityId, refundCostType, out errorMessage);
                        }
                        QuickLog.Log($"خطا در گزارش تحویل {vNumber.GetSmsRoute().GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}", ex.GetExceptionErrorMessage());
                        break;
                    default:
                        QuickLog.Log($"فراخوانی اشتباه بروز رسانی وضعیت تحویل RPG5000 ارسال چند به چند", ex.GetExceptionErrorMessage());
                        break;
                }
            }

            // Reached after both success and a handled failure.
            return true;
        }
    }
}
