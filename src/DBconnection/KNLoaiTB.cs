/*
 * Maps TYPEDEVICE rows to DTLoaiTB objects through DataSQL, with ID stored in MaLoaiTS and NAME in
 * TenLoaiTaiSan. Every single-row operation is parameterized and reports success when at least one
 * row is affected. The list method collects only IDs, and the table methods pass a whole DataTable
 * out and back in through ExecUpdate, with each call opening and closing the shared connection.
 */
using System.Collections.Generic;
using System.Data;
using Doituong_dulieu;

namespace Ketnoi_database
{
    public class KNLoaiTB
    {
        //Tim kiem doi tuong
        public static DTLoaiTB LayLoaiTS(string maloaits)
        {
            DTLoaiTB lts = null;

            string sql = "SELECT * FROM TYPEDEVICE WHERE ID=@ID";

            // When IDs repeat, only the first returned row is used.
            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@ID", maloaits));

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                lts = new DTLoaiTB();
                lts.MaLoaiTS = (string)dr["ID"];
                // These casts throw if either column is NULL.
                lts.TenLoaiTaiSan = (string)dr["NAME"];
            }

            return lts;
        }

        //Them doi tuong
        public static bool ThemLoaiTS(DTLoaiTB lts)
        {
            string sql = "INSERT INTO TYPEDEVICE(ID, NAME) VALUES(@ID, @NAME)";

            // A null MaLoaiTS or TenLoaiTaiSan is sent as an empty string by TaoThamSo.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@ID", lts.MaLoaiTS), DataSQL.TaoThamSo("@NAME", lts.TenLoaiTaiSan));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Xoa doi tuong
        public static bool XoaLoaiTS(string maloaits)
        {
            string sql = "DELETE FROM TYPEDEVICE WHERE ID=@ID";

            // This returns false when no row has that ID.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@ID", maloaits));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Cap nhat doi tuong
        public static bool CapNhatLoaiTS(DTLoaiTB lts)
        {
            // ID is set to the same value it is matched on, so only NAME really changes. The
            // single @ID parameter fills both places.
            string sql = "UPDATE TYPEDEVICE SET NAME=@NAME,ID=@ID WHERE ID=@ID";

            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@NAME", lts.TenLoaiTaiSan), DataSQL.TaoThamSo("@ID", lts.MaLoaiTS));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Lay Danh sach Loai tai san
        public static List<string> LayDSLoaiTS()
        {
            List<string> ds = new List<string>();

            string sql = "SELECT * FROM TYPEDEVICE";

            DataTable dt = DataSQL.ExecQuery(sql);

            foreach (DataRow dr in dt.Rows)
            {
                // The list holds IDs only, in the order the server returned the rows.
                ds.Add((string)dr["ID"]);
            }
            return ds;
        }

        //Lay bang Loai tai san
        public static DataTable LayBangLoaiTS()
        {
            DataTable dt = null;

            string sql = "SELECT * FROM TYPEDEVICE";
            dt = DataSQL.ExecQuery(sql);
            return dt;
        }

        //Cap nhat Bang LoaiTS
        public static int CapNhatBangLoaiTS(DataTable dtLoaiTS)
        {
            string sql = "SELECT * FROM TYPEDEVICE";
            // The command builder takes the table and key from this SELECT to write back the rows
            // of dtLoaiTS that were added, changed or deleted.
            return (DataSQL.ExecUpdate(sql, dtLoaiTS));
        }

        //Lay Loai tai san theo ten
        public static DTLoaiTB LayLoaiTSTheoTen(string tenLoaiTS)
        {
            DTLoaiTB lts = new DTLoaiTB();

            string sql = "SELECT * FROM TYPEDEVICE WHERE NAME=@NAME";

            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@NAME", tenLoaiTS));

            // A null result means no type has exactly this name.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // Only the name is copied, and MaLoaiTS keeps its default.
                lts.TenLoaiTaiSan = (string)dr["NAME"];
                return lts;
            }
        }
    }
}
