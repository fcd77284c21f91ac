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
        View = 4,
        PICK = 5,

        OnlyShowList = 100,

        // Other spellings used by the forms; each equals the value above with the same meaning,
        // so a form set with one spelling passes the checks written with another.
        None = Unknown,
        NONE = Unknown,
        Empty = Unknown,
        ADD = Add,
        AddNew = Add,
        APPEND = Add,
        CREATE = Add,
        INSERT = Add,
        EDIT = Edit,
        EditData = Edit,
        UPDATE = Edit,
        COPY = CopyTo,
        VIEW = View,
        ViewData = View,
        CHOOSE = PICK,
        INPUT_GIAONHANG = PICK,
    }
}
