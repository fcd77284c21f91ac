using WIN_PROJECT.Common.Response;

namespace WIN_PROJECT.Common.Constants
{
    /// <summary>
    /// Status codes that QuanLyLuongService casts to ServiceResponseStatusCode; each value is
    /// the one of the same name there, so SUCCESS casts to Success.
    /// </summary>
    public enum EServiceResponseStatusCode
    {
        SUCCESS = ServiceResponseStatusCode.SUCCESS,
        SERVER_ERROR = ServiceResponseStatusCode.SERVER_ERROR,
        ALREADY_EXISTS = ServiceResponseStatusCode.ALREADY_EXISTS,
        ITEM_NOT_EXIST = ServiceResponseStatusCode.ITEM_NOT_EXIST,
    }
}
