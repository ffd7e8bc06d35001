/*
 * Maps EMPLOYEE rows to DTNhanVien objects through DataSQL: ID goes to MaNV, FULLNAME to
 * TenNhanVien, PHONE to Tel, OFFICE to ChucVu and DEPT_ID to MaKP. Every single-row method is
 * parameterized and returns true when at least one row is affected. The list and table methods
 * read the whole table, and CapNhatBangNV writes an edited copy back through ExecUpdate, with each
 * call opening and closing the shared connection.
 */
using System.Collections.Generic;
using System.Data;
using Doituong_dulieu;

namespace Ketnoi_database
{
    public class KNNhanVien
    {
        /// <summary>
        /// Looks up one employee by ID and returns null when there is no match.
        /// </summary>
        public static DTNhanVien LayNV(string manv)
        {
            DTNhanVien nv = null;

            string sql = "SELECT * FROM EMPLOYEE WHERE ID=@ID";

            // When IDs repeat, only the first returned row is used.
            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@ID", manv));

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                nv = new DTNhanVien();
                nv.MaNV = (string)dr["ID"];
                nv.TenNhanVien = (string)dr["FULLNAME"];
                nv.Tel = (string)dr["PHONE"];
                nv.ChucVu = (string)dr["OFFICE"];
                // Every one of these five columns must be non-NULL, or its string cast throws.
                nv.MaKP = (string)dr["DEPT_ID"];
                
            }

            return nv;
        }

        //Them doi tuong
        public static bool ThemNV(DTNhanVien nv)
        {
            string sql = "INSERT INTO EMPLOYEE(ID, FULLNAME, PHONE, OFFICE, DEPT_ID) VALUES(@ID, @FULLNAME, @PHONE, @OFFICE, @DEPT_ID)";

            // TaoThamSo turns a null field into an empty string, so a missing phone is stored as
            // an empty PHONE.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@ID", nv.MaNV), DataSQL.TaoThamSo("@FULLNAME", nv.TenNhanVien),
                DataSQL.TaoThamSo("@PHONE", nv.Tel), DataSQL.TaoThamSo("@OFFICE", nv.ChucVu), DataSQL.TaoThamSo("@DEPT_ID", nv.MaKP));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Xoa doi tuong
        public static bool XoaNV(string manv)
        {
            string sql = "DELETE FROM EMPLOYEE WHERE ID=@ID";

            // This returns false when no employee has that ID.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@ID", manv));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Cap nhat doi tuong
        public static bool CapNhatNV(DTNhanVien nv)
        {
            // Every column except ID is overwritten, so the caller must pass a fully filled nv.
            string sql = "UPDATE EMPLOYEE SET FULLNAME=@FULLNAME,PHONE=@PHONE"
                + ",OFFICE=@OFFICE,DEPT_ID=@DEPT_ID"
            + " WHERE ID=@ID";

            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@FULLNAME", nv.TenNhanVien), DataSQL.TaoThamSo("@PHONE", nv.Tel),
                DataSQL.TaoThamSo("@OFFICE", nv.ChucVu), DataSQL.TaoThamSo("@DEPT_ID", nv.MaKP), DataSQL.TaoThamSo("@ID", nv.MaNV));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Lay Danh sach nv
        public static List<string> LayDSNV()
        {
            List<string> ds = new List<string>();

            string sql = "SELECT * FROM EMPLOYEE";

            DataTable dt = DataSQL.ExecQuery(sql);

            foreach (DataRow dr in dt.Rows)
            {
                // IDs are collected in the order the server returned the rows.
                ds.Add((string)dr["ID"]);
            }
            return ds;
        }

        //Lay bang nv
        public static DataTable LayBangNV()
        {
            DataTable dt = null;

            string sql = "SELECT * FROM EMPLOYEE";
            dt = DataSQL.ExecQuery(sql);
            return dt;
        }

        //Cap nhat Bang nv
        public static int CapNhatBangNV(DataTable dtnv)
        {
            string sql = "SELECT * FROM EMPLOYEE";
            // The command builder generates the writes for dtnv from this SELECT, so dtnv must
            // keep EMPLOYEE's columns and its row states.
            return (DataSQL.ExecUpdate(sql, dtnv));
        }

        //Lay nhan vien theo ten
        public static DTNhanVien LayNVTheoTen(string tenNV)
        {
            DTNhanVien nv = new DTNhanVien();

            string sql = "SELECT * FROM EMPLOYEE WHERE FULLNAME=@FULLNAME";

            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@FULLNAME", tenNV));

            // A null result means no employee has exactly this full name.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // Only TenNhanVien is filled in, and MaNV, Tel, ChucVu and MaKP keep their
                // defaults.
                nv.TenNhanVien = (string)dr["FULLNAME"];
                return nv;
            }
        }
    }
}
