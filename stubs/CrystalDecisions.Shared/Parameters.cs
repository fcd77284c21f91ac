// Stand-in for Crystal Reports' shared parameter types (a report renderer, not available here):
// a parameter field keeps its name and the values it is given; the viewer lists them.
using System.Collections.ObjectModel;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
    }

    public abstract class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : Collection<ParameterValue>
    {
    }

    public class ParameterField : IParameterField
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; } = new ParameterValues();
        public bool HasCurrentValue { get; set; }
    }

    public class ParameterFields : Collection<ParameterField>
    {
    }
}
