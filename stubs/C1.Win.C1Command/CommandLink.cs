// Stand-in for C1.Win.C1Command.CommandLink of the C1 command/toolbar library (not served here):
// the code names the type only (a using alias), so a plain component is enough.
using System.ComponentModel;

namespace C1.Win.C1Command
{
    public class CommandLink : Component
    {
    }
}
