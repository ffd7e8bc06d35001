/*
 * Record for KNNhanVien; in the tests MaKP holds KNBoPhan codes such as KT.
 */
namespace Doituong_dulieu
{
    public class DTNhanVien
    {
        public string MaNV { get; set; }
        public string TenNhanVien { get; set; }
        public string Tel { get; set; }
        public string ChucVu { get; set; }
        public string MaKP { get; set; }
    }
}
