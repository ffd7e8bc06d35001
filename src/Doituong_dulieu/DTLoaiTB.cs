/*
 * Record for KNLoaiTB, whose table has ID and NAME columns.
 */
namespace Doituong_dulieu
{
    public class DTLoaiTB
    {
        public string MaLoaiTS { get; set; }
        public string TenLoaiTaiSan { get; set; }
    }
}
