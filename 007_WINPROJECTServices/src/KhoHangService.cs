/*
 * Returns the numeric suffix of the largest transfer-out document number dated on a given calendar
 * day. The highest number is taken by sorting as text, and its last five characters are parsed as
 * an integer. Errors are returned in the response instead of being thrown.
 */
using System;
using System.Linq;

using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Services
{
    public class KhoHangService
    {
        TonKhoService _TonKhoService = new TonKhoService();
        CongNoService _CongNoService = new CongNoService();
        DeNghiService _DeNghiService = new DeNghiService();

        public ServiceValueResponse<int> SelectSoChungTuXuatChuyenKhoMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<int> response = new ServiceValueResponse<int>();

            try
            {
                using (var dcontext = new QUARIRELEntities())
                {
                    // Year, month and day are compared separately, so time of day is ignored. Text
                    // ordering favours "A00012" over "A00009" only when the numbers have equal
                    // width.
                    var _SoChungTu = dcontext.XuatChuyenKhoes.Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year && p.NgayChungTu.Value.Month == NgayChungTu.Month && p.NgayChungTu.Value.Day == NgayChungTu.Day).OrderByDescending(p => p.SoChungTu).Select(p => p.SoChungTu).FirstOrDefault();

                    // A day with no rows, or a number under five characters, gives 0 and Success.
                    if (_SoChungTu == null || _SoChungTu.Length < 5)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = 0;
                        return response;
                    }

                    // Lấy 5 ký tự cuối cùng
                    var last5Chars = _SoChungTu.Substring(_SoChungTu.Length - 5);

                    // Chuyển đổi 5 ký tự cuối sang kiểu dữ liệu số (int)
                    var number = int.Parse(last5Chars);

                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = number;

                    return response;
                }

            }
            catch (Exception ex)
            {
                // A database failure or a non-digit suffix from int.Parse both end here as
                // Error_DB.
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Error_DB;
            }
            return response;
        }
    }
}
