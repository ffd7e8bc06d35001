/*
 * Checks every KN* class and DataSQL against a SQLite database file that is rebuilt for each test.
 * xUnit makes a new KNTests for every test, so the constructor runs before each one. Parallel runs
 * are turned off for the assembly because all tests share AssetsManager.db and the static DataSQL.
 * Most tests seed two rows of each kind through ThemDuLieu, then check fetch by code and by name,
 * update, listing and delete. The rest cover raw SQL and its failures, a manually opened
 * connection, codes that do not exist, and writing an edited DataTable back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Doituong_dulieu;
using Ketnoi_database;
using Quanlytaisan.Doituong_dulieu;
using Quanlytaisan.Ketnoi_database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class KNTests
    {
        //Moi test bat dau tu CSDL trong
        public KNTests()
        {
            // Closes any connection DataSQL may still hold before the file is deleted and
            // recreated, so each test sees only the script's tables and no rows.
            DataSQL.Closeconnection();
            File.Delete("AssetsManager.db");
            DataSQL.ExecNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AssetsManager.sql")));
        }

        //Them hai doi tuong moi loai
        static void ThemDuLieu()
        {
            // Every Them* call must return true. KNBoPhan codes KT and IT exist before the
            // employees whose MaKP uses them, and Kho 1 and 2, type MT and NV1 and NV2 exist
            // before the assets that refer to them.
            Assert.True(KNBoPhan.ThemBP(new DTBoPhan { MaBP = "KT", TenBP = "Ke toan" }));
            Assert.True(KNBoPhan.ThemBP(new DTBoPhan { MaBP = "IT", TenBP = "Cong nghe" }));
            Assert.True(KNKho.ThemKho(new DTKho { Makho = 1, TenKho = "Kho chinh" }));
            Assert.True(KNKho.ThemKho(new DTKho { Makho = 2, TenKho = "Kho phu" }));
            Assert.True(KNLoaiTB.ThemLoaiTS(new DTLoaiTB { MaLoaiTS = "MT", TenLoaiTaiSan = "May tinh" }));
            Assert.True(KNLoaiTB.ThemLoaiTS(new DTLoaiTB { MaLoaiTS = "MI", TenLoaiTaiSan = "May in" }));
            Assert.True(KNNhaCungCap.ThemNCC(new DTNhaCungCap { Ma_NCC = 10, Ten_NCC = "Phong Vu", DiaChi = "Ha Noi", SDT = "0241", MST = "0101" }));
            Assert.True(KNNhaCungCap.ThemNCC(new DTNhaCungCap { Ma_NCC = 11, Ten_NCC = "FPT", DiaChi = "Da Nang", SDT = "0236", MST = "0202" }));
            Assert.True(KNNhanVien.ThemNV(new DTNhanVien { MaNV = "NV1", TenNhanVien = "Nguyen An", Tel = "0901", ChucVu = "Truong phong", MaKP = "KT" }));
            Assert.True(KNNhanVien.ThemNV(new DTNhanVien { MaNV = "NV2", TenNhanVien = "Tran Binh", Tel = "0902", ChucVu = "Nhan vien", MaKP = "IT" }));
            Assert.True(KNTaiSan.ThemTS(TaoTS("TS1", "Laptop", 1)));
            Assert.True(KNTaiSan.ThemTS(TaoTS("TS2", "May in laser", 2)));
        }

        /// <summary>
        /// Every asset field is derived from makho so tests can predict it. TaoTS("TS2", "May in
        /// laser", 2) gives Model M2, SN SN-TS2, Ma_NCC 12, warranty end 2028-01-02, Ghi_Chu Tang
        /// 2, Ma_Kho 2 and owner NV2. Each asset shares type MT and the entry time 2026-01-05
        /// 08:30.
        /// </summary>
        static DTTaiSan TaoTS(string mats, string ten, int makho)
        {
            return new DTTaiSan { MaTS = mats, TenTaiSan = ten, Model = "M" + makho, SN = "SN-" + mats, Ma_NCC = 10 + makho,
                Ngay_Nhap = new DateTime(2026, 1, 5, 8, 30, 0), Ngay_Het_Han_BH = new DateTime(2028, 1, makho), Hinh_Thuc_BH = "Hang",
                Ghi_Chu = "Tang " + makho, Ma_Kho = makho, MaLoaiTS = "MT", MaNV_SoHuu_TS = "NV" + makho };
        }

        [Fact]
        public void GiuBoPhan()
        {
            ThemDuLieu();
            DTBoPhan bp = KNBoPhan.LayBP("KT");
            Assert.Equal("KT", bp.MaBP);
            Assert.Equal("Ke toan", bp.TenBP);
            Assert.Equal("Cong nghe", KNBoPhan.LayKPTheoTen("Cong nghe").TenBP);
            Assert.True(KNBoPhan.CapNhatBP(new DTBoPhan { MaBP = "IT", TenBP = "Tin hoc" }));
            Assert.Equal("Tin hoc", KNBoPhan.LayBP("IT").TenBP);
            // Codes are expected in the order the rows were added, KT before IT, not in
            // alphabetical order.
            Assert.Equal(new List<string> { "KT", "IT" }, KNBoPhan.LayDSBP());
            Assert.True(KNBoPhan.XoaBP("KT"));
            Assert.Equal(new List<string> { "IT" }, KNBoPhan.LayDSBP());
        }

        [Fact]
        public void GiuKho()
        {
            ThemDuLieu();
            DTKho kho = KNKho.LayKho(2);
            Assert.Equal(2, kho.Makho);
            Assert.Equal("Kho phu", kho.TenKho);
            Assert.Equal("Kho chinh", KNKho.LayKhoTheoTen("Kho chinh").TenKho);
            Assert.True(KNKho.CapNhatKho(new DTKho { Makho = 1, TenKho = "Kho tong" }));
            Assert.Equal("Kho tong", KNKho.LayKho(1).TenKho);
            Assert.Equal(new List<int> { 1, 2 }, KNKho.LayDSKho());
            Assert.True(KNKho.XoaKho(1));
            Assert.Equal(new List<int> { 2 }, KNKho.LayDSKho());
        }

        [Fact]
        public void GiuLoaiThietBi()
        {
            ThemDuLieu();
            DTLoaiTB lts = KNLoaiTB.LayLoaiTS("MI");
            Assert.Equal("MI", lts.MaLoaiTS);
            Assert.Equal("May in", lts.TenLoaiTaiSan);
            Assert.Equal("May tinh", KNLoaiTB.LayLoaiTSTheoTen("May tinh").TenLoaiTaiSan);
            Assert.True(KNLoaiTB.CapNhatLoaiTS(new DTLoaiTB { MaLoaiTS = "MT", TenLoaiTaiSan = "Laptop" }));
            Assert.Equal("Laptop", KNLoaiTB.LayLoaiTS("MT").TenLoaiTaiSan);
            Assert.Equal(new List<string> { "MT", "MI" }, KNLoaiTB.LayDSLoaiTS());
            Assert.True(KNLoaiTB.XoaLoaiTS("MT"));
            Assert.Equal(new List<string> { "MI" }, KNLoaiTB.LayDSLoaiTS());
        }

        [Fact]
        public void GiuNhaCungCap()
        {
            ThemDuLieu();
            DTNhaCungCap ncc = KNNhaCungCap.LayLoaiNCC(11);
            Assert.Equal(11, ncc.Ma_NCC);
            Assert.Equal("FPT", ncc.Ten_NCC);
            Assert.Equal("Da Nang", ncc.DiaChi);
            Assert.Equal("0236", ncc.SDT);
            Assert.Equal("0202", ncc.MST);
            Assert.Equal("Phong Vu", KNNhaCungCap.LayNCCTheoTen("Phong Vu").Ten_NCC);
            Assert.True(KNNhaCungCap.CapNhatNCC(new DTNhaCungCap { Ma_NCC = 10, Ten_NCC = "Phong Vu", DiaChi = "Hue", SDT = "0234", MST = "0303" }));
            Assert.Equal("Hue", KNNhaCungCap.LayLoaiNCC(10).DiaChi);
            Assert.Equal(new List<int> { 10, 11 }, KNNhaCungCap.LayDSNCC());
            Assert.True(KNNhaCungCap.XoaNCC(10));
            Assert.Equal(new List<int> { 11 }, KNNhaCungCap.LayDSNCC());
        }

        [Fact]
        public void GiuNhanVien()
        {
            ThemDuLieu();
            DTNhanVien nv = KNNhanVien.LayNV("NV2");
            Assert.Equal("NV2", nv.MaNV);
            Assert.Equal("Tran Binh", nv.TenNhanVien);
            Assert.Equal("0902", nv.Tel);
            Assert.Equal("Nhan vien", nv.ChucVu);
            Assert.Equal("IT", nv.MaKP);
            Assert.Equal("Nguyen An", KNNhanVien.LayNVTheoTen("Nguyen An").TenNhanVien);
            // CapNhatNV finds the row by MaNV and is expected to rewrite every other field,
            // including a changed MaKP.
            Assert.True(KNNhanVien.CapNhatNV(new DTNhanVien { MaNV = "NV1", TenNhanVien = "Nguyen Anh", Tel = "0999", ChucVu = "Pho phong", MaKP = "IT" }));
            nv = KNNhanVien.LayNV("NV1");
            Assert.Equal("Pho phong", nv.ChucVu);
            Assert.Equal("Nguyen Anh", nv.TenNhanVien);
            Assert.Equal("0999", nv.Tel);
            Assert.Equal("IT", nv.MaKP);
            Assert.Equal(new List<string> { "NV1", "NV2" }, KNNhanVien.LayDSNV());
            Assert.True(KNNhanVien.XoaNV("NV1"));
            Assert.Equal(new List<string> { "NV2" }, KNNhanVien.LayDSNV());
        }

        //Tai san giu ngay, so va [S/N] qua ThemTS va LayTS
        [Fact]
        public void GiuTaiSan()
        {
            ThemDuLieu();
            // TS2 comes from TaoTS with makho 2; the DateTime asserts show the stored dates keep
            // their time of day (08:30) and exact day.
            DTTaiSan ts = KNTaiSan.LayTS("TS2");
            Assert.Equal("TS2", ts.MaTS);
            Assert.Equal("May in laser", ts.TenTaiSan);
            Assert.Equal("M2", ts.Model);
            Assert.Equal("SN-TS2", ts.SN);
            Assert.Equal(12, ts.Ma_NCC);
            Assert.Equal(new DateTime(2026, 1, 5, 8, 30, 0), ts.Ngay_Nhap);
            Assert.Equal(new DateTime(2028, 1, 2), ts.Ngay_Het_Han_BH);
            Assert.Equal("Hang", ts.Hinh_Thuc_BH);
            Assert.Equal("Tang 2", ts.Ghi_Chu);
            Assert.Equal(2, ts.Ma_Kho);
            Assert.Equal("MT", ts.MaLoaiTS);
            Assert.Equal("NV2", ts.MaNV_SoHuu_TS);
            Assert.Equal("Laptop", KNTaiSan.LayTSTheoTen("Laptop").TenTaiSan);
            // The fetched object is edited and sent back, so CapNhatTS finds the row by the
            // unchanged MaTS and must write SN, Ma_Kho and the warranty date.
            ts.SN = "SN-MOI";
            ts.Ma_Kho = 1;
            ts.Ngay_Het_Han_BH = new DateTime(2030, 6, 1);
            Assert.True(KNTaiSan.CapNhatTS(ts));
            ts = KNTaiSan.LayTS("TS2");
            Assert.Equal("SN-MOI", ts.SN);
            Assert.Equal(1, ts.Ma_Kho);
            Assert.Equal(new DateTime(2030, 6, 1), ts.Ngay_Het_Han_BH);
            Assert.Equal(new List<string> { "TS1", "TS2" }, KNTaiSan.LayDSTS());
            Assert.True(KNTaiSan.XoaTS("TS1"));
            Assert.Equal(new List<string> { "TS2" }, KNTaiSan.LayDSTS());
        }

        [Fact]
        public void ChayCauLenhRieng()
        {
            // ThemDuLieu is not called here, so DM_Kho starts empty; ExecNonQuery returns the
            // affected row count, 2 for this two-row insert.
            Assert.Equal(2, DataSQL.ExecNonQuery("INSERT INTO DM_Kho(MaKho, TenKho) VALUES(5, 'Kho A'), (6, 'Kho B')"));
            // Only MaKho 6 is greater than 5, so a single row, Kho B, comes back.
            DataTable dt = DataSQL.ExecQuery("SELECT TenKho FROM DM_Kho WHERE MaKho > 5");
            Assert.Single(dt.Rows);
            Assert.Equal("Kho B", dt.Rows[0]["TenKho"]);
            dt = DataSQL.ExecQuery("SELECT * FROM DM_Kho");
            // Row 0 is Kho 5. ExecUpdate is given the SELECT the table came from and returns the
            // number of rows written, 1, which KNKho then reads back.
            dt.Rows[0]["TenKho"] = "Kho C";
            Assert.Equal(1, DataSQL.ExecUpdate("SELECT * FROM DM_Kho", dt));
            Assert.Equal("Kho C", KNKho.LayKho(5).TenKho);

            //Cau lenh loi van dong ket noi
            Assert.ThrowsAny<Exception>(() => DataSQL.ExecQuery("SELECT * FROM KHONG_CO"));
            // Each failing call here must throw, and the count after each one checks that the
            // connection still works and that nothing was added.
            Assert.Equal(2, KNKho.LayDSKho().Count);
            // This insert reuses MaKho 5, and the ThemKho below uses the already present code 6;
            // that call throws rather than returning false.
            Assert.ThrowsAny<Exception>(() => DataSQL.ExecNonQuery("INSERT INTO DM_Kho(MaKho) VALUES(5)"));
            Assert.Equal(2, KNKho.LayDSKho().Count);
            Assert.ThrowsAny<Exception>(() => KNKho.ThemKho(new DTKho { Makho = 6, TenKho = "Trung" }));
            Assert.Equal(2, KNKho.LayDSKho().Count);
            // dt still holds the table read earlier; the added row repeats MaKho 5, so writing it
            // back fails.
            dt.Rows.Add(5, "Trung");
            Assert.ThrowsAny<Exception>(() => DataSQL.ExecUpdate("SELECT * FROM DM_Kho", dt));
            Assert.Equal(2, KNKho.LayDSKho().Count);
            // With DEPARTMENT dropped, LayBP throws instead of returning the null that a missing
            // code gives.
            DataSQL.ExecNonQuery("DROP TABLE DEPARTMENT");
            Assert.ThrowsAny<Exception>(() => KNBoPhan.LayBP("KT"));
            Assert.Equal(2, KNKho.LayDSKho().Count);
        }

        [Fact]
        public void GiuKetNoiThuCong()
        {
            // Openconnection comes before the ManualConnect calls, which are expected to use the
            // connection it opens. After Closeconnection, KNBoPhan still reads the row, so the
            // insert was saved and LayBP needs no manual connection.
            DataSQL.Openconnection();
            Assert.Equal(1, DataSQL.ExecNonQueryManualConnect("INSERT INTO DEPARTMENT(ID, NAME) VALUES('HC', 'Hanh chinh')"));
            Assert.Equal("Hanh chinh", DataSQL.ExecQueryManualConnect("SELECT NAME FROM DEPARTMENT WHERE ID='HC'").Rows[0]["NAME"]);
            DataSQL.Closeconnection();
            Assert.Equal("Hanh chinh", KNBoPhan.LayBP("HC").TenBP);
        }

        //Ma va ten khong co
        [Fact]
        public void KhongCoMa()
        {
            // Sets the rule for a code that is not there: Lay* and Lay*TheoTen return null,
            // CapNhat* and Xoa* return false, and no call throws.
            ThemDuLieu();
            Assert.Null(KNBoPhan.LayBP("XX"));
            Assert.Null(KNBoPhan.LayKPTheoTen("XX"));
            Assert.False(KNBoPhan.CapNhatBP(new DTBoPhan { MaBP = "XX", TenBP = "X" }));
            Assert.False(KNBoPhan.XoaBP("XX"));
            Assert.Null(KNKho.LayKho(9));
            Assert.Null(KNKho.LayKhoTheoTen("XX"));
            Assert.False(KNKho.CapNhatKho(new DTKho { Makho = 9, TenKho = "X" }));
            Assert.False(KNKho.XoaKho(9));
            Assert.Null(KNLoaiTB.LayLoaiTS("XX"));
            Assert.Null(KNLoaiTB.LayLoaiTSTheoTen("XX"));
            Assert.False(KNLoaiTB.CapNhatLoaiTS(new DTLoaiTB { MaLoaiTS = "XX", TenLoaiTaiSan = "X" }));
            Assert.False(KNLoaiTB.XoaLoaiTS("XX"));
            Assert.Null(KNNhaCungCap.LayLoaiNCC(9));
            Assert.Null(KNNhaCungCap.LayNCCTheoTen("XX"));
            Assert.False(KNNhaCungCap.CapNhatNCC(new DTNhaCungCap { Ma_NCC = 9, Ten_NCC = "X" }));
            Assert.False(KNNhaCungCap.XoaNCC(9));
            Assert.Null(KNNhanVien.LayNV("XX"));
            Assert.Null(KNNhanVien.LayNVTheoTen("XX"));
            Assert.False(KNNhanVien.CapNhatNV(new DTNhanVien { MaNV = "XX", TenNhanVien = "X" }));
            Assert.False(KNNhanVien.XoaNV("XX"));
            Assert.Null(KNTaiSan.LayTS("XX"));
            Assert.Null(KNTaiSan.LayTSTheoTen("XX"));
            Assert.False(KNTaiSan.CapNhatTS(TaoTS("XX", "X", 1)));
            Assert.False(KNTaiSan.XoaTS("XX"));
        }

        //Them, sua, xoa mot dong tren bang roi ghi lai
        static void KiemTraCapNhatBang(Func<DataTable> layBang, Func<DataTable, int> capNhatBang, string cotMa, object maMoi, string cotTen)
        {
            // The table must hold at least two rows, as ThemDuLieu leaves it; call them A and then
            // B.
            DataTable dt = layBang();
            DataRow moi = dt.NewRow();
            // The new row copies A's values before A is deleted, since the current values of a
            // deleted row can no longer be read; only the key is replaced.
            moi.ItemArray = dt.Rows[0].ItemArray;
            moi[cotMa] = maMoi;
            dt.Rows.Add(moi);
            dt.Rows[1][cotTen] = "Da sua";
            object maSua = dt.Rows[1][cotMa];
            // Delete only marks A as Deleted and leaves it in Rows until changes are accepted.
            // With the copy inserted, B edited and A deleted, the write back must report 3 rows.
            dt.Rows[0].Delete();
            Assert.Equal(3, capNhatBang(dt));

            // After reloading, B is expected first with its new name and the copy second, so the
            // table is read back in the order its rows were added.
            dt = layBang();
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(maSua, dt.Rows[0][cotMa]);
            Assert.Equal("Da sua", dt.Rows[0][cotTen]);
            Assert.Equal(maMoi, dt.Rows[1][cotMa]);
        }

        [Fact]
        public void CapNhatBangGhiLaiThayDoi()
        {
            ThemDuLieu();
            // Each call names the key and name columns of that class's table, plus a code absent
            // from the seed data: KD, 3, MC, 12, NV3 and TS3.
            KiemTraCapNhatBang(KNBoPhan.LayBangBP, KNBoPhan.CapNhatBangBP, "ID", "KD", "NAME");
            KiemTraCapNhatBang(KNKho.LayBangKho, KNKho.CapNhatBangKho, "MaKho", 3, "TenKho");
            KiemTraCapNhatBang(KNLoaiTB.LayBangLoaiTS, KNLoaiTB.CapNhatBangLoaiTS, "ID", "MC", "NAME");
            KiemTraCapNhatBang(KNNhaCungCap.LayBangNCC, KNNhaCungCap.CapNhatBangNCC, "ID", 12, "NAME");
            KiemTraCapNhatBang(KNNhanVien.LayBangNV, KNNhanVien.CapNhatBangNV, "ID", "NV3", "FULLNAME");
            KiemTraCapNhatBang(KNTaiSan.LayBangTS, KNTaiSan.CapNhatBangTS, "MaTS", "TS3", "Tentaisan");
        }
    }
}
