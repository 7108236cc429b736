/// <summary>
/// An internal class with no members, state or behavior.
/// </summary>
internal class EmptyMarker {
}
