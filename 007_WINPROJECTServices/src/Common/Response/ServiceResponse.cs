namespace WIN_PROJECT.Common.Response
{
    /// <summary>
    /// The result of a service call: a status and, on failure, a message. A new response carries
    /// the default status (Unknown), which is not Success.
    /// </summary>
    public class ServiceResponse
    {
        public ServiceResponseStatusCode StatusCode { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A service result carrying an object (the spelling is the one the code uses).</summary>
    public class ServiceObjectRepsonse<T> : ServiceResponse
    {
        public T ObjectValue { get; set; }
    }

    /// <summary>A service result carrying a value, such as the next document number.</summary>
    public class ServiceValueResponse<T> : ServiceResponse
    {
        public T ObjectValue { get; set; }
    }
}
