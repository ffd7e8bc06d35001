/*
 * Rebuilds an empty AssetsManager database from the AssetsManager.sql script copied next to the
 * program. It then walks each KN* class through adding, fetching, updating, listing and deleting
 * rows, printing every returned value to the console. The groups run in an order where the
 * KNNhaCungCap, KNKho, KNLoaiTB and KNNhanVien codes the two assets carry (10, 1, MT, NV1 and 11,
 * 2, MI, NV2) are all added before KNTaiSan.ThemTS runs.
 */
using System;
using System.Data;
using System.IO;
using Doituong_dulieu;
using Ketnoi_database;
using Quanlytaisan.Doituong_dulieu;
using Quanlytaisan.Ketnoi_database;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            //Tao CSDL trong
            File.Delete("AssetsManager.db");
            // File.Delete does nothing when the file is absent, so first and later runs both start
            // from the schema the script creates. The script is read from
            // AppContext.BaseDirectory, not from the working directory.
            DataSQL.ExecNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AssetsManager.sql")));

            //Bo phan
            Console.WriteLine("ThemBP: " + KNBoPhan.ThemBP(new DTBoPhan { MaBP = "KT", TenBP = "Ke toan" }));
            Console.WriteLine("ThemBP: " + KNBoPhan.ThemBP(new DTBoPhan { MaBP = "IT", TenBP = "Cong nghe" }));
            Console.WriteLine("LayBP(KT): " + KNBoPhan.LayBP("KT").TenBP);
            Console.WriteLine("LayKPTheoTen(Cong nghe): " + KNBoPhan.LayKPTheoTen("Cong nghe").TenBP);
            Console.WriteLine("CapNhatBP(IT): " + KNBoPhan.CapNhatBP(new DTBoPhan { MaBP = "IT", TenBP = "Tin hoc" }));
            // LayBangBP returns the rows as a DataTable whose name column is NAME. Row 0 is
            // expected to be KT, the first row added, so once CapNhatBangBP writes the edit back,
            // the later LayBP(KT) prints Tai chinh.
            DataTable dt = KNBoPhan.LayBangBP();
            dt.Rows[0]["NAME"] = "Tai chinh";
            Console.WriteLine("CapNhatBangBP: " + KNBoPhan.CapNhatBangBP(dt));
            // Removing IT leaves KT as the only code LayDSBP lists below.
            Console.WriteLine("XoaBP(IT): " + KNBoPhan.XoaBP("IT"));
            Console.WriteLine("LayDSBP: " + string.Join(", ", KNBoPhan.LayDSBP()) + "; LayBP(KT): " + KNBoPhan.LayBP("KT").TenBP);
            // An unknown code gives null rather than an exception, hence the null check instead of
            // reading TenBP.
            Console.WriteLine("LayBP(XX): " + (KNBoPhan.LayBP("XX") == null ? "null" : "co"));

            //Kho
            Console.WriteLine("ThemKho: " + KNKho.ThemKho(new DTKho { Makho = 1, TenKho = "Kho chinh" }));
            Console.WriteLine("ThemKho: " + KNKho.ThemKho(new DTKho { Makho = 2, TenKho = "Kho phu" }));
            Console.WriteLine("LayKho(2): " + KNKho.LayKho(2).TenKho + "; LayDSKho: " + string.Join(", ", KNKho.LayDSKho()));

            //Loai thiet bi
            Console.WriteLine("ThemLoaiTS: " + KNLoaiTB.ThemLoaiTS(new DTLoaiTB { MaLoaiTS = "MT", TenLoaiTaiSan = "May tinh" }));
            Console.WriteLine("ThemLoaiTS: " + KNLoaiTB.ThemLoaiTS(new DTLoaiTB { MaLoaiTS = "MI", TenLoaiTaiSan = "May in" }));
            Console.WriteLine("LayLoaiTS(MI): " + KNLoaiTB.LayLoaiTS("MI").TenLoaiTaiSan + "; LayDSLoaiTS: " + string.Join(", ", KNLoaiTB.LayDSLoaiTS()));

            //Nha cung cap
            Console.WriteLine("ThemNCC: " + KNNhaCungCap.ThemNCC(new DTNhaCungCap { Ma_NCC = 10, Ten_NCC = "Phong Vu", DiaChi = "Ha Noi", SDT = "0241", MST = "0101" }));
            Console.WriteLine("ThemNCC: " + KNNhaCungCap.ThemNCC(new DTNhaCungCap { Ma_NCC = 11, Ten_NCC = "FPT", DiaChi = "Da Nang", SDT = "0236", MST = "0202" }));
            Console.WriteLine("LayLoaiNCC(11): " + KNNhaCungCap.LayLoaiNCC(11).DiaChi + "; LayDSNCC: " + string.Join(", ", KNNhaCungCap.LayDSNCC()));

            //Nhan vien
            Console.WriteLine("ThemNV: " + KNNhanVien.ThemNV(new DTNhanVien { MaNV = "NV1", TenNhanVien = "Nguyen An", Tel = "0901", ChucVu = "Truong phong", MaKP = "KT" }));
            Console.WriteLine("ThemNV: " + KNNhanVien.ThemNV(new DTNhanVien { MaNV = "NV2", TenNhanVien = "Tran Binh", Tel = "0902", ChucVu = "Ke toan vien", MaKP = "KT" }));
            Console.WriteLine("LayNV(NV2): " + KNNhanVien.LayNV("NV2").TenNhanVien + "; LayDSNV: " + string.Join(", ", KNNhanVien.LayDSNV()));

            //Tai san
            Console.WriteLine("ThemTS: " + KNTaiSan.ThemTS(new DTTaiSan { MaTS = "TS1", TenTaiSan = "Laptop", Model = "X1", SN = "SN01", Ma_NCC = 10, Ngay_Nhap = new DateTime(2026, 1, 5),
                Ngay_Het_Han_BH = new DateTime(2028, 1, 5), Hinh_Thuc_BH = "Hang", Ghi_Chu = "", Ma_Kho = 1, MaLoaiTS = "MT", MaNV_SoHuu_TS = "NV1" }));
            Console.WriteLine("ThemTS: " + KNTaiSan.ThemTS(new DTTaiSan { MaTS = "TS2", TenTaiSan = "May in laser", Model = "P2", SN = "SN02", Ma_NCC = 11,
                Ngay_Nhap = new DateTime(2026, 3, 1), Ngay_Het_Han_BH = new DateTime(2027, 3, 1), Hinh_Thuc_BH = "Dai ly", Ghi_Chu = "Tang 2", Ma_Kho = 2, MaLoaiTS = "MI", MaNV_SoHuu_TS = "NV2" }));
            // LayTS rebuilds the record from the database, so the fields printed are the stored
            // ones; the warranty end prints as 2027-03-01.
            DTTaiSan ts = KNTaiSan.LayTS("TS2");
            Console.WriteLine("LayTS(TS2): " + ts.TenTaiSan + ", S/N " + ts.SN + ", kho " + ts.Ma_Kho + ", het BH " + ts.Ngay_Het_Han_BH.ToString("yyyy-MM-dd")
                + "; LayDSTS: " + string.Join(", ", KNTaiSan.LayDSTS()));
        }
    }
}
