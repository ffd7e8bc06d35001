/*
 * Maps DM_Kho rows, keyed by the integer MaKho, to DTKho objects through DataSQL. Lookup and
 * delete by key put the int directly into the SQL text. Insert, update and the lookup by name use
 * parameters. Success is reported as a row count above zero, and whole-table reads and writes go
 * through ExecQuery and ExecUpdate.
 */
using System.Collections.Generic;
using System.Data;
using Ketnoi_database;
using Quanlytaisan.Doituong_dulieu;

namespace Quanlytaisan.Ketnoi_database
{
    public class KNKho
    {
        //Tim kiem doi tuong
        public static DTKho LayKho(int makho)
        {
            DTKho kho = null;

            // Concatenating the int writes its decimal text into the query, so makho 5 gives
            // "WHERE MaKho=5".
            string sql = "SELECT * FROM DM_Kho WHERE MaKho=" + makho;

            DataTable dt = DataSQL.ExecQuery(sql);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                kho = new DTKho();
                // The cast succeeds only if MaKho is an int column that is not NULL.
                kho.Makho = (int)dr["MaKho"];
                kho.TenKho = (string)dr["TenKho"];
            }

            return kho;
        }

        //Them doi tuong
        public static bool ThemKho(DTKho kho)
        {
            string sql = "INSERT INTO DM_Kho(MaKho, TenKho) VALUES(@MaKho, @TenKho)";

            // Both the key and the name come from kho, so the caller chooses MaKho.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@MaKho", kho.Makho), DataSQL.TaoThamSo("@TenKho", kho.TenKho));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Xoa doi tuong
        public static bool XoaKho(int makho)
        {
            // makho 7 gives "DELETE FROM DM_Kho WHERE MaKho =7". The method returns false when no
            // row matched.
            string sql = "DELETE FROM DM_Kho WHERE MaKho =" + makho;

            int kq = DataSQL.ExecNonQuery(sql);

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Cap nhat doi tuong
        public static bool CapNhatKho(DTKho kho)
        {
            string sql = "UPDATE DM_Kho SET TenKho=@TenKho WHERE MaKho=@MaKho";

            // The parameters are listed in a different order from the SQL text, which is allowed
            // because SqlClient binds them by name.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@TenKho", kho.TenKho), DataSQL.TaoThamSo("@MaKho", kho.Makho));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Lay Danh sach kho
        public static List<int> LayDSKho()
        {
            List<int> ds = new List<int>();

            string sql = "SELECT * FROM DM_Kho";

            DataTable dt = DataSQL.ExecQuery(sql);

            foreach (DataRow dr in dt.Rows)
            {
                // The list holds only the keys, in the order the server returned the rows.
                ds.Add((int)dr["MaKho"]);
            }
            return ds;
        }

        //Lay bang kho
        public static DataTable LayBangKho()
        {
            DataTable dt = null;

            string sql = "SELECT * FROM DM_Kho";
            dt = DataSQL.ExecQuery(sql);
            return dt;
        }

        //Cap nhat bang kho
        public static int CapNhatBangKho(DataTable dtkho)
        {
            string sql = "SELECT * FROM DM_Kho";
            // This SELECT must cover the table's key column so the command builder can generate
            // the UPDATE and DELETE for dtkho.
            return (DataSQL.ExecUpdate(sql, dtkho));
        }

        //Lay kho theo ten
        public static DTKho LayKhoTheoTen(string tenKho)
        {
            DTKho kho = new DTKho();

            string sql = "SELECT * FROM DM_Kho WHERE Tenkho=@TenKho";

            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@TenKho", tenKho));

            // A null result means no row has exactly this TenKho.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // Only TenKho is filled in, and Makho keeps its default.
                kho.TenKho = (string)dr["TenKho"];
                return kho;
            }
        }
    }
}
