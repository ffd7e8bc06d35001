/*
 * Maps PROVIDER rows to DTNhaCungCap objects through DataSQL, covering an integer ID plus NAME,
 * ADDRESS, PHONE and TAXCODE. Lookup and delete by ID build their SQL text from the int. Insert,
 * update and the lookup by name use named parameters. Each method opens and closes the shared
 * connection through a single DataSQL call, and a row count above zero means success.
 */
using System.Collections.Generic;
using System.Data;
using Doituong_dulieu;

namespace Ketnoi_database
{
    public class KNNhaCungCap
    {
        //Tim kiem doi tuong
        public static DTNhaCungCap LayLoaiNCC(int mancc)
        {
            DTNhaCungCap ncc = null;

            // The int is placed inside quotes, so 12 gives "WHERE ID='12'", and SQL Server
            // converts that text to the column's type when it compares.
            string sql = "SELECT * FROM PROVIDER WHERE ID='" + mancc + "'";

            DataTable dt = DataSQL.ExecQuery(sql);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                ncc = new DTNhaCungCap();
                // ADDRESS, PHONE and TAXCODE must not be NULL, because casting DBNull to string
                // throws.
                ncc.Ma_NCC = (int)dr["ID"];
                ncc.Ten_NCC = (string)dr["NAME"];
                ncc.DiaChi = (string)dr["ADDRESS"];
                ncc.SDT = (string)dr["PHONE"];
                ncc.MST = (string)dr["TAXCODE"];
            }

            return ncc;
        }

        //Them doi tuong
        public static bool ThemNCC(DTNhaCungCap ncc)
        {
            string sql = "INSERT INTO PROVIDER(ID, NAME, ADDRESS, PHONE, TAXCODE) VALUES(@ID, @NAME, @ADDRESS, @PHONE, @TAXCODE)";

            // Null text fields reach the table as empty strings through TaoThamSo, so the row is
            // written with all five columns filled.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@ID", ncc.Ma_NCC), DataSQL.TaoThamSo("@NAME", ncc.Ten_NCC),
                DataSQL.TaoThamSo("@ADDRESS", ncc.DiaChi), DataSQL.TaoThamSo("@PHONE", ncc.SDT), DataSQL.TaoThamSo("@TAXCODE", ncc.MST));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Xoa doi tuong
        public static bool XoaNCC(int mancc)
        {
            // mancc 3 gives "DELETE FROM PROVIDER WHERE ID='3'". The method returns false when
            // nothing matched.
            string sql = "DELETE FROM PROVIDER WHERE ID='" + mancc + "'";

            int kq = DataSQL.ExecNonQuery(sql);

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Cap nhat doi tuong
        public static bool CapNhatNCC(DTNhaCungCap ncc)
        {
            string sql = "UPDATE PROVIDER SET NAME=@NAME,ADDRESS=@ADDRESS,PHONE=@PHONE,TAXCODE=@TAXCODE WHERE ID=@ID";

            // All four data columns are overwritten from ncc, so any field the caller leaves null
            // becomes an empty string. The ID only selects the row.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@NAME", ncc.Ten_NCC), DataSQL.TaoThamSo("@ADDRESS", ncc.DiaChi),
                DataSQL.TaoThamSo("@PHONE", ncc.SDT), DataSQL.TaoThamSo("@TAXCODE", ncc.MST), DataSQL.TaoThamSo("@ID", ncc.Ma_NCC));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Lay Danh sach NCC
        public static List<int> LayDSNCC()
        {
            List<int> ds = new List<int>();

            string sql = "SELECT * FROM PROVIDER";

            DataTable dt = DataSQL.ExecQuery(sql);

            foreach (DataRow dr in dt.Rows)
            {
                // The cast assumes ID is a non-NULL int column.
                ds.Add((int)dr["ID"]);
            }
            return ds;
        }

        //Lay bang NCC
        public static DataTable LayBangNCC()
        {
            DataTable dt = null;

            string sql = "SELECT * FROM PROVIDER";
            dt = DataSQL.ExecQuery(sql);
            return dt;
        }

        //Cap nhat Bang NCC
        public static int CapNhatBangNCC(DataTable dtncc)
        {
            string sql = "SELECT * FROM PROVIDER";
            // This SELECT must cover PROVIDER's key so the command builder can generate UPDATE and
            // DELETE commands for dtncc.
            return (DataSQL.ExecUpdate(sql, dtncc));
        }

        //Lay nha cung cap theo ten
        public static DTNhaCungCap LayNCCTheoTen(string tenNCC)
        {
            DTNhaCungCap ncc = new DTNhaCungCap();

            string sql = "SELECT * FROM PROVIDER WHERE NAME=@NAME";

            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@NAME", tenNCC));

            // A null result means no provider has exactly this NAME.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // Only Ten_NCC is filled in, and the ID, address, phone and tax code keep their
                // defaults.
                ncc.Ten_NCC = (string)dr["NAME"];
                return ncc;
            }
        }
    }
}
