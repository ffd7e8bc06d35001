/*
 * One DEPARTMENT row for KNBoPhan: ID as MaBP, NAME as TenBP.
 */
namespace Doituong_dulieu
{
    public class DTBoPhan
    {
        public string MaBP { get; set; }
        public string TenBP { get; set; }
    }
}
