using System;

namespace WIN_PROJECT.Models.Enum {
    /// <summary>
    /// Form mode. OnlyShowList sits at 100, apart from the editing modes.
    /// </summary>
    public enum FormTask {
        Unknown = 0,
        Add = 1,
        Edit = 2,
        CopyTo = 3,

        OnlyShowList = 100,
    }
}
