using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Sliders are listed through a stored procedure and saved through the EF context. The context
    /// also tracks their display order.
    /// </summary>
    public class EFSliderSettingsRepository : EFRepository<SliderSettings>, ISliderSettingsRepository
    {
        public EFSliderSettingsRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public List<SliderSettings> List(int usersId, string query, List<int> domainIds, bool? isActive, int pageNumber, int pageSize, out int totalRecordsCount)
        {
            // Blocks the calling thread for one second on every call.
            System.Threading.Thread.Sleep(1000);
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();

            SqlParameter parameter1 = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter parameter2 = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            SqlParameter parameter3 = new SqlParameter { ParameterName = "userId", Value = usersId, SqlDbType = SqlDbType.Int };
            SqlParameter parameter4 = new SqlParameter { ParameterName = "query", Value = query };
            // Ids are sent as one string built by Join; Size -1 makes the parameter NVARCHAR(MAX),
            // so the length is not capped.
            SqlParameter parameter5 = new SqlParameter { ParameterName = "domainIds", Value = domainIds.Join(","), SqlDbType = SqlDbType.NVarChar, Size = -1 };
            SqlParameter parameter6 = new SqlParameter { ParameterName = "isActive", Value = isActive, SqlDbType = SqlDbType.Bit };
            SqlParameter parameter7 = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            // Parameters are passed positionally in the EXEC text, so their order must follow the
            // procedure's declared order.
            List<SliderSettings> result = context.Database.SqlQuery<SliderSettings>("dbo.uspSliderSetting_GetPaged  @pageNumber, @pageSize, @userId, @query,@domainIds,@isActive, @totalRecordsCount out", parameter1, parameter2, parameter3, parameter4, parameter5, parameter6, parameter7).ToList();

            // Read after ToList(), once the output value has been set.
            totalRecordsCount = (int)parameter7.Value;

            return result;
        }

        public List<SliderSettings> GetSlidersForSite(int domainId, int take)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var queryParameters = new DynamicParameters();
                queryParameters.Add("@domainId", domainId, DbType.Int32);
                queryParameters.Add("@take", take, DbType.Int32);

                // ToList buffers the rows before the connection closes.
                return connection.Query<SliderSettings>("dbo.uspGetSlidersForSite", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: CommandType.StoredProcedure).ToList();
            }
        }

        public bool ChangeOrders(List<SliderSettings> items)
        {
            try
            {
                foreach (var item in items)
                {
                    // Ids that are not found are skipped silently. Only OrderNumber is taken from
                    // each item.
                    SliderSettings sliderSetting = context.SliderSettings.FirstOrDefault(x => x.SliderSettings_Id == item.SliderSettings_Id);

                    if (sliderSetting != null)
                    {
                        sliderSetting.OrderNumber = item.OrderNumber;

                        context.SliderSettings.AddOrUpdate(sliderSetting);
                    }
                }

                // One SaveChanges covers all items. It returns false when nothing changed, e.g.
                // every order number already matched. It also returns false, after logging, on any
                // exception.
                return context.SaveChanges() > 0;
            }
            catch (Exception ex)
            {
                Helper.LogException(ex);
                return false;
            }
        }

        public bool Save(SliderSettings model)
        {
            bool isSaveSuccess = false;
            // An id of 0 marks a new slider; any other id edits the stored row.
            if (model.SliderSettings_Id == 0)
            {
                #region Create New
                model.CreateDate = DateTime.Now;
                // New sliders go to the end, one past the highest order among non-deleted sliders.
                model.OrderNumber = MaxOrderNumber();
                context.SliderSettings.Add(model);
                isSaveSuccess = context.SaveChanges() > 0;

                #endregion
            }
            else
            {
                #region Edit

                SliderSettings sliderSettings = GetById(model.SliderSettings_Id);

                if (model.PhotoFile != null)
                {
                    // The old image is removed before the new file is written. If SaveImage
                    // returns an empty path, the edit ends with false and no database change.
                    AttachmentToServerHelper.RemoveImage(sliderSettings.Image);
                    string desAddress = AttachmentToServerHelper.SaveImage(model.PhotoFile, "Sliders");

                    if (string.IsNullOrWhiteSpace(desAddress))
                    {
                        isSaveSuccess = false;
                        return false;
                    }
                    sliderSettings.Image = desAddress;
                }

                // Only EditDate, IsActive, Link and Image are taken over on edit; other fields of
                // model are ignored.
                sliderSettings.EditDate = DateTime.Now;
                sliderSettings.IsActive = model.IsActive;
                sliderSettings.Link = model.Link;

                isSaveSuccess = context.SaveChanges() > 0;
                #endregion
            }
            return isSaveSuccess;
        }

        #region Private Method

        private int MaxOrderNumber()
        {
            // Max over an empty set fails in EF, so the Any check supplies 0 for the first slider.
            // Example: non-deleted orders 0, 1 and 4 give 5.
            if (context.SliderSettings.Any(i => !i.IsDeleted))
                return context.SliderSettings.Where(i => !i.IsDeleted).Max(i => i.OrderNumber) + 1;
            else
                return 0;
        }

        #endregion


    }
}
