/*
 * Runs one MariaDB stored procedure over ODBC with thirteen filter arguments and returns every
 * result set it yields as the tables of one DataSet.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Odbc;

public class Dashboard
{
    // Calls the MariaDB procedure GetDashboardData_Quavilor and returns all its result sets.
    public DataSet GetDashboardData_Quavilor(string flag, string fromdate, string todate, string empcardNo, string loginEmpId, string usergroupName, int daily, int present, int weekly, int quarterly, int absent, int isExport, int selectedYear)
    {
        DataSet ds = new DataSet();
        // The order matters because ODBC binds these values to the ? markers by position and
        // ignores the @p names, so reordering the array would shift every argument.
        object[] values = { flag, fromdate, todate, empcardNo, loginEmpId, usergroupName, daily, present, weekly, quarterly, absent, isExport, selectedYear };
        using (OdbcConnection con = new OdbcConnection(ConfigurationManager.ConnectionStrings["Velvara_HR"].ConnectionString))
        {
            OdbcCommand cmd = new OdbcCommand("{CALL GetDashboardData_Quavilor(?,?,?,?,?,?,?,?,?,?,?,?,?)}", con);
            cmd.CommandType = CommandType.StoredProcedure;
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            OdbcDataAdapter da = new OdbcDataAdapter(cmd);
            // Fill opens and closes the connection itself and adds one table per result set, named
            // Table, Table1 and so on.
            da.Fill(ds);
        }
        return ds;
    }
}
