/*
 * Holds only two int keys, ThaoTac_Id and ChucNang_Id, with no Id of its own.
 */
namespace WIN_PROJECT.Models.Base
{
    public class ThaoTacChucNang
    {
        public int ThaoTac_Id { get; set; }
        public int ChucNang_Id { get; set; }
    }
}
