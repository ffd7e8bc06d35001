/*
 * Maps DM_Taisan rows to DTTaiSan objects through DataSQL. Each row has twelve columns: a string
 * key MaTS, text fields, two dates, and the integer Ma_NCC and Ma_Kho. Every single-row method is
 * parameterized. Insert and update send all eleven data columns along with MaTS and return true
 * when at least one row is affected. The list, table and bulk-update methods follow the same
 * pattern as the other KN classes, and each call opens and closes the shared connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Doituong_dulieu;

namespace Ketnoi_database
{
    public class KNTaiSan
    {
        //Tim kiem doi tuong
        public static DTTaiSan LayTS(string mats)
        {
            DTTaiSan ts = null;

            string sql = "SELECT * FROM DM_Taisan WHERE MaTS=@MaTS";

            // Only the first row is used if the key repeats.
            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@MaTS", mats));

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                ts = new DTTaiSan();
                ts.MaTS = (string)dr["MaTS"];
                ts.TenTaiSan = (string)dr["Tentaisan"];
                ts.Model = (string)dr["Model"];
                // The column name contains a slash, so it is read by its exact name here and
                // written in brackets as [S/N] in the SQL text.
                ts.SN = (string)dr["S/N"];
                ts.Ma_NCC = (int)dr["Ma_NCC"];
                // Both date columns must hold values, because a NULL cannot be cast to DateTime.
                ts.Ngay_Nhap = (DateTime)dr["Ngay_Nhap"];
                ts.Ngay_Het_Han_BH = (DateTime)dr["Ngay_Het_Han_BH"];
                ts.Hinh_Thuc_BH = (string)dr["Hinh_Thuc_BH"];
                ts.Ghi_Chu = (string)dr["Ghi_Chu"];
                // Ma_NCC and Ma_Kho are read as int, so they must be non-NULL integer columns.
                ts.Ma_Kho = (int)dr["Ma_Kho"];
                ts.MaLoaiTS = (string)dr["MaLoaiTS"];
                ts.MaNV_SoHuu_TS = (string)dr["MaNV_SoHuu_TS"];
            }

            return ts;
        }

        //Them doi tuong
        public static bool ThemTS(DTTaiSan ts)
        {
            // The column list needs [S/N] in brackets because of the slash, while its parameter is
            // named simply @SN.
            string sql = "INSERT INTO DM_Taisan(MaTS, Tentaisan, Model, [S/N], Ma_NCC, Ngay_Nhap, Ngay_Het_Han_BH, Hinh_Thuc_BH, Ghi_Chu, Ma_Kho, MaloaiTS, MaNV_SoHuu_TS) VALUES("
            + "@MaTS, @Tentaisan, @Model, @SN, @Ma_NCC, @Ngay_Nhap, @Ngay_Het_Han_BH, @Hinh_Thuc_BH, @Ghi_Chu, @Ma_Kho, @MaLoaiTS, @MaNV_SoHuu_TS)";

            // There are twelve parameters, one for each column. SqlClient infers each parameter's
            // SQL type from the runtime type of its value, and TaoThamSo replaces only null
            // values.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@MaTS", ts.MaTS), DataSQL.TaoThamSo("@Tentaisan", ts.TenTaiSan),
                DataSQL.TaoThamSo("@Model", ts.Model), DataSQL.TaoThamSo("@SN", ts.SN), DataSQL.TaoThamSo("@Ma_NCC", ts.Ma_NCC),
                DataSQL.TaoThamSo("@Ngay_Nhap", ts.Ngay_Nhap), DataSQL.TaoThamSo("@Ngay_Het_Han_BH", ts.Ngay_Het_Han_BH),
                DataSQL.TaoThamSo("@Hinh_Thuc_BH", ts.Hinh_Thuc_BH), DataSQL.TaoThamSo("@Ghi_Chu", ts.Ghi_Chu),
                DataSQL.TaoThamSo("@Ma_Kho", ts.Ma_Kho), DataSQL.TaoThamSo("@MaLoaiTS", ts.MaLoaiTS),
                DataSQL.TaoThamSo("@MaNV_SoHuu_TS", ts.MaNV_SoHuu_TS));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Xoa doi tuong
        public static bool XoaTS(string mats)
        {
            string sql = "DELETE FROM DM_Taisan WHERE MaTS=@MaTS";

            // This returns false when no row has that MaTS.
            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@MaTS", mats));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Cap nhat doi tuong
        public static bool CapNhatTS(DTTaiSan ts)
        {
            // Every column except MaTS is overwritten, so ts must be fully filled. MaTS only
            // selects the row and is passed as the last parameter.
            string sql = "UPDATE DM_Taisan SET Tentaisan=@Tentaisan,Model=@Model"
                + ",[S/N]=@SN,Ma_NCC=@Ma_NCC,Ngay_Nhap=@Ngay_Nhap,Ngay_Het_Han_BH=@Ngay_Het_Han_BH"
                + ",Hinh_Thuc_BH=@Hinh_Thuc_BH,Ghi_Chu=@Ghi_Chu,Ma_Kho=@Ma_Kho,MaLoaiTS=@MaLoaiTS" +
                ",MaNV_SoHuu_TS=@MaNV_SoHuu_TS WHERE MaTS=@MaTS";

            int kq = DataSQL.ExecNonQuery(sql, DataSQL.TaoThamSo("@Tentaisan", ts.TenTaiSan), DataSQL.TaoThamSo("@Model", ts.Model),
                DataSQL.TaoThamSo("@SN", ts.SN), DataSQL.TaoThamSo("@Ma_NCC", ts.Ma_NCC),
                DataSQL.TaoThamSo("@Ngay_Nhap", ts.Ngay_Nhap), DataSQL.TaoThamSo("@Ngay_Het_Han_BH", ts.Ngay_Het_Han_BH),
                DataSQL.TaoThamSo("@Hinh_Thuc_BH", ts.Hinh_Thuc_BH), DataSQL.TaoThamSo("@Ghi_Chu", ts.Ghi_Chu),
                DataSQL.TaoThamSo("@Ma_Kho", ts.Ma_Kho), DataSQL.TaoThamSo("@MaLoaiTS", ts.MaLoaiTS),
                DataSQL.TaoThamSo("@MaNV_SoHuu_TS", ts.MaNV_SoHuu_TS), DataSQL.TaoThamSo("@MaTS", ts.MaTS));

            if (kq > 0)
            {
                return true;
            }

            return false;
        }

        //Lay Danh sach TS
        public static List<string> LayDSTS()
        {
            List<string> ds = new List<string>();

            string sql = "SELECT * FROM DM_Taisan";

            DataTable dt = DataSQL.ExecQuery(sql);

            foreach (DataRow dr in dt.Rows)
            {
                // The list holds only keys, in the order the server returned the rows.
                ds.Add((string)dr["MaTS"]);
            }
            return ds;
        }

        //Lay bang TS
        public static DataTable LayBangTS()
        {
            DataTable dt = null;

            string sql = "SELECT * FROM DM_Taisan";
            dt = DataSQL.ExecQuery(sql);
            return dt;
        }

        //Cap nhat Bang TS
        public static int CapNhatBangTS(DataTable dtTS)
        {
            string sql = "SELECT * FROM DM_Taisan";
            // The command builder takes the table and key from this SELECT to write the changed
            // rows of dtTS back, so dtTS must have come from a query with matching columns.
            return (DataSQL.ExecUpdate(sql, dtTS));
        }

        //Lay tai san theo ten
        public static DTTaiSan LayTSTheoTen(string tenTS)
        {
            DTTaiSan ts = new DTTaiSan();

            string sql = "SELECT * FROM DM_Taisan WHERE Tentaisan=@Tentaisan";

            DataTable dt = DataSQL.ExecQuery(sql, DataSQL.TaoThamSo("@Tentaisan", tenTS));

            // A null result means no asset has exactly this Tentaisan.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                DataRow dr = dt.Rows[0];
                // Only TenTaiSan is filled in, and all other fields of ts keep their defaults.
                ts.TenTaiSan = (string)dr["Tentaisan"];
                return ts;
            }
        }
    }
}
