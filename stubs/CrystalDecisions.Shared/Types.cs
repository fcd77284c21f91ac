// Stand-in for Crystal Reports' shared option types (a report renderer, not available here):
// plain types that the report wrappers and the print code name.
namespace CrystalDecisions.Shared
{
    public enum PaperOrientation
    {
        Portrait = 1
    }

    // Values are printer paper ids: the callers cast a driver's paper kind to it.
    public enum PaperSize
    {
    }

    // Named only as the type of a toolbox bitmap on the cached report classes.
    public class ExportOptions
    {
    }

    // Named only as the parameter type of ICachedReport.GetCustomizedCacheKey.
    public class RequestContext
    {
    }
}
