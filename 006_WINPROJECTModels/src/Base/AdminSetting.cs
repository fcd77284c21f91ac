/*
 * Holds a string-keyed settings row with one string value, UrlUpdate.
 */
namespace WIN_PROJECT.Models.Base
{
    public partial class AdminSetting
    {
        public string Id { get; set; }
        public string UrlUpdate { get; set; }
    }
}
