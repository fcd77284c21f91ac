using WIN_PROJECT.Common.Response;
using Xunit;

// Test classes run one after another (see below), the form tests' static Session included.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WIN_PROJECT.Tests.Services
{
    // The database tests share the collection "Database", so they run one after another: under Mono, the first
    // connections opened from several threads at once sometimes fail in the ADO.NET provider lookup ("Failed to find
    // or load the registered .Net Framework Data Provider"), which the program, opening them from one thread, never meets.
    static class ServiceAssert
    {
        // The services catch their exceptions into the response: show its message when a call fails.
        public static T Ok<T>(T response) where T : ServiceResponse
        {
            Assert.True(response.StatusCode == ServiceResponseStatusCode.Success, response.StatusCode + ": " + response.Description);
            return response;
        }
    }
}
