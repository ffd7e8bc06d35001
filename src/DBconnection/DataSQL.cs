/*
 * Runs SQL Server commands through static helpers that all share one SqlConnection, which is
 * created on the first open and reused after that. ExecQuery, ExecNonQuery and ExecUpdate each
 * open the connection, do their work and close it in a finally block, so callers never handle it.
 * The ManualConnect variants neither open nor close it, so the caller must call Openconnection
 * before them and Closeconnection after them. TaoThamSo builds the parameters that the
 * SqlParameter[] overloads attach to their commands.
 */
using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data;

namespace Ketnoi_database
{
    public class DataSQL
    {
        protected static string _connectionString = @"Data Source=.\SQLEXPRESS;Initial Catalog=AssetsManager;User ID=appuser;Password=<PASSWORD>";
                                                     
        /// <summary>
        /// This field is static, so every helper and every caller works through this one object. It
        /// stays null until the first Openconnection.
        /// </summary>
        private static SqlConnection connection;

        //Mo ket noi
        public static void Openconnection()
        {
            try
            {
                // The connection is created only once, and later calls reopen the same instance.
                // SqlConnection.Open throws if the connection is already open, so calls to this
                // method must alternate with Closeconnection.
                if (connection == null) connection = new SqlConnection(_connectionString);
                connection.Open();
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        //Dong ket noi
        public static void Closeconnection()
        {
            // This does nothing if no connection was ever created. Closing an already closed
            // SqlConnection is allowed.
            if (connection != null) connection.Close();
        }

        //Tao tham so cho cau lenh
        internal static SqlParameter TaoThamSo(string ten, object giatri)
        {
            // A null value is replaced by an empty string so that every parameter carries a value.
            // For example, a null TenBP is written as an empty NAME.
            return new SqlParameter(ten, giatri ?? string.Empty);
        }

        //Truy van dua ket qua thanh bang du lieu
        public static DataTable ExecQuery(string sql)
        {
            // The connection opens before the command is built. The finally block below closes it
            // even when Fill throws.
            Openconnection();

            DataTable result = new DataTable();

            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = cmd;
            try
            {
                // Fill creates the table's columns from the result set and loads every returned
                // row.
                adapter.Fill(result);
            }
            finally
            {
                Closeconnection();
            }

            return result;
        }

        //Truy van co tham so dua ket qua thanh bang du lieu
        internal static DataTable ExecQuery(string sql, params SqlParameter[] parameters)
        {
            Openconnection();

            DataTable result = new DataTable();

            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            // Each name in parameters must match an @name in the SQL text. SqlClient binds them by
            // name, not by position.
            cmd.Parameters.AddRange(parameters);
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = cmd;
            try
            {
                adapter.Fill(result);
            }
            finally
            {
                Closeconnection();
            }

            return result;
        }

        //thuc hien lenh khong tra ve ket qua
        public static int ExecNonQuery(string sql)
        {
            Openconnection();
            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            int result;
            try
            {
                // The result is the number of rows affected. The KN classes treat any value above
                // zero as success.
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                Closeconnection();
            }

            return result;
        }

        //thuc hien lenh co tham so khong tra ve ket qua
        internal static int ExecNonQuery(string sql, params SqlParameter[] parameters)
        {
            Openconnection();
            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(parameters);
            int result;
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                Closeconnection();
            }

            return result;
        }

        //Truy van dua ket qua thanh bang du lieu giu connection
        public static DataTable ExecQueryManualConnect(string sql)
        {

            // The connection is not opened here. Openconnection must have run at least once, or
            // connection is null at the next statement, and the connection is left as it was so
            // that several calls can share one session.
            DataTable result = new DataTable();

            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = cmd;
            adapter.Fill(result);

            return result;
        }

        //thuc hien lenh khong tra ve ket qua giu connection
        public static int ExecNonQueryManualConnect(string sql)
        {
            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            // ExecuteNonQuery needs an open connection, so the caller must call Openconnection
            // first and Closeconnection afterwards.
            int result = cmd.ExecuteNonQuery();

            return result;
        }

        //Cap nhat tu dataset ve CSDL
        public static int ExecUpdate(string sql, DataTable dt)
        {
            Openconnection();
            // The SELECT text tells the adapter which table and columns the DataTable maps to.
            // SqlCommandBuilder generates the INSERT, UPDATE and DELETE commands from it, and it
            // needs a primary key or unique column in that result.
            SqlDataAdapter adapter = new SqlDataAdapter(sql, connection);
            SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(adapter);
            int result;
            try
            {
                // Update sends each added, modified or deleted row of dt, skips unchanged rows,
                // and returns the number of rows written.
                result = adapter.Update(dt);
            }
            finally
            {
                Closeconnection();
            }

            return result;
        }
    
    }
}
