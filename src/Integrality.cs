/// <summary>
/// The kind of values a variable may take, as declared.
/// </summary>
public enum Integrality {
  CONTINUOUS = 0,
  BINARY = 1,
  INTEGER = 2
}
