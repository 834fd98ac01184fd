/*
 * Exercises the engine's lifecycle and its command interface: each test creates its own engine,
 * feeds it statements or files, and checks values, options, output routing and error reporting
 * through the public API. Two small recorders capture what the engine sends to installed output
 * and error handlers, so tests can assert on calls that would otherwise print or throw.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using selvonex;
using Xunit;

// Starting and ending the engine, its environment, statements, output, errors, options, values and
// resets.
public class EngineTests {
  /// <summary>
  /// Collects each output call with its kind, in order, so a test can count how many messages one
  /// statement produced.
  /// </summary>
  class RecordingOutput : OutputHandler {
    public readonly List<KeyValuePair<Kind, string>> Received = new List<KeyValuePair<Kind, string>>();
    public override void output(Kind kind, string msg) {
      Received.Add(new KeyValuePair<Kind, string>(kind, msg));
    }
  }

  /// <summary>
  /// Keeps errors and warnings apart; once this handler is installed, errors arrive here and Eval
  /// does not throw.
  /// </summary>
  class RecordingErrors : ErrorHandler {
    public readonly List<SELVONEXException> Errors = new List<SELVONEXException>();
    public readonly List<SELVONEXException> Warnings = new List<SELVONEXException>();
    public override void error(SELVONEXException e) {
      Errors.Add(e);
    }
    public override void warning(SELVONEXException e) {
      Warnings.Add(e);
    }
  }

  /// <summary>
  /// cost defaults to 1, so members left out of the data still add 1 to sums over I.
  /// </summary>
  const string Model = "set I; param cost {I} default 1; param budget; var buy {I} >= 0;";

  [Fact]
  public void StartsAndClosesTheEngine() {
    SELVONEX engine = new SELVONEX();
    Assert.True(engine.IsRunning);
    engine.Close();
    Assert.False(engine.IsRunning);
    // After Close, statements fail with the engine's own exception type; Dispose is still called
    // afterwards.
    Assert.Throws<SELVONEXException>(() => engine.Eval("param p;"));
    engine.Dispose();
  }

  [Fact]
  public void EnvironmentVariablesReachTheEngine() {
    using (var env = new Environment()) {
      env["SELVONEX_TEST_LIMIT"] = "7";
      using (var engine = new SELVONEX(env)) {
        engine.Eval("param limit := $SELVONEX_TEST_LIMIT;");
        Assert.Equal(7.0, engine.GetValue("limit"));
      }
    }
    string dir = Path.Combine(Path.GetTempPath(), "selvonex-path-test");
    // A later Environment is expected to show the directory appended to PATH after a ':'
    // separator.
    SELVONEX.AddToPath(dir);
    using (var env = new Environment())
      Assert.EndsWith(":" + dir, env["PATH"]);
  }

  [Fact]
  public void ReadsModelAndDataFilesFromItsDirectory() {
    string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    File.WriteAllText(Path.Combine(dir, "m.mod"), Model);
    File.WriteAllText(Path.Combine(dir, "d.dat"), "set I := a b c;\nparam cost := a 2 c 5;\nparam budget := 10;\n");
    using (var engine = new SELVONEX()) {
      Assert.Equal(dir, engine.Cd(dir));
      Assert.Equal(dir, engine.Cd());
      engine.Read("m.mod");
      engine.ReadData("d.dat");
      engine.Eval("let budget := budget + 1;");
      Assert.Equal(11.0, engine.GetValue("budget"));
      // a 2 + b default 1 + c 5 gives 8.
      Assert.Equal(8.0, engine.GetValue("sum {i in I} cost[i]"));
    }
  }

  [Fact]
  public void SyntaxErrorCarriesSourceLineAndOffset() {
    using (var engine = new SELVONEX()) {
      var e = Assert.Throws<SyntaxErrorException>(() => engine.Eval("param p;\nparam q := ;"));
      Assert.Equal("-", e.SourceName);
      Assert.Equal(2, e.LineNumber);
      Assert.Equal(12, e.Offset);
      Assert.False(string.IsNullOrEmpty(e.Message));
    }
  }

  [Fact]
  public void ErrorsInFilesNameTheFileAndUnknownNamesFail() {
    string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    File.WriteAllText(file, "param p;\n\nvar x >= ;");
    using (var engine = new SELVONEX()) {
      var e = Assert.Throws<SyntaxErrorException>(() => engine.Read(file));
      Assert.Equal(file, e.SourceName);
      Assert.Equal(3, e.LineNumber);
      Assert.Throws<SELVONEXException>(() => engine.GetValue("nothing"));
      Assert.Throws<SELVONEXException>(() => engine.Eval("let nothing := 1;"));
    }
    SELVONEX closed = new SELVONEX();
    closed.Eval("var v;");
    var v = closed.GetVariable("v");
    closed.Dispose();
    // An entity fetched before its engine was disposed fails on access rather than returning a
    // stale value.
    Assert.Throws<SELVONEXException>(() => v.Value);
  }

  [Fact]
  public void OutputGoesToTheHandlerOrIsReturned() {
    using (var engine = new SELVONEX()) {
      engine.Eval("param p := 3;");
      Assert.Contains("3", engine.GetOutput("display p;"));
      var handler = new RecordingOutput();
      engine.OutputHandler = handler;
      engine.Eval("display p;");
      // With a handler set, display goes only to the handler, as one DISPLAY message holding both
      // the name and the value.
      Assert.Single(handler.Received);
      Assert.Equal(Kind.DISPLAY, handler.Received[0].Key);
      Assert.Contains("p", handler.Received[0].Value);
      Assert.Contains("3", handler.Received[0].Value);
    }
  }

  [Fact]
  public void ErrorHandlerReceivesErrorsInsteadOfAThrow() {
    using (var engine = new SELVONEX()) {
      var handler = new RecordingErrors();
      engine.ErrorHandler = handler;
      // The second 'param p;' is a redeclaration and raises the first error; the call stops there,
      // so q is never declared.
      engine.Eval("param p;\nparam p;\nparam q;");
      engine.Eval("display ;");
      Assert.Equal(2, handler.Errors.Count);
      Assert.Contains("p", handler.Errors[0].Message);
      Assert.Equal(1, handler.Errors[1].LineNumber);
      // the rest of the failing call's text is abandoned
      Assert.Throws<System.ArgumentException>(() => engine.GetParameter("q"));
      engine.Eval("set S; data; set S := a b a;");
      // The repeated member 'a' gives one warning, not an error, and the set keeps two distinct
      // members.
      Assert.Contains("a", handler.Warnings.Single().Message);
      Assert.Equal(2, engine.GetSet("S").Size);
    }
  }

  [Fact]
  public void OptionsOfEachTypeReadBack() {
    using (var engine = new SELVONEX()) {
      Assert.Equal("glpk", engine.GetOption("solver"));
      // Unknown options read back as null from both the string and the integer getter instead of
      // throwing.
      Assert.Null(engine.GetOption("no_such_option"));
      Assert.Null(engine.GetIntOption("no_such_option"));
      engine.SetOption("solver_msg", "text");
      engine.SetIntOption("limit", 12);
      engine.SetDblOption("gap", 0.25);
      engine.SetBoolOption("verbose", true);
      Assert.Equal("text", engine.GetOption("solver_msg"));
      Assert.Equal(12, engine.GetIntOption("limit"));
      Assert.Equal(0.25, engine.GetDblOption("gap"));
      Assert.Equal(true, engine.GetBoolOption("verbose"));
      engine.Eval("option limit 5;");
      Assert.Equal(5, engine.GetIntOption("limit"));
      engine.Eval("var x; minimize a: x; minimize b: -x; objective b;");
      Assert.Equal("b", engine.CurrentObjectiveName);
    }
  }

  [Fact]
  public void GetValueEvaluatesScalarExpressions() {
    using (var engine = new SELVONEX()) {
      engine.Eval("set I := {1, 2, 3}; param w {i in I} := i * i; param name symbolic := 'box';");
      // w[i] = i*i over 1..3, so the sum is 1 + 4 + 9 = 14.
      Assert.Equal(14.0, engine.GetValue("sum {i in I} w[i]"));
      Assert.Equal(8.0, engine.GetValue("2 ^ 3"));
      Assert.Equal("box", engine.GetValue("name"));
    }
  }

  [Fact]
  public void ResetsForgetModelDataOrOptions() {
    using (var engine = new SELVONEX()) {
      engine.Eval("param p; let p := 4;");
      engine.SetOption("solver", "other");
      engine.ResetOptions();
      Assert.Equal("glpk", engine.GetOption("solver"));
      // ResetData keeps the declaration of p but drops its value, so reading it fails; Reset then
      // removes the declaration itself.
      engine.ResetData();
      Assert.Throws<SELVONEXException>(() => engine.GetValue("p"));
      engine.Reset();
      Assert.Throws<System.ArgumentException>(() => engine.GetParameter("p"));
    }
  }
}
