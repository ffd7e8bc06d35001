/*
 * One DM_Kho row for KNKho: MaKho as Makho, TenKho.
 */
namespace Quanlytaisan.Doituong_dulieu
{
    public class DTKho
    {
        public int Makho { get; set; }
        public string TenKho { get; set; }
    }
}
