/// <summary>
/// Empty public class with only a parameterless constructor that does nothing.
/// </summary>
public class amplcsharp {
  public amplcsharp() {
  }
}
