/*
 * Checks solving end to end: models are declared through Eval, solved, and their objective,
 * variable and constraint results read back and compared with hand-worked optima. Between solves
 * the tests fix, drop and restore entities or switch objectives, run reads, solves and statements
 * asynchronously with a Runnable callback, interrupt long work, and move data through CSV tables
 * and problem files.
 */
using System.IO;
using System.Linq;
using System.Threading;
using selvonex;
using selvonex.Entities;
using Xunit;

// Solving and reading the solution, changing the model between solves, asynchronous work, and
// tables.
public class SolveTests {
  // maximize 3x + 2y with x + y <= 4 and x + 3y <= 6: optimum 12 at x = 4, y = 0
  const string Production = @"
    var x >= 0; var y >= 0;
    maximize profit: 3 * x + 2 * y;
    subject to capacity: x + y <= 4;
    subject to labour: x + 3 * y <= 6;";

  /// <summary>
  /// Signals completion from the engine's callback; with Engine set, it also records whether the
  /// engine still counted as busy inside the callback.
  /// </summary>
  class Done : Runnable {
    public readonly ManualResetEventSlim Finished = new ManualResetEventSlim();
    public SELVONEX Engine;
    public bool BusyWhenCalled;
    public override void run() {
      BusyWhenCalled = Engine != null && Engine.IsBusy;
      Finished.Set();
    }
  }

  [Fact]
  public void SolvesALinearModelAndReadsTheSolution() {
    using (var engine = new SELVONEX()) {
      engine.Eval(Production);
      engine.Solve();
      Assert.Equal("solved", engine.GetValue("solve_result"));
      Objective profit = engine.GetObjective("profit");
      Assert.Equal(12.0, profit.Value, 6);
      Assert.Equal("solved", profit.Result);
      Variable x = engine.GetVariable("x"), y = engine.GetVariable("y");
      Assert.Equal(4.0, x.Value, 6);
      Assert.Equal(0.0, y.Value, 6);
      // y's reduced cost is its profit 2 minus capacity's dual 3 times its coefficient 1, giving
      // -1.
      Assert.Equal(-1.0, y.Rc, 6);
      Assert.Equal("bas", x.Sstatus);
      Assert.Equal("low", y.Sstatus);
      Constraint capacity = engine.GetConstraint("capacity"), labour = engine.GetConstraint("labour");
      Assert.Equal(3.0, capacity.Dual, 6);
      Assert.Equal(4.0, capacity.Body, 6);
      Assert.Equal(0.0, capacity.Slack, 6);
      // labour's body is 4 + 3*0 = 4 against 6, leaving slack 2 and dual 0.
      Assert.Equal(2.0, labour.Slack, 6);
      Assert.Equal(0.0, labour.Dual, 6);
      DataFrame values = engine.GetData("x", "x.rc", "profit");
      Assert.Equal(new object[] { 4.0, 0.0, 12.0 }, values.GetRowByIndex(0));
    }
  }

  [Fact]
  public void IntegerVariablesGetAnIntegerOptimum() {
    using (var engine = new SELVONEX()) {
      // a=4, b=0 gives 20, ahead of a=3, b=1 at 19 and a=2, b=2 at 18.
      engine.Eval("var a integer >= 0; var b integer >= 0; maximize v: 5 * a + 4 * b; s.t. w: 6 * a + 4 * b <= 24; s.t. h: a + 2 * b <= 6.5;");
      engine.Solve();
      Assert.Equal(20.0, engine.GetObjective("v").Value, 6);
      Assert.Equal(4.0, engine.GetVariable("a").Value, 6);
      Assert.Equal(0.0, engine.GetVariable("b").Value, 6);
    }
  }

  [Fact]
  public void InfeasibleAndImpossibleModelsAreReported() {
    using (var engine = new SELVONEX()) {
      engine.Eval("var z >= 0; minimize m: z; s.t. c1: z >= 5; s.t. c2: z <= 3;");
      engine.Solve();
      Assert.Equal("infeasible", engine.GetValue("solve_result"));
      engine.Eval("var u >= 3 <= 1;");
      // Bounds 3 and 1 conflict, which presolve reports with the variable's name.
      Assert.Contains("u", Assert.Throws<PresolveException>(() => engine.Solve()).Message);
      engine.Reset();
      engine.Eval("param k := 2; var t; minimize n: t; s.t. never: k >= 3;");
      // With k = 2, never involves only parameters and is false, so presolve rejects it before
      // solving.
      Assert.Throws<PresolveException>(() => engine.Solve());
      engine.GetConstraint("never").Drop();
      engine.Eval("var w; s.t. round: w * w <= 1;");
      // With never dropped, the quadratic constraint still makes Solve fail with the general
      // exception.
      Assert.Throws<SELVONEXException>(() => engine.Solve());
    }
  }

