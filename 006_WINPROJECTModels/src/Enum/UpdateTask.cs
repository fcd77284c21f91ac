/*
 * Unknown is 0 and the default, while Add and Remove are 1 and 2.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum UpdateTask {

        Unknown = 0,
        Add = 1,
        Remove = 2,
    }
}
