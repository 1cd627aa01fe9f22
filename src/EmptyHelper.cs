/// <summary>
/// An empty class with no members, fields or behaviour.
/// </summary>
class EmptyHelper {
}