  [Fact]
  public void FixingAndDroppingChangeTheNextSolution() {
    using (var engine = new SELVONEX()) {
      engine.Eval(Production);
      engine.GetVariable("y").Fix(1);
      engine.Solve();
      // With y fixed at 1, both rows allow x up to 3, so profit is 9 + 2 = 11.
      Assert.Equal(3.0, engine.GetVariable("x").Value, 6);
      Assert.Equal(11.0, engine.GetObjective("profit").Value, 6);
      engine.GetVariable("y").Unfix();
      engine.GetConstraint("capacity").Drop();
      engine.Solve();
      // Only labour remains, so x = 6 gives 18.
      Assert.Equal(18.0, engine.GetObjective("profit").Value, 6);
      engine.GetConstraint("capacity").Restore();
      engine.Eval("minimize loss: x - y; objective loss;");
      engine.Solve();
      // Minimizing x - y within both rows puts x at 0 and y at 2, the labour limit.
      Assert.Equal(-2.0, engine.GetObjective("loss").Value, 6);
    }
  }

  [Fact]
  public void WritesTheProblemFile() {
    string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    using (var engine = new SELVONEX()) {
      engine.Cd(dir);
      engine.Eval(Production);
      // The files come out as plan.lp, plan.row and plan.col in the directory set by Cd, with the
      // row and column files listing names in declaration order.
      engine.Write("gplan", "rc");
      string lp = File.ReadAllText(Path.Combine(dir, "plan.lp"));
      // 'aximize' matches the word whatever the case of its first letter.
      Assert.Contains("aximize", lp);
      Assert.Equal(new[] { "capacity", "labour" }, File.ReadAllLines(Path.Combine(dir, "plan.row")));
      Assert.Equal(new[] { "x", "y" }, File.ReadAllLines(Path.Combine(dir, "plan.col")));
    }
  }

  [Fact]
  public void AsynchronousWorkCallsBackItsRunnable() {
    string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    File.WriteAllText(Path.Combine(dir, "m.mod"), Production + " param late;");
    File.WriteAllText(Path.Combine(dir, "d.dat"), "param late := 5;");
    using (var engine = new SELVONEX()) {
      engine.Cd(dir);
      var read = new Done();
      engine.ReadAsync("m.mod", read);
      Assert.True(read.Finished.Wait(10000));
      // The callback can run before the engine is idle, so each step waits until IsBusy clears
      // before making the next call.
      Assert.True(SpinWait.SpinUntil(() => !engine.IsBusy, 10000));
      var data = new Done();
      engine.ReadDataAsync("d.dat", data);
      Assert.True(data.Finished.Wait(10000));
      Assert.True(SpinWait.SpinUntil(() => !engine.IsBusy, 10000));
      Assert.Equal(5.0, engine.GetValue("late"));
      var solved = new Done { Engine = engine };
      engine.SolveAsync(solved);
      Assert.True(solved.Finished.Wait(10000));
      // During SolveAsync the callback sees the engine as still busy.
      Assert.True(solved.BusyWhenCalled);
      Assert.True(SpinWait.SpinUntil(() => !engine.IsBusy, 10000));
      Assert.Equal(12.0, engine.GetObjective("profit").Value, 6);
    }
  }

  [Fact]
  public void InterruptStopsTheRunningStatements() {
    var statements = new System.Text.StringBuilder();
    for (int i = 0; i < 200000; i++)
      statements.Append("let count := count + 1;\n");
    using (var engine = new SELVONEX()) {
      engine.Eval("param count := 0;");
      var done = new Done();
      // EvalAsync returns at once, leaving 200000 statements running for Interrupt to stop
      // partway.
      engine.EvalAsync(statements.ToString(), done);
      Assert.True(engine.IsBusy);
      engine.Interrupt();
      Assert.True(done.Finished.Wait(10000));
      Assert.True(SpinWait.SpinUntil(() => !engine.IsBusy, 10000));
      // Fewer than 200000 increments show that the run was cut short.
      Assert.True((double)engine.GetValue("count") < 200000);
    }
  }

  [Fact]
  public void TablesReadAndWriteCsvFiles() {
    string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    File.WriteAllText(Path.Combine(dir, "foods.csv"), "FOOD,cost,limit\nbread,2,10\nmilk,3.5,4\n");
    using (var engine = new SELVONEX()) {
      engine.Cd(dir);
      engine.Eval(@"set FOOD; param cost {FOOD}; param limit {FOOD}; var buy {f in FOOD} >= 0 <= limit[f];
        maximize spend: sum {f in FOOD} cost[f] * buy[f];
        table foods IN ""foods.csv"": FOOD <- [FOOD], cost, limit;
        table plan OUT ""plan.csv"": [FOOD], buy;");
      engine.ReadTable("foods");
      Assert.Equal(new[] { new Tuple("bread"), new Tuple("milk") }, engine.GetSet("FOOD").Get().ToArray());
      Assert.Equal(3.5, engine.GetValue("cost['milk']"));
      engine.Solve();
      engine.WriteTable("plan");
      string[] lines = File.ReadAllLines(Path.Combine(dir, "plan.csv"));
      Assert.Equal("FOOD,buy", lines[0]);
      // spend rises with each buy, so each one reaches its limit: bread 10 and milk 4.
      Assert.Equal(new[] { "bread,10", "milk,4" }, lines.Skip(1).ToArray());
    }
  }
}
