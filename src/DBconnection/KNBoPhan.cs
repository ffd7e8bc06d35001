/*
 * Maps rows of the DEPARTMENT table to DTBoPhan objects through DataSQL, with ID stored in MaBP
 * and NAME in TenBP. Single-row lookups and edits use parameterized SQL and report success when at
 * least one row is affected. The table methods give the caller a whole DataTable and write it back
 * through ExecUpdate. Each call opens and closes the shared connection itself.
 */
using System.Collections.Generic;
using System.Data;
using Doituong_dulieu;

namespace Ketnoi_database
{
    public class KNBoPhan
    {
        //Tim kiem doi tuong
        public static DTBoPhan LayBP(string mabp)
        {
            DTBoPhan kp = null;

            string sql = "SELECT * FROM DEPARTMENT WHERE ID=@ID";

            // Only the first row is used if more than one row comes back.
            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@ID", mabp));

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                kp = new DTBoPhan();
                // These casts throw if ID or NAME is NULL, because DBNull is not a string.
                kp.MaBP = (string)dr["ID"];
                kp.TenBP = (string)dr["NAME"];

            }


            return kp;
        }

        //Them doi tuong
        public static bool ThemBP(DTBoPhan kp)
        {
            string sql = "INSERT INTO DEPARTMENT(ID, NAME) VALUES(@ID, @NAME)";

            // This returns true only when a row was inserted. A database error comes back as an
            // exception, not as false.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@ID", kp.MaBP), DataSQL.TaoThamSo("@NAME", kp.TenBP));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Xoa doi tuong
        public static bool XoaBP(string mabp)
        {
            string sql = "DELETE FROM DEPARTMENT WHERE ID =@ID";

            // This returns false when no department has that ID.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@ID", mabp));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Cap nhat doi tuong
        public static bool CapNhatBP(DTBoPhan kp)
        {
            string sql = "UPDATE DEPARTMENT SET NAME=@NAME WHERE ID=@ID";

            // Only NAME changes. ID selects the row and keeps its value.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@NAME", kp.TenBP), DataSQL.TaoThamSo("@ID", kp.MaBP));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        // lay ds maBP de combo box
        public static List<string> LayDSBP()
        {
            List<string> ds = new List<string>();

            string sql = "SELECT * FROM DEPARTMENT";

            DataTable dt = DataSQL.ExecQuery(sql);

            foreach (DataRow dr in dt.Rows)
            {
                // IDs are added in the order the server returns the rows, because the query has no
                // ORDER BY.
                ds.Add((string)dr["ID"]);
            }
            return ds;
        }

        //Lay bang Bo Phan
        public static DataTable LayBangBP()
        {
            DataTable dt = null;

            string sql = "SELECT * FROM DEPARTMENT";
            dt = DataSQL.ExecQuery(sql);
            return dt;
        }

        //Cap nhat bang bo phan
        public static int CapNhatBangBP(DataTable dtbp)
        {
            string sql = "SELECT * FROM DEPARTMENT";
            // The same SELECT text lets the command builder generate the writes for dtbp, so dtbp
            // must have DEPARTMENT's columns and keep its row states.
            return (DataSQL.ExecUpdate(sql, dtbp));
        }

        //Lay bo phan theo ten
        public static DTBoPhan LayKPTheoTen(string tenBP)
        {
            DTBoPhan kp = new DTBoPhan();

            string sql = "SELECT * FROM DEPARTMENT WHERE NAME=@NAME";

            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@NAME", tenBP));

            // A null result means no department has exactly this name.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // The returned object carries only TenBP, copied from the matched row, and MaBP
                // keeps its default.
                kp.TenBP = (string)dr["NAME"];
                return kp;
            }
        }
    }
}
