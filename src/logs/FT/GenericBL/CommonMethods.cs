/*
 * Holds two shared helpers: number formatting with a fixed count of decimals, and running a
 * parameterised PostgreSQL query into a DataTable through Npgsql.
 */
using System.Data;
using Npgsql;

namespace FT.GenericBL
{
    public static class CommonMethods
    {
        public static string FormatNumber(double dblValue, int nDecimals)
        {
            // The N format adds group separators, so under comma-grouping cultures 1234.5 with 2
            // decimals gives "1,234.50".
            return dblValue.ToString("N" + nDecimals);
        }

        public static DataTable GetDataTable(string strConn, string strQuery, params object[] arrValues)
        {
            DataTable dtbl = new DataTable();
            using (NpgsqlDataAdapter objAdapter = new NpgsqlDataAdapter(strQuery, strConn))
            {
                for (int i = 0; i < arrValues.Length; i++)
                {
                    // Values bind by position as p0, p1 and so on, so a query must name its
                    // placeholders @p0, @p1 in the same order as the arguments.
                    objAdapter.SelectCommand.Parameters.AddWithValue("p" + i, arrValues[i]);
                }
                objAdapter.Fill(dtbl);
            }
            return dtbl;
        }
    }
}
