/*
 * Loads postal-code regions and their coordinate points from CapitalsMapInfo into the database
 * through the EF context. For each region it adds a postal-code row tied to a city ID, then one
 * coordinate row per point and a mapping row linking the two. Every add is followed by
 * SaveChanges, so the generated Id exists before the next row that refers to it. InsertTehranInfo
 * runs all regions in one transaction, while InsertCapitaslInfo opens one transaction per city
 * group, so groups committed before a failure stay in the database.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.DataInfoMapping;
using SMSPanel.Service.ReadMapInfo;
using System;
using System.Data.Entity;
using System.Linq;

namespace SMSPanel.Service.Concrete
{
    public class EFInsertMapInformationRepository : IInsertMapInformationRepository
    {
        #region fields
        private readonly IPostalCodeBankContactRepository _postalCodeBankContactRepository;
        /// <summary>
        /// Supplies the city list used to turn a city title into the ID stored on each postal-code
        /// row.
        /// </summary>
        private readonly IPostalCodeRepository _postalCodeRepository;
        private readonly ISmsPanelContext _smsPanelContext;
        /// <summary>
        /// Every insert and both transactions in this class go through this concrete context.
        /// </summary>
        private readonly SmsPanelContext _context;
        #endregion
        #region ctor
        public EFInsertMapInformationRepository(
            ISmsPanelContext smsPanelContext
            , SmsPanelContext context
            , IPostalCodeBankContactRepository postalCodeBankContactRepository
            , IPostalCodeRepository postalCodeRepository
            )
        {
            _smsPanelContext = smsPanelContext;
            _postalCodeBankContactRepository = postalCodeBankContactRepository;
            _postalCodeRepository = postalCodeRepository;
            _context = context;
        }

        #endregion

        #region methods
        public void InsertTehranInfo()
        {
            var informations = CapitalsMapInfo.PostalcodeInformation();
            var cities = _postalCodeRepository.GetCitiesList();
            // If no city has exactly this title, FirstOrDefault over the ID sequence yields 0, and
            // every postal-code row is then written with city ID 0.
            int cityId = cities.Where(c => c.Title == "تهران")
                .Select(c => c.ID)
                .FirstOrDefault();

            // One transaction spans every region, so an exception in any insert rolls back all
            // rows written by this call.
            using (var transaction = _context.Database.BeginTransaction())
            {
                try
                {
                    foreach (RegionData region in informations)
                    {
                        // The postal-code Id returned here is reused for every coordinate of the
                        // same region.
                        long postalcodeId = PostalcodeInsert(region.Postalcode, cityId);
                        foreach (var cordinate in region.Geos)
                        {
                            long cordinateMapId = CordinateInsert(cordinate.lat, cordinate.lng);
                            InsertToMappingTable(postalcodeId, cordinateMapId);
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    // The bare throw keeps the original exception and stack trace after the
                    // rollback.
                    throw;
                }
            }
        }
        /// <summary>
        /// Inserts one postal-code row with all three operator counts set to zero. It saves at once
        /// so the database-generated Id can be returned. capitalId fills PostalCodeBankContactsId.
        /// </summary>
        private long PostalcodeInsert(string postalcode, int capitalId)
        {
            CordinateMapPostalcodes postalCodePoco = new()
            {
                PostalCodeBankContactsId = capitalId,
                Postalcode = postalcode,
                MciCount = 0,
                MtnCount = 0,
                RightelCount = 0
            };
            _context.Postalcodes.Add(postalCodePoco);
            _context.SaveChanges();
            return postalCodePoco.Id;
        }
        /// <summary>
        /// Saves immediately so the caller gets the coordinate's generated Id for the mapping row.
        /// </summary>
        private long CordinateInsert(string lat, string lng)
        {
            CordinateMap CordinateMapPoco = new()
            {
                Lat = lat,
                Lng = lng
            };
            _context.CordinateMap.Add(CordinateMapPoco);
            _context.SaveChanges();
            return CordinateMapPoco.Id;
        }
        /// <summary>
        /// Links a saved postal code to a saved coordinate. Both Ids must come from rows already
        /// saved inside the open transaction.
        /// </summary>
        private void InsertToMappingTable(long postalcodeId, long cordinatemapId)
        {
            var postalcodeCordinateMappingPoco = new PostalcodeCordinateMapping
            {
                PostalcodeId = postalcodeId,
                CordinateId = cordinatemapId
            };
            _context.PostalcodeCordinateMapping.Add(postalcodeCordinateMappingPoco);
            _context.SaveChanges();

        }
        /// <summary>
        /// Same as PostalcodeInsert, except that the three operator counts come from the caller
        /// instead of being zero.
        /// </summary>
        private long CapitalsPostalcodeInsert(string postalcode, int mciCount, int mtnCount, int rightelCount, int capitalId)
        {
            CordinateMapPostalcodes postalCodePoco = new()
            {
                PostalCodeBankContactsId = capitalId,
                Postalcode = postalcode,
                MciCount = mciCount,
                MtnCount = mtnCount,
                RightelCount = rightelCount
            };
            _context.Postalcodes.Add(postalCodePoco);
            _context.SaveChanges();
            return postalCodePoco.Id;
        }
        private long CapitalsCordinateInsert(string lat, string lng)
        {
            CordinateMap CordinateMapPoco = new()
            {
                Lat = lat,
                Lng = lng
            };
            _context.CordinateMap.Add(CordinateMapPoco);
            _context.SaveChanges();
            return CordinateMapPoco.Id;
        }
        /// <summary>
        /// Each item of RegionInfoList is a group of region records. The city is taken from the
        /// first record's CityName and applied to the whole group. An empty group yields a null
        /// name and city ID 0, and it inserts nothing.
        /// </summary>
        public void InsertCapitaslInfo()
        {
            var regionInformation = CapitalsMapInfo.RegionInfoList();
            var cities = _postalCodeRepository.GetCitiesList();
            foreach (var item in regionInformation)
            {
                var selectedCity = item.Select(s => s.CityName).FirstOrDefault();
                int cityId = cities.Where(c => c.Title == selectedCity)
                    .Select(c => c.ID)
                    .FirstOrDefault();
                // There is one transaction per group. If the third group fails, the first two stay
                // committed and only the third group's rows are rolled back.
                using (var transaction = _context.Database.BeginTransaction())
                {
                    try
                    {
                        foreach (var item1 in item)
                        {
                            long postalcodeId = CapitalsPostalcodeInsert(item1.Postalcode, item1.MciCount, item1.MtnCount, item1.RightelCount, cityId);
                            foreach (var cordinate in item1.Geos)
                            {
                                long cordinateMapId = CapitalsCordinateInsert(cordinate.lat, cordinate.lng);
                                InsertToMappingTable(postalcodeId, cordinateMapId);
                            }
                        }
                        transaction.Commit();
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }
        #endregion
    }
}
