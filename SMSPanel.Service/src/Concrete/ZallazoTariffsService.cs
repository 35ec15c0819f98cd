/*
 * Reads the sales-website tariffs for a site by running a stored procedure over ADO.NET and
 * filling one ZallazoTariffs object per result set. The result sets are read in a fixed order:
 * Base, Special, Commercial, Gold, then Reseller.
 */
using SMSPanel.Service.Models;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SMSPanel.Service.Concrete;

public static class ZallazoTariffsService
{
    /// <summary>
    /// Read once, when the class is first used. A missing SmsPanelContext entry makes that first
    /// use throw a TypeInitializationException.
    /// </summary>
    private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;

    public static ZallazoTariffWebserviceModel GetZallazoTariffs(int siteId)
    {
        var result = new ZallazoTariffWebserviceModel();
        using (var cn = new SqlConnection(connectionString: ConnectionString))
        {
            using (var cmd = new SqlCommand
            {
                Connection = cn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.uspGetTariffForSalesWebsite"
            })
            {
                cmd.Parameters.Add(value: new SqlParameter(parameterName: "siteId", dbType: SqlDbType.Int)).Value = siteId;
                cn.Open();
                var reader = cmd.ExecuteReader();
                // HasRows checks only the first result set. If that set is empty, all five tariff
                // groups stay null.
                if (!reader.HasRows) return result;
                result.Base = new ZallazoTariffs();
                FillTariff(panelTariff: result.Base, reader: reader);
                // NextResult moves to the following result set, so the order of these blocks must
                // match the procedure's output order.
                reader.NextResult();

                result.Special = new ZallazoTariffs();
                FillTariff(panelTariff: result.Special, reader: reader);
                reader.NextResult();

                result.Commercial = new ZallazoTariffs();
                FillTariff(panelTariff: result.Commercial, reader: reader);
                reader.NextResult();

                result.Gold = new ZallazoTariffs();
                FillTariff(panelTariff: result.Gold, reader: reader);
                reader.NextResult();

                result.Reseller = new ZallazoTariffs();
                FillTariff(panelTariff: result.Reseller, reader: reader);
                reader.NextResult();

                reader.Close();
            }
        }

        return result;
    }


    /// <summary>
    /// Reads every row in the current result set. Each row overwrites the one before it, so the
    /// last row wins, and an empty set leaves the object as created. A NULL or non-decimal column
    /// makes GetDecimal throw.
    /// </summary>
    private static void FillTariff(ZallazoTariffs panelTariff, IDataReader reader)
    {
        while (reader.Read())
        {
            panelTariff.Rahyab = reader.GetDecimal(i: reader.GetOrdinal(name: "rahyab"));
            panelTariff.Sls = reader.GetDecimal(i: reader.GetOrdinal(name: "sls"));
            panelTariff.Rpg = reader.GetDecimal(i: reader.GetOrdinal(name: "rpg"));
            panelTariff.Asanak = reader.GetDecimal(i: reader.GetOrdinal(name: "asanak"));
            panelTariff.Magfa = reader.GetDecimal(i: reader.GetOrdinal(name: "magfa"));
        }
    }
}
