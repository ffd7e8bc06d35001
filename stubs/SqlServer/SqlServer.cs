//Stand-in cho SQL Server va thu vien System.Data.SqlClient: chuyen cau lenh SQL va tham so sang SQLite
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal SQLiteConnection ketnoi;

        //CSDL la tep SQLite mang ten Initial Catalog
        public SqlConnection(string connectionString)
        {
            // Only Initial Catalog is read from the string: unlike the real SqlConnection, which
            // connects to a SQL Server instance, this opens a local SQLite file named after the
            // catalog plus .db.
            DbConnectionStringBuilder chuoi = new DbConnectionStringBuilder();
            chuoi.ConnectionString = connectionString;
            ketnoi = new SQLiteConnection("Data Source=" + chuoi["Initial Catalog"] + ".db");
        }

        public void Open()
        {
            ketnoi.Open();
        }

        public void Close()
        {
            ketnoi.Close();
        }

        public SqlCommand CreateCommand()
        {
            return new SqlCommand(ketnoi.CreateCommand());
        }
    }

    public class SqlParameter
    {
        internal SQLiteParameter thamso;

        public SqlParameter(string ten, object giatri)
        {
            thamso = new SQLiteParameter(ten, giatri);
        }
    }

    public class SqlParameterCollection
    {
        private SQLiteCommand lenh;

        internal SqlParameterCollection(SQLiteCommand lenh)
        {
            this.lenh = lenh;
        }

        public void AddRange(SqlParameter[] thamso)
        {
            foreach (SqlParameter ts in thamso)
            {
                lenh.Parameters.Add(ts.thamso);
            }
        }
    }

    public class SqlCommand
    {
        internal SQLiteCommand lenh;

        internal SqlCommand(SQLiteCommand lenh)
        {
            this.lenh = lenh;
            Parameters = new SqlParameterCollection(lenh);
        }

        public string CommandText
        {
            // Write-only here, while the real CommandText can also be read.
            set { lenh.CommandText = value; }
        }

        public SqlParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return lenh.ExecuteNonQuery();
        }
    }

    public class SqlDataAdapter
    {
        internal SQLiteDataAdapter adapter;

        public SqlDataAdapter()
        {
            adapter = new SQLiteDataAdapter();
        }

        public SqlDataAdapter(string sql, SqlConnection ketnoi)
        {
            adapter = new SQLiteDataAdapter(sql, ketnoi.ketnoi);
        }

        public SqlCommand SelectCommand
        {
            set { adapter.SelectCommand = value.lenh; }
        }

        public int Fill(DataTable dt)
        {
            return adapter.Fill(dt);
        }

        public int Update(DataTable dt)
        {
            return adapter.Update(dt);
        }
    }

    public class SqlCommandBuilder
    {
        private SQLiteCommandBuilder builder;

        //Tao lenh INSERT, UPDATE, DELETE cho adapter
        public SqlCommandBuilder(SqlDataAdapter adapter)
        {
            builder = new SQLiteCommandBuilder(adapter.adapter);
        }
    }
}
