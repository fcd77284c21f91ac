/*
 * Lists member access levels, including the combined protected and internal forms and Unknown.
 */
namespace C1 {
  internal enum AccessModifier {
    Public,

    Protected,

    Internal,

    ProtectedAndInternal,

    ProtectedOrInternal,

    Private,

    Unknown,
  }
}
