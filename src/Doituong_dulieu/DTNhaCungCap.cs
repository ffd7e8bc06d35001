/*
 * Record for KNNhaCungCap; integer Ma_NCC is the code LayLoaiNCC and XoaNCC take.
 */
namespace Doituong_dulieu
{
    public class DTNhaCungCap
    {
        public int Ma_NCC { get; set; }
        public string Ten_NCC { get; set; }
        public string DiaChi { get; set; }
        public string SDT { get; set; }
        public string MST { get; set; }
    }
}
