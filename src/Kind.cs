/// <summary>
/// What a piece of output came from; the engine passes it to an OutputHandler with the text.
/// </summary>
public enum Kind {
  DISPLAY = 0,
  SHOW = 1,
  EXPAND = 2,
  XREF = 3,
  OPTION = 4,
  SOLVE = 5,
  WRITE = 6
}
