namespace WIN_PROJECT.Common.Response
{
    /// <summary>
    /// Status of a service call. The services name one outcome under several spellings; the forms
    /// test for success with "== Success", so every spelling of success has Success's value. A
    /// response whose status is never set keeps the default, Unknown (0), which is not a success.
    /// The other names keep values of their own.
    /// </summary>
    public enum ServiceResponseStatusCode
    {
        Unknown = 0,

        Success = 1,
        SUCCESS = Success,
        Successful = Success,
        OK = Success,

        Error = 2,
        Failed = 3,
        Fail = 4,
        ActionFailed = 5,
        ValidateFailed = 6,
        Invalid = 7,
        Warning = 8,

        Exception = 10,
        OnException = 11,
        EXCEPTION_ERROR = 12,
        ExeptionException = 13,
        DbException = 14,
        Error_DB = 15,
        SYSTEM_ERROR = 16,
        SystemError = 17,
        InternalServerError = 18,
        SystemIsBusy = 19,
        SERVER_ERROR = 20,

        NotFound = 30,
        notFound = 31,
        NotExist = 32,
        Error_NotExists = 33,
        NotExistsInDatabase = 34,
        Error_NameIdNotExist = 35,
        NoData = 36,
        AlreadyDeleted = 37,
        ITEM_NOT_EXIST = 38,

        Exist = 40,
        exist = 41,
        IsExisted = 42,
        ExistError = 43,
        DataExist = 44,
        Duplicate = 45,
        Error_Exists = 46,
        Error_NameDuplicate = 47,
        CheckExistFail = 48,
        MNCodeExistError = 49,
        ALREADY_EXISTS = 50,
    }
}
