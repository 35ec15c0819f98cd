/*
 * Handles manual cost-refund requests for three kinds of send: a single outbox message, a
 * corresponding send and an intelligent send. Each is handled by a public method that takes a
 * tracking id and returns a status message. Each public method takes a named lock for its id,
 * loads the entity, answers at once for missing or unsent records, and asks its repository for the
 * refund state. When no refund has been done, the sender route picks the path. Rahyab sends are
 * rolled back and flagged for a later delivery report. Other routes first run a private SLS
 * no-credit check, then roll back, build the delivery report at once and read the refund state
 * again. The private checks call the SLS web service with credentials chosen by the creator's
 * top-level parent user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;

namespace SMSPanel.Service.Concrete
{
  /// <summary>
  /// Manually triggered cost refunds for single sends, corresponding sends and intelligent sends.
  /// All three follow the same flow and return a Persian status message for the user.
  /// </summary>
  public class RefundSmsCostService : IRefundSmsCostService
  {
    /// <summary>
    /// The fields are readonly and set only in the constructor, so the class holds no per-call
    /// state; everything a refund needs is loaded inside the locked block of each method.
    /// </summary>
    private readonly ICorrespondingSendRepository _correspondingSendRepository;
    private readonly IIntelligentSendRepository _intelligentSendRepository;
    private readonly ISettingRepository _settingRepository;
    private readonly ISMSInOutBoxDetailRepository _smsInOutBoxDetailRepository;
    private readonly ISmsInOutBoxRepository _smsInOutBoxRepository;
    private readonly ISmsInOutBoxService _smsInOutBoxService;
    private readonly IUserRepository _userRepository;

    /// <summary>
    /// Stores each dependency exactly as passed, in a different order from the field list; no
    /// argument is checked here, so a null dependency shows up only when a refund method first uses
    /// it.
    /// </summary>
    public RefundSmsCostService(
      ICorrespondingSendRepository correspondingSendRepository,
      ISmsInOutBoxRepository smsInOutBoxRepository,
      ISmsInOutBoxService smsInOutBoxService,
      IUserRepository userRepository,
      ISettingRepository settingRepository,
      ISMSInOutBoxDetailRepository smsInOutBoxDetailRepository,
      IIntelligentSendRepository intelligentSendRepository)
    {
      this._correspondingSendRepository = correspondingSendRepository;
      this._smsInOutBoxRepository = smsInOutBoxRepository;
      this._smsInOutBoxService = smsInOutBoxService;
      this._userRepository = userRepository;
      this._settingRepository = settingRepository;
      this._smsInOutBoxDetailRepository = smsInOutBoxDetailRepository;
      this._intelligentSendRepository = intelligentSendRepository;
    }

    /// <summary>
    /// A named lock per id means two refund checks for the same outbox id run one at a time, which
    /// stops a refund from being applied twice. Different ids don't block each other.
    /// </summary>
    public string CheckForSmsoutboxRefundCost(int id)
    {
      // The key carries the entity kind as well as the id, so outbox 7 and corresponding send 7
      // get different locks. The using block disposes the locker object on every return path,
      // including the early ones.
      using (NamedLockerObject namedLockerObject = NamedLocker.GetLock(string.Format("SmsOutbox-RefundCost-{0}", (object) id)))
      {
        // Callers are serialized by the Monitor lock on the returned object, so concurrent callers
        // with the same key must receive the same instance for the guard to hold.
        lock (namedLockerObject)
        {
          // Holds the reply text. Some paths return it with a suffix appended, and the paths that
          // reach the final return give whatever was last assigned.
          string empty = string.Empty;
          // A null result is treated as an unknown tracking id, and the not-found message is
          // returned instead of an exception.
          SMSInOutBox byId = this._smsInOutBoxRepository.GetByID(id);
          if (byId == null)
          {
            empty = "توجه! این کد پیگیری وجود ندارد";
            return empty;
          }
          // Only messages that were actually sent and have an action time can be refunded.
          // Everything else gets the "not sent" message.
          if (byId.Status == SMSStatus.Sent && byId.ActionDateTime.HasValue)
          {
            // Refund state from the repository: 1 means already refunded, 2 means refunded more
            // than once, 3 means not refunded yet. Any other value falls through and returns an
            // empty string.
            int num = this._smsInOutBoxRepository.CheckSmsRefundIsDone(byId.ID);
            if (num == 1)
            {
              empty = "هشدار! برگشت هزینه انجام شده است";
              return empty;
            }
            if (num == 2)
            {
              empty = "اخطار! برگشت هزینه اضافی انجام شده است";
              return empty;
            }
            if (num == 3)
            {
              // The route is worked out from the outbox's own From number, so two outbox rows can
              // take different paths depending on the line that sent them.
              if (CommonHelper.GetSmsRoute(byId.From) == SMSRoutes.Rahyab)
              {
                // On the Rahyab route the refund isn't done here. The details are rolled back, and
                // the message is queued for a delivery report that will settle the refund later.
                this._smsInOutBoxRepository.DoManualRollbackSmsInOutBoxDetails(byId.ID);
                // If a report was already requested, the call doesn't queue it again.
                if (!byId.DeliveryReportRequested.GetValueOrDefault())
                {
                  // Cutoff is midnight six days ago. Only sends older than that get their action
                  // time moved.
                  DateTime date = DateTime.Now.AddDays(-6.0).Date;
                  // Age in whole days, truncated: a send 6 days and 23 hours old gives 6.
                  // ActionDateTime is known to have a value here because of the Sent check above.
                  TimeSpan timeSpan = DateTime.Now - byId.ActionDateTime.GetValueOrDefault();
                  int days = timeSpan.Days;
                  DateTime? nullable2;
                  DateTime dateTime1;
                  // Together with the HasValue test inside, this repeats the outer guard, so in
                  // effect the shift runs whenever the action time is earlier than the cutoff.
                  if (byId.ActionDateTime.HasValue)
                  {
                    nullable2 = byId.ActionDateTime;
                    dateTime1 = date;
                    // Example: run at 10:00 on day D, the cutoff is 00:00 of D-6. A send at 23:00
                    // of D-7 is 6 days and 11 hours old, so days is 6 and it is shifted by +1 to
                    // 23:00 of D-6. A send at 01:00 of D-6 is not shifted.
                    if (nullable2.HasValue && nullable2.GetValueOrDefault() < dateTime1)
                    {
                      SMSInOutBox smsInOutBox = byId;
                      nullable2 = byId.ActionDateTime;
                      DateTime dateTime2 = nullable2.GetValueOrDefault();
                      // Moves the action time forward by (age in whole days minus 5). Example: a
                      // send 9 days old gets +4 days, so it now looks 5 days old. This changes
                      // only the loaded entity; the shown code never saves it.
                      DateTime? nullable3 = new DateTime?(dateTime2.AddDays((double) (days - 5)));
                      smsInOutBox.ActionDateTime = nullable3;
                    }
                  }
                  // Flags the row using the method argument, which is the id the entity was loaded
                  // by. No early return follows, so the queued message reaches the final return.
                  this._smsInOutBoxRepository.SetDeliveryReportRequest(id, true);
                  empty = "در صف گزارش تحویل انجام قرار گرفت";
                }
                else
                {
                  // The rollback above has already run even though nothing new is queued, because
                  // it comes before this flag check.
                  empty = "توجه ! گزارش قبلا در صف انجام قرار گرفته است";
                  return empty;
                }
              }
              else
              {
                // The no-credit check runs first, so that batches the SLS gateway rejected for
                // lack of credit are marked before the delivery report is built.
                this.CheckForSmsoutboxSlsMessageNoCredit(byId);
                // Same cutoff and shift as the Rahyab branch. Here it happens before
                // PrepareDeliveryReport, which receives this entity with the shifted action time
                // in memory.
                DateTime date = DateTime.Now.AddDays(-6.0).Date;
                TimeSpan timeSpan = DateTime.Now - byId.ActionDateTime.GetValueOrDefault();
                int days = timeSpan.Days;
                DateTime? nullable1;
                DateTime dateTime;
                if (byId.ActionDateTime.HasValue)
                {
                  nullable1 = byId.ActionDateTime;
                  dateTime = date;
                  if (nullable1.HasValue && nullable1.GetValueOrDefault() < dateTime)
                  {
                    SMSInOutBox smsInOutBox = byId;
                    nullable1 = byId.ActionDateTime;
                    DateTime dateTime1 = nullable1.GetValueOrDefault();
                    DateTime? nullable3 = new DateTime?(dateTime1.AddDays((double) (days - 5)));
                    smsInOutBox.ActionDateTime = nullable3;
                  }
                }
                // Order on this path is: no-credit marking, action-time shift, rollback, then the
                // report. The rollback is keyed on the outbox id.
                this._smsInOutBoxRepository.DoManualRollbackSmsInOutBoxDetails(byId.ID);
                // Builds the delivery report right away, and that report sets the outcome message.
                // The refund state is then read again so the result can be appended to the
                // message.
                this._smsInOutBoxService.PrepareDeliveryReport(byId, true, true, out empty);
                // A fresh read is needed because the report step can change the refund state; the
                // earlier value was 3.
                int num1 = this._smsInOutBoxRepository.CheckSmsRefundIsDone(byId.ID);
                if (num1 == 1)
                {
                  empty += " برگشت هزینه انجام شد";
                  return empty;
                }
                if (num1 == 2)
                {
                  empty += " اخطار! برگشت هزینه اضافی انجام شده است";
                  return empty;
                }
                if (num1 == 3)
                {
                  // State 3 after a report means nothing was refunded. Returning releases the
                  // named lock, so the user's retry can take it again.
                  empty += " عدم برگشت هزینه، دوباره سعی نمایید";
                  return empty;
                }
              }
            }
          }
          else
          {
            empty = "پیام با این کد پیگیری ارسال نشده است";
            return empty;
          }
          // Reached after a Rahyab queue request, or when the state read after the report is none
          // of 1, 2 or 3. In that last case the report's message is returned without a suffix.
          return empty;
        }
      }
    }

    /// <summary>
    /// Same flow as the outbox method. Here the refund state, rollback and delivery-report flag go
    /// through the corresponding-send repository, and the route comes from the related sender line
    /// instead of a From field.
    /// </summary>
    public string CheckForCorrespondingSendRefundCost(int correspondingSendId)
    {
      using (NamedLockerObject namedLockerObject = NamedLocker.GetLock(string.Format("CorrespondingSend-RefundCost-{0}", (object) correspondingSendId)))
      {
        lock (namedLockerObject)
        {
          string empty = string.Empty;
          // SenderLine has to be loaded because the route is decided from the sender line number.
          CorrespondingSend byId = this._correspondingSendRepository.GetByID(correspondingSendId, (x => x.SenderLine));
          if (byId == null)
          {
            empty = "توجه! این کد پیگیری وجود ندارد";
            return empty;
          }
          if (byId.Status == SMSStatus.Sent && byId.ActionDateTime.HasValue)
          {
            // The codes mean the same as for outboxes: 1 and 2 return a warning at once, and only
            // 3 goes on to the route-specific refund work.
            int num = this._correspondingSendRepository.CheckCorrespondingSendRefundIsDone(byId.ID);
            if (num == 1)
            {
              empty = "هشدار! برگشت هزینه انجام شده است";
              return empty;
            }
            if (num == 2)
            {
              empty = "اخطار! برگشت هزینه اضافی انجام شده است";
              return empty;
            }
            if (num == 3)
            {
              // The number of the eagerly loaded sender line picks the route; Rahyab sends are
              // only queued here and never reach the SLS no-credit check.
              if (CommonHelper.GetSmsRoute(byId.SenderLine.Number) == SMSRoutes.Rahyab)
              {
                // The rollback is keyed on the corresponding-send id and runs before the report
                // flag is checked, so it also runs when a report was already requested.
                this._correspondingSendRepository.DoManualRollbackSmsInOutBoxDetails(byId.ID);
                bool? deliveryReportRequested = byId.DeliveryReportRequested;
                if (!deliveryReportRequested.GetValueOrDefault())
                {
                  DateTime date = DateTime.Now.AddDays(-6.0).Date;
                  TimeSpan timeSpan = DateTime.Now - byId.ActionDateTime.GetValueOrDefault();
                  int days = timeSpan.Days;
                  DateTime? actionDateTime;
                  DateTime dateTime;
                  if (byId.ActionDateTime.HasValue)
                  {
                    actionDateTime = byId.ActionDateTime;
                    dateTime = date;
                    if (actionDateTime.HasValue && actionDateTime.GetValueOrDefault() < dateTime)
                    {
                      CorrespondingSend correspondingSend = byId;
                      actionDateTime = byId.ActionDateTime;
                      DateTime dateTime1 = actionDateTime.GetValueOrDefault();
                      DateTime? nullable = new DateTime?(dateTime1.AddDays((double) (days - 5)));
                      correspondingSend.ActionDateTime = nullable;
                    }
                  }
                  // Marks the send for a later delivery-report pass; the message set below is
                  // returned through the final return, with no suffix.
                  this._correspondingSendRepository.SetDeliveryReportRequest(correspondingSendId, true);
                  empty = "در صف گزارش تحویل انجام قرار گرفت";
                }
                else
                {
                  empty = "توجه ! گزارش قبلا در صف انجام قرار گرفته است";
                  return empty;
                }
              }
              else
              {
                // This call returns at once for non-SLS routes, so any route that is neither
                // Rahyab nor SLS goes straight to the shift, rollback and report.
                this.CheckForCorrespondingSendSlsMessageNoCredit(byId);
                DateTime date = DateTime.Now.AddDays(-6.0).Date;
                TimeSpan timeSpan = DateTime.Now - byId.ActionDateTime.GetValueOrDefault();
                int days = timeSpan.Days;
                DateTime? actionDateTime;
                DateTime dateTime;
                if (byId.ActionDateTime.HasValue)
                {
                  actionDateTime = byId.ActionDateTime;
                  dateTime = date;
                  if (actionDateTime.HasValue && actionDateTime.GetValueOrDefault() < dateTime)
                  {
                    CorrespondingSend correspondingSend = byId;
                    actionDateTime = byId.ActionDateTime;
                    DateTime dateTime1 = actionDateTime.GetValueOrDefault();
                    DateTime? nullable = new DateTime?(dateTime1.AddDays((double) (days - 5)));
                    correspondingSend.ActionDateTime = nullable;
                  }
                }
                // The rollback goes through the corresponding-send repository, while the outbox
                // path uses the outbox repository for the same step.
                this._correspondingSendRepository.DoManualRollbackSmsInOutBoxDetails(byId.ID);
                // Many-to-many sends are reported per entity type and id. The third argument here
                // is false, whereas the single-outbox path passes true.
                this._smsInOutBoxService.PrepareDeliveryReportForManyToMany(EntityType.CorrespondingSend, correspondingSendId, false, out empty);
                // Read again after the report, as in the outbox path, because the report may have
                // settled the refund; the suffixes match that path.
                int num1 = this._correspondingSendRepository.CheckCorrespondingSendRefundIsDone(byId.ID);
                if (num1 == 1)
                {
                  empty += " برگشت هزینه انجام شد";
                  return empty;
                }
                if (num1 == 2)
                {
                  empty += " اخطار! برگشت هزینه اضافی انجام شده است";
                  return empty;
                }
                if (num1 == 3)
                {
                  empty += " عدم برگشت هزینه، دوباره سعی نمایید";
                  return empty;
                }
              }
            }
          }
          else
          {
            empty = "پیام با این کد پیگیری ارسال نشده است";
            return empty;
          }
          // Reached after a Rahyab queue request or an unknown state code after the report, giving
          // the message as it stands at that point.
          return empty;
        }
      }
    }

    /// <summary>
    /// Mirrors the corresponding-send method step for step, using the intelligent-send repository
    /// and EntityType.IntelligentSend. Its lock prefix differs, so an intelligent send and a
    /// corresponding send with the same id never block each other.
    /// </summary>
    public string CheckForIntelligentSendRefundCost(int intelligentSendId)
    {
      using (NamedLockerObject namedLockerObject = NamedLocker.GetLock(string.Format("IntelligentSend-RefundCost-{0}", (object) intelligentSendId)))
      {
        lock (namedLockerObject)
        {
          string empty = string.Empty;
          // SenderLine is included in the load because the route check below reads its Number.
          IntelligentSend byId = this._intelligentSendRepository.GetByID(intelligentSendId, (x => x.SenderLine));
          if (byId == null)
          {
            empty = "توجه! این کد پیگیری وجود ندارد";
            return empty;
          }
          if (byId.Status == SMSStatus.Sent && byId.ActionDateTime.HasValue)
          {
            // The refund state comes from the intelligent-send repository, with the same 1, 2 and
            // 3 meanings as in the other two methods.
            int num = this._intelligentSendRepository.CheckIntelligentSendRefundIsDone(byId.ID);
            if (num == 1)
            {
              empty = "هشدار! برگشت هزینه انجام شده است";
              return empty;
            }
            if (num == 2)
            {
              empty = "اخطار! برگشت هزینه اضافی انجام شده است";
              return empty;
            }
            if (num == 3)
            {
              if (CommonHelper.GetSmsRoute(byId.SenderLine.Number) == SMSRoutes.Rahyab)
              {
                // Keyed on the intelligent-send id; like the other Rahyab paths, it runs before
                // the report flag is checked.
                this._intelligentSendRepository.DoManualRollbackSmsInOutBoxDetails(byId.ID);
                bool? deliveryReportRequested = byId.DeliveryReportRequested;
                if (!deliveryReportRequested.GetValueOrDefault())
                {
                  DateTime date = DateTime.Now.AddDays(-6.0).Date;
                  TimeSpan timeSpan = DateTime.Now - byId.ActionDateTime.GetValueOrDefault();
                  int days = timeSpan.Days;
                  DateTime? actionDateTime;
                  DateTime dateTime;
                  if (byId.ActionDateTime.HasValue)
                  {
                    actionDateTime = byId.ActionDateTime;
                    dateTime = date;
                    if (actionDateTime.HasValue && actionDateTime.GetValueOrDefault() < dateTime)
                    {
                      IntelligentSend intelligentSend = byId;
                      actionDateTime = byId.ActionDateTime;
                      DateTime dateTime1 = actionDateTime.GetValueOrDefault();
                      DateTime? nullable = new DateTime?(dateTime1.AddDays((double) (days - 5)));
                      intelligentSend.ActionDateTime = nullable;
                    }
                  }
                  // Flags by the method argument, which is the id the entity was loaded by; the
                  // queued message then reaches the final return.
                  this._intelligentSendRepository.SetDeliveryReportRequest(intelligentSendId, true);
                  empty = "در صف گزارش تحویل انجام قرار گرفت";
                }
                else
                {
                  empty = "توجه ! گزارش قبلا در صف انجام قرار گرفته است";
                  return empty;
                }
              }
              else
              {
                // Runs before the action-time shift and the rollback, so any no-credit batches are
                // marked before the report is built.
                this.CheckForIntelligentSendSlsMessageNoCredit(byId);
                DateTime date = DateTime.Now.AddDays(-6.0).Date;
                TimeSpan timeSpan = DateTime.Now - byId.ActionDateTime.GetValueOrDefault();
                int days = timeSpan.Days;
                DateTime? actionDateTime;
                DateTime dateTime;
                if (byId.ActionDateTime.HasValue)
                {
                  actionDateTime = byId.ActionDateTime;
                  dateTime = date;
                  if (actionDateTime.HasValue && actionDateTime.GetValueOrDefault() < dateTime)
                  {
                    IntelligentSend intelligentSend = byId;
                    actionDateTime = byId.ActionDateTime;
                    DateTime dateTime1 = actionDateTime.GetValueOrDefault();
                    DateTime? nullable = new DateTime?(dateTime1.AddDays((double) (days - 5)));
                    intelligentSend.ActionDateTime = nullable;
                  }
                }
                this._intelligentSendRepository.DoManualRollbackSmsInOutBoxDetails(byId.ID);
                // Reported per entity type and id, as with corresponding sends, and with the same
                // false third argument.
                this._smsInOutBoxService.PrepareDeliveryReportForManyToMany(EntityType.IntelligentSend, intelligentSendId, false, out empty);
                // Read again because the report may have changed the state; the suffixes below
                // match the other two methods.
                int num1 = this._intelligentSendRepository.CheckIntelligentSendRefundIsDone(byId.ID);
                if (num1 == 1)
                {
                  empty += " برگشت هزینه انجام شد";
                  return empty;
                }
                if (num1 == 2)
                {
                  empty += " اخطار! برگشت هزینه اضافی انجام شده است";
                  return empty;
                }
                if (num1 == 3)
                {
                  empty += " عدم برگشت هزینه، دوباره سعی نمایید";
                  return empty;
                }
              }
            }
          }
          else
          {
            empty = "پیام با این کد پیگیری ارسال نشده است";
            return empty;
          }
          return empty;
        }
      }
    }

    /// <summary>
    /// Applies only to SLS-route sends. The last batch is queried first, and only when it shows
    /// status 55 is every ref id checked one by one. This keeps remote calls low when there is no
    /// credit failure.
    /// </summary>
    private void CheckForCorrespondingSendSlsMessageNoCredit(CorrespondingSend correspondingSend)
    {
      // Non-SLS routes leave without any remote call or marking, so the caller's later steps see
      // the data unchanged.
      if (CommonHelper.GetSmsRoute(correspondingSend.SenderLine.Number) != SMSRoutes.SLS)
        return;
      // Becomes true only when the service reports status 55 for the most recent batch; otherwise
      // the per-batch loop below is skipped.
      bool flag = false;
      int num1 = 0;
      // Credentials are chosen by the creator's top-level parent, not by the creator, so every
      // user under one parent shares a single SLS account.
      int topParent = this._userRepository.GetTopParent(correspondingSend.Users_ID_Creator);
      // Only these two top-level parent users have SLS credentials. Any other creator throws, and
      // the caller doesn't catch it.
      switch (topParent)
      {
        case 2191:
          num1 = 2191;
          break;
        case 2201:
          num1 = 2201;
          break;
        default:
          throw new ArgumentException("invalid parent in CheckForIntelligentSendSlsMessageNoCredit");
      }
      // The parent id doubles as the settings key. The user id and password read from it are used
      // for every status call below.
      SlsSetting slsSetting = this._settingRepository.GetSlsSetting(num1);
      int userId = slsSetting.UserId;
      string password = slsSetting.Password;
      // A null or empty ref id means there is no batch to probe, so the method ends without
      // marking anything.
      string lastBatchRefIdForManyToManySend = this._smsInOutBoxDetailRepository.GetLastBatchRefIdForManyToManySend(EntityType.CorrespondingSend, correspondingSend.ID);
      if (!string.IsNullOrEmpty(lastBatchRefIdForManyToManySend))
      {
        // ToLong turns the stored ref id into the numeric id the SLS service expects. The status
        // of a single id is requested.
        MessageStatus messageStatus = SmsWebService.GetMessagesStatus(userId, password, new long[1]
        {
          lastBatchRefIdForManyToManySend.ToLong()
        }).FirstOrDefault<MessageStatus>();
        // An empty reply from the service gives null here and counts as no credit failure.
        if (messageStatus != null && messageStatus.Status == 55L)
          flag = true;
      }
      if (!flag)
        return;
      // Each ref id is checked separately, and only those the gateway reports as 55 are marked as
      // no-credit.
      foreach (string refId in this._smsInOutBoxDetailRepository.GetRahyabManyToManyRefIdList(EntityType.CorrespondingSend, correspondingSend.ID).ToList<string>())
      {
        // One remote call per ref id: a send with 10 batches whose last batch failed costs 11
        // status calls in all.
        MessageStatus messageStatus = SmsWebService.GetMessagesStatus(userId, password, new long[1]
        {
          refId.ToLong()
        }).FirstOrDefault<MessageStatus>();
        // Status 55 is also passed on to the repository as the value to record for that batch.
        if (messageStatus != null && messageStatus.Status == 55L)
          this._correspondingSendRepository.UpdateBatchSlsDeliveryForNoCredit(correspondingSend.ID, refId, 55);
      }
    }

    /// <summary>
    /// Same check as for corresponding sends, but it reads intelligent-send ref ids and marks them
    /// through the intelligent-send repository.
    /// </summary>
    private void CheckForIntelligentSendSlsMessageNoCredit(IntelligentSend intelligentSend)
    {
      if (CommonHelper.GetSmsRoute(intelligentSend.SenderLine.Number) != SMSRoutes.SLS)
        return;
      bool flag = false;
      int num1 = 0;
      // As in the corresponding-send check, credentials follow the creator's top-level parent, and
      // a parent outside the two cases throws before any remote call.
      int topParent = this._userRepository.GetTopParent(intelligentSend.Users_ID_Creator);
      switch (topParent)
      {
        case 2191:
          num1 = 2191;
          break;
        case 2201:
          num1 = 2201;
          break;
        default:
          throw new ArgumentException("invalid parent in CheckForIntelligentSendSlsMessageNoCredit");
      }
      SlsSetting slsSetting = this._settingRepository.GetSlsSetting(num1);
      int userId = slsSetting.UserId;
      string password = slsSetting.Password;
      // Looked up by entity type and id in the shared detail repository; a null or empty result
      // skips all remote calls.
      string lastBatchRefIdForManyToManySend = this._smsInOutBoxDetailRepository.GetLastBatchRefIdForManyToManySend(EntityType.IntelligentSend, intelligentSend.ID);
      if (!string.IsNullOrEmpty(lastBatchRefIdForManyToManySend))
      {
        MessageStatus messageStatus = SmsWebService.GetMessagesStatus(userId, password, new long[1]
        {
          lastBatchRefIdForManyToManySend.ToLong()
        }).FirstOrDefault<MessageStatus>();
        if (messageStatus != null && messageStatus.Status == 55L)
          flag = true;
      }
      if (!flag)
        return;
      // Reached only when the last batch showed 55; each listed ref id is then checked and marked
      // on its own.
      foreach (string refId in this._smsInOutBoxDetailRepository.GetRahyabManyToManyRefIdList(EntityType.IntelligentSend, intelligentSend.ID).ToList<string>())
      {
        MessageStatus messageStatus = SmsWebService.GetMessagesStatus(userId, password, new long[1]
        {
          refId.ToLong()
        }).FirstOrDefault<MessageStatus>();
        if (messageStatus != null && messageStatus.Status == 55L)
          this._intelligentSendRepository.UpdateBatchSlsDeliveryForNoCredit(intelligentSend.ID, refId, 55);
      }
    }

    /// <summary>
    /// Outbox version of the check: it reads the route from the From number, looks up ref ids by
    /// outbox id alone, and sends the status request as a List&lt;long&gt; instead of an array.
    /// </summary>
    private void CheckForSmsoutboxSlsMessageNoCredit(SMSInOutBox smsInOutBox)
    {
      if (CommonHelper.GetSmsRoute(smsInOutBox.From) != SMSRoutes.SLS)
        return;
      bool flag = false;
      int num = 0;
      int topParent = this._userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
      // Unlike the many-to-many variants, an unknown parent doesn't throw here. The value stays 0
      // and the SLS settings for 0 are requested.
      switch (topParent)
      {
        case 2191:
          num = 2191;
          break;
        case 2201:
          num = 2201;
          break;
      }
      SlsSetting slsSetting = this._settingRepository.GetSlsSetting(num);
      int userId = slsSetting.UserId;
      string password = slsSetting.Password;
      // Keyed on the outbox id only, whereas the many-to-many lookups also take an entity type.
      string lastBatchRefId = this._smsInOutBoxDetailRepository.GetLastBatchRefId(smsInOutBox.ID);
      if (!string.IsNullOrEmpty(lastBatchRefId))
      {
        MessageStatus messageStatus = SmsWebService.GetMessagesStatus(userId, password, new List<long>()
        {
          lastBatchRefId.ToLong()
        }).FirstOrDefault<MessageStatus>();
        if (messageStatus != null && messageStatus.Status == 55L)
          flag = true;
      }
      if (!flag)
        return;
      // The false argument selects which ref ids are returned; it's passed as is to the
      // repository.
      foreach (string refId in this._smsInOutBoxDetailRepository.GetSlsRefIdList(smsInOutBox.ID, false).ToList<string>())
      {
        // As in the many-to-many checks, each ref id gets its own status call, so the cost grows
        // with the number of batches.
        MessageStatus messageStatus = SmsWebService.GetMessagesStatus(userId, password, new List<long>()
        {
          refId.ToLong()
        }).FirstOrDefault<MessageStatus>();
        if (messageStatus != null && messageStatus.Status == 55L)
          this._smsInOutBoxDetailRepository.UpdateBatchSlsDeliveryForNoCredit(smsInOutBox.ID, refId);
      }
    }
  }
}
