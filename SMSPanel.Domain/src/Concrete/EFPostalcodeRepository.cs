/*
 * Reads postal-code, coordinate and contact data through the shared context and shapes it for city
 * and map views. GetCapitalsMapInfo joins one contact's postal codes to their coordinate points,
 * groups the points by postal code, and keeps the result in the process-wide MemoryCache for a
 * day. While a cached list exists it is returned as it is, so database changes for that id are not
 * seen until the entry expires. The other methods list cities, find which contacts already have
 * postal codes, and resolve a contact id from an operator and a city.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace SMSPanel.Domain.Concrete
{
	public class EFPostalcodeRepository : EFRepository<CordinateMapPostalcodes>, IPostalCodeRepository
	{
		public EFPostalcodeRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
		{

		}
		public IList<PostalCordinateInfo> GetCapitalsMapInfo(int capitalsId)
		{
			var postalCordinateInfo = new PostalCordinateInfo();
			var postalCordinateInfos = new List<PostalCordinateInfo>();
			postalCordinateInfo.Geos = new List<GeoList>();
			// Each id gets its own cache entry, for example id 5 uses the key
			// "GetCapitalsMapInfo_5".
			var cacheKey = "GetCapitalsMapInfo_" + capitalsId;

			var currentCache = MemoryCache.Default;
			List<PostalCordinateInfo> result = currentCache.Get(cacheKey) as List<PostalCordinateInfo>;
			if (result != null)
				return result;
			try
			{
				// Two inner joins run from postal code to mapping row to coordinate, so postal
				// codes with no mapped coordinates drop out. ToList runs the query once, and the
				// grouping below works on that in-memory list.
				var temp = context.Postalcodes.Where(a => a.PostalCodeBankContactsId == capitalsId).Join(context.PostalcodeCordinateMapping, a => a.Id, b => b.PostalcodeId, (a, b) => new { a, b }).Join(context.CordinateMap, a => a.b.CordinateId, c => c.Id, (a, c) => new { Postalcode = a.a.Postalcode, lat = c.Lat, lng = c.Lng, c.Id, PostalcodeId = a.a.Id }).ToList();
				// Single throws if no contact has this ID.
				string city = context.PostalCodeBankContacts.Where(c => c.ID == capitalsId).Select(a => a.City).Single();
				var postaContacts = context.PostalCodeBankContacts.Where(c => c.City == city).Select(c => c.ID).ToList();
				var existPostalAddressInPostalCodeTable = temp.Select(p => p.Postalcode).Distinct();
				foreach (var item in existPostalAddressInPostalCodeTable)
				{
					// Only the first row's postal-code Id is used for each distinct code text. If
					// two postal rows share the same text, only the first row's points are
					// collected.
					var podtalcodId = temp.Where(c => c.Postalcode == item).Select(a => a.PostalcodeId).First();
					// Points are ordered by coordinate Id, so each polygon keeps a stable vertex
					// order.
					postalCordinateInfos.Add(new PostalCordinateInfo() { Postalcode = item, Geos = temp.Where(c => c.PostalcodeId == podtalcodId).Select(c => new GeoList() { lat = c.lat, lng = c.lng, Id = c.Id }).OrderBy(a => a.Id).ToList() });
				}
				// The expiry is absolute, one day from now, and does not slide on reads.
				currentCache.Set(cacheKey, postalCordinateInfos, DateTime.Now.AddDays(1));
				return postalCordinateInfos;
			}
			catch (Exception ex)
			{

				throw ex;
			}
		}

		public IEnumerable<DynamicOptionKeyValue> GetCitiesList()
		{
			// There is one entry per contact row, so a city served by several operators appears
			// once for each operator.
			return context.PostalCodeBankContacts.AsNoTracking().Select(x => new DynamicOptionKeyValue
			{
				ID = x.ID,
				Title = x.City
			}).ToList();
		}

		public (IEnumerable<CityWithOperatorTypePair>, IEnumerable<DynamicOptionKeyValue>) GetExistCapitalsList()
		{
			// The comparison of the key with the navigation ID keeps only postal codes whose
			// contact row exists. Distinct runs in SQL over the projected ID and Title, which
			// gives one entry per contact that has postal codes.
			var temp = context.Postalcodes
				.Where(p => p.PostalCodeBankContactsId == p.PostalCodeBankContacts.ID)
				.Select(c => new DynamicOptionKeyValue
				{
					ID = c.PostalCodeBankContactsId,
					Title = c.PostalCodeBankContacts.City
				})
				.Distinct()
				.ToList();

			var cityNameList = temp.Select(c => c.Title).ToList();

			// Contains on the local list becomes an SQL IN. It returns every contact in those
			// cities, including contacts with no postal codes, together with their operator.
			var allContactsList = context.PostalCodeBankContacts
				.Where(p => cityNameList.Contains(p.City))
				.Select(s => new CityWithOperatorTypePair
				{
					CityName = s.City,
					PostalcodeBankContactId = s.ID,
					OperatorType = s.Operator
				}).ToList();


			return (allContactsList, temp);
		}

		public int GetPostalcodeBankContactId(int operatorType, string city)
		{
			// The enum is cast to int so it can be compared with operatorType. Single throws
			// unless exactly one contact matches the city and operator.
			return context.PostalCodeBankContacts.Where(c => c.City == city && (int)c.Operator == operatorType).Select(c => c.ID).Single();
		}
	}
}
