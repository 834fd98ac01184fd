/*
 * Checks how model entities are reached from .NET and how data moves in both directions. Most
 * tests start from a helper that declares a small shipping model and fills CITIES, LINKS and pop,
 * then look entities up by name, walk instances by Tuple keys, load values from arrays, matrices
 * and DataFrames, and read them back. Later tests change fixes, bounds and dropped constraints
 * without solving, render the model through display, show and expand, and rebuild state from a
 * snapshot.
 */
using System.IO;
using System.Linq;
using selvonex;
using selvonex.Entities;
using Xunit;

// Entities and their instances, data for sets and parameters, data frames, changing the model
// without solving, inspecting it, and saving and restoring it.
public class EntityTests {
  /// <summary>
  /// NEAR is a set indexed over CITIES, so it has one set instance per city; total is defined by an
  /// expression and can only be read.
  /// </summary>
  const string Model = @"
    set CITIES;
    set LINKS dimen 2;
    set NEAR {CITIES};
    param dist {LINKS} default 0;
    param pop {CITIES};
    param label {CITIES} symbolic;
    param total = sum {c in CITIES} pop[c];
    var ship {LINKS} >= 0 <= 100;
    var hub binary;
    minimize cost: sum {(i, j) in LINKS} dist[i, j] * ship[i, j];
    subject to supply {c in CITIES}: sum {(c, j) in LINKS} ship[c, j] <= pop[c];
    subject to one: hub <= 1;";

  /// <summary>
  /// pop values are matched to CITIES in member order, so rome gets 10 and oslo 20; NEAR, label and
  /// dist are left without data.
  /// </summary>
  static SELVONEX Engine() {
    var engine = new SELVONEX();
    engine.Eval(Model);
    engine.GetSet("CITIES").SetValues(new[] { "rome", "oslo" });
    engine.GetSet("LINKS").SetValues(new[] { new Tuple("rome", "oslo"), new Tuple("oslo", "rome") });
    engine.GetParameter("pop").SetValues(new[] { 10.0, 20.0 });
    return engine;
  }

  [Fact]
  public void EntitiesOfEachKindAreFoundListedAndDescribed() {
    using (var engine = Engine()) {
      // Entity lists come back in declaration order; the four parameters are dist, pop, label and
      // total.
      Assert.Equal(new[] { "CITIES", "LINKS", "NEAR" }, engine.Sets.Select(s => s.Name).ToArray());
      Assert.Equal(4, engine.Parameters.Size);
      Assert.Equal(new[] { "ship", "hub" }, engine.Variables.Select(v => v.Name).ToArray());
      Assert.Equal(new[] { "supply", "one" }, engine.Constraints.Select(c => c.Name).ToArray());
      Assert.Equal("cost", engine.Objectives.Single().Name);

      Variable ship = engine.GetVariable("ship");
      Assert.Equal(2, ship.IndexArity);
      Assert.False(ship.IsScalar);
      Assert.Equal(2, ship.NumInstances);
      Assert.Equal(new[] { "LINKS" }, ship.IndexingSets);
      // Xref lists the objective and the constraint that mention ship.
      Assert.Contains("cost", ship.Xref());
      Assert.Contains("supply", ship.Xref());
      Assert.True(engine.GetVariable("hub").IsScalar);
      Assert.Equal(Integrality.BINARY, engine.GetVariable("hub").Integrality);
      Assert.Equal("pop", engine.GetEntity("pop").Name);
      Assert.Equal("supply", engine.Constraints["supply"].Name);

      VariableInstance first = ship.First();
      // Instance names quote each key member, and the first instance corresponds to the first
      // LINKS tuple added.
      Assert.Equal("ship['rome','oslo']", first.Name);
      Assert.Equal("('rome', 'oslo')", first.key().toString());
      Assert.Equal("ship", first.Entity.Name);
      Assert.Equal("ship['oslo','rome']", ship.Get(new Tuple("oslo", "rome")).Name);
      Assert.Equal("supply['oslo']", engine.GetConstraint("supply").Get(new Tuple("oslo")).Name);
    }
  }

  [Fact]
  public void LookupOfTheWrongKindOrKeyIsAnArgumentError() {
    using (var engine = Engine()) {
      Assert.Throws<System.ArgumentException>(() => engine.GetVariable("pop"));
      Assert.Throws<System.ArgumentException>(() => engine.GetSet("nothing"));
      // A one-member key for a two-dimensional variable is rejected as an argument error, the same
      // as a wrong kind or an unknown name.
      Assert.Throws<System.ArgumentException>(() => engine.GetVariable("ship").Get(new Tuple("rome")));
    }
  }

  [Fact]
  public void ParameterDataFromValuesArraysAndAMatrix() {
    using (var engine = Engine()) {
      Parameter pop = engine.GetParameter("pop");
      Assert.Equal(20.0, pop.Get(new Tuple("oslo")));
      pop.Set(new Tuple("rome"), 15);
      // Only rome changes, so total recomputes to 15 + 20 = 35.
      Assert.Equal(new object[] { 15.0, 20.0 }, pop.ToArray());
      Assert.Equal(35.0, engine.GetParameter("total").Get());

      Parameter label = engine.GetParameter("label");
      Assert.True(label.IsSymbolic);
      label.SetValues(new[] { new Tuple("rome"), new Tuple("oslo") }, new[] { "R", "O" });
      Assert.Equal("O", label.Get(new Tuple("oslo")));
      // dist is indexed by pairs, so a one-member key fails even though dist has a default; with a
      // full key the default 0 is returned.
      Assert.Throws<System.ArgumentException>(() => engine.GetParameter("dist").Get(new Tuple("rome")));
      Assert.Equal(0.0, engine.GetParameter("dist").Get(new Tuple("rome", "oslo")));
    }
  }

  [Fact]
  public void MatrixAndDefaultsAndDefinedParameters() {
    using (var engine = new SELVONEX()) {
      engine.Eval("set R; set C; param m {R, C}; param d {R} default 9; param e = 2 * 3;");
      engine.GetSet("R").SetValues(new[] { "r1", "r2" });
      engine.GetSet("C").SetValues(new[] { "c1", "c2", "c3" });
      Parameter m = engine.GetParameter("m");
      // With the last argument false the matrix is read row by row against the first list: row r2
      // is 4 5 6, so m[r2,c3] is 6.
      m.SetValues(new[] { "r1", "r2" }, new[] { "c1", "c2", "c3" }, new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, false);
      Assert.Equal(6.0, m.Get(new Tuple("r2", "c3")));
      Assert.Equal(2.0, m.Get(new Tuple("r1", "c2")));
      // With true the matrix is transposed: its rows follow c1..c3 and its columns r1, r2, so
      // m[r2,c3] is the entry in row 3, column 2, which is 7.
      m.SetValues(new[] { "r1", "r2" }, new[] { "c1", "c2", "c3" }, new double[,] { { 1, 4 }, { 2, 5 }, { 3, 7 } }, true);
      Assert.Equal(7.0, m.Get(new Tuple("r2", "c3")));

      DataFrame values = m.GetValues();
      // Two rows times three columns give six data rows, each with two index columns.
      Assert.Equal(6, values.NumRows);
      Assert.Equal(2, values.NumIndices);
      Assert.Equal(new object[] { "r2", "c3", 7.0 }, values.GetRow(new Tuple("r2", "c3")));
      Assert.Equal(values, engine.GetData("m"));

      Parameter d = engine.GetParameter("d");
      Assert.True(d.HasDefault);
      Assert.Equal(9.0, d.Get(new Tuple("r1")));
      // Assigning to a defined parameter is refused with an error naming it, and its value stays 2
      // * 3.
      Assert.Contains("e", Assert.Throws<UnsupportedOperationException>(() => engine.GetParameter("e").Set(1.0)).Message);
      Assert.Equal(6.0, engine.GetParameter("e").Get());
    }
  }

  [Fact]
  public void SetDataFromStringsNumbersTuplesAndFrames() {
    using (var engine = Engine()) {
      Set cities = engine.GetSet("CITIES");
      Assert.Equal(2, cities.Size);
      Assert.True(cities.Contains(new Tuple("oslo")));
      Assert.False(cities.Contains(new Tuple("paris")));
      Assert.Equal(new[] { new Tuple("rome"), new Tuple("oslo") }, cities.Get().ToArray());

      Set links = engine.GetSet("LINKS");
      Assert.Equal(2, links.Arity);
      Assert.True(links.Contains(new Tuple("oslo", "rome")));
      DataFrame members = links.GetValues();
      Assert.Equal(2, members.NumRows);
      // Row 1 is the second pair added, oslo to rome.
      Assert.Equal(new object[] { "oslo", "rome" }, members.GetRowByIndex(1));

      engine.Eval("set N; set W dimen 2;");
      engine.GetSet("N").SetValues(new[] { 3.0, 1.0 });
      Assert.Equal(new[] { new Tuple(3.0), new Tuple(1.0) }, engine.GetSet("N").Get().ToArray());
      var frame = new DataFrame(2, "from", "to");
      frame.AddRow("a", 1);
      frame.AddRow("b", 2);
      // The frame's two columns fill the two-dimensional set through its single instance.
      engine.GetSet("W").Get().SetValues(frame);
      Assert.Equal(2, engine.GetSet("W").Get().Size);
      Assert.True(engine.GetSet("W").Contains(new Tuple("b", 2)));

      Set near = engine.GetSet("NEAR");
      near.Get(new Tuple("rome")).SetValues(new[] { "oslo" });
      near.Get(new Tuple("oslo")).SetValues(new[] { "rome", "oslo" });
      Assert.Equal(2, near.NumInstances);
      Assert.Equal(2, near.Get(new Tuple("oslo")).Size);
      // Instances of NEAR iterate in CITIES order: rome with one member, then oslo with two.
      Assert.Equal(new[] { 1, 2 }, near.Select(s => s.Size).ToArray());

      SetInstance oslo = near.Get(new Tuple("oslo"));
      engine.Close();
      // A set instance obtained earlier fails after Close instead of returning members.
      Assert.Throws<SELVONEXException>(() => oslo.getMembers());
    }
  }

  [Fact]
  public void DataFramesAreBuiltReadComparedAndGivenToTheEngine() {
    // The first argument is the number of leading index columns; here CITY is the only key.
    var df = new DataFrame(1, "CITY", "pop", "label");
    df.AddRow("rome", 11, "R");
    df.AddRow("oslo", 21, "O");
    Assert.Equal(3, df.NumCols);
    Assert.Equal(new[] { "CITY", "pop", "label" }, df.Headers);
    Assert.Equal(new object[] { "oslo", 21.0, "O" }, df.GetRowByIndex(1));
    Assert.Equal(new object[] { 11.0, 21.0 }, df.GetColumn("pop"));
    // SetValue addresses one cell by row key and header; AddColumn fills the new column in row
    // order, so rome gets area 1.5.
    df.SetValue(new Tuple("rome"), "pop", 12);
    df.AddColumn("area", new[] { 1.5, 2.5 });
    Assert.Equal(new object[] { "rome", 12.0, "R", 1.5 }, df.GetRow(new Tuple("rome")));
    Assert.Contains("oslo", df.ToString());
    var copy = new DataFrame(1, "CITY", "pop", "label", "area");
    copy.AddRow(new Tuple("rome", 12, "R", 1.5));
    // Equality compares all rows, so a copy holding only rome differs until oslo is added too.
    Assert.NotEqual(df, copy);
    copy.AddRow(new Tuple("oslo", 21, "O", 2.5));
    Assert.Equal(df, copy);

    using (var engine = new SELVONEX()) {
      engine.Eval("set CITIES; param pop {CITIES}; param label {CITIES} symbolic; param area {CITIES}; suffix note;");
      // SetData fills CITIES from the index column and each parameter from the column that carries
      // its name.
      engine.SetData(df, "CITIES");
      Assert.Equal(12.0, engine.GetValue("pop['rome']"));
      Assert.Equal("O", engine.GetValue("label['oslo']"));
      DataFrame back = engine.GetData("pop", "label");
      Assert.Equal(new object[] { "rome", 12.0, "R" }, back.GetRow(new Tuple("rome")));

      var update = new DataFrame(1, "CITY", "value");
      // SetArray builds the index column and one value column; SetValues on pop uses that column
      // even though its header is 'value', and reading back labels it 'pop'.
      update.SetArray(new[] { "rome", "oslo" }, new[] { 5.0, 6.0 });
      engine.GetParameter("pop").SetValues(update);
      Assert.Equal(new object[] { 5.0, 6.0 }, engine.GetParameter("pop").GetValues().GetColumn("pop"));

      engine.Eval("var x {CITIES}; var z;");
      engine.GetVariable("z").SetSuffix("note", 3);
      Assert.Equal(3.0, engine.GetValue("z.note"));
      Variable x = engine.GetVariable("x");
      var notes = new DataFrame(1, "CITY", "note");
      notes.AddRow("rome", 7);
      notes.AddRow("oslo", 8);
      // Suffix values are matched to x instances by the CITY key; reading them back names the
      // column 'x.note'.
      x.SetSuffixes(notes);
      Assert.Equal(8.0, engine.GetValue("x['oslo'].note"));
      Assert.Equal(new object[] { 7.0, 8.0 }, x.GetValues("note").GetColumn("x.note"));
    }
  }

  [Fact]
  public void VariablesConstraintsAndObjectivesAreChanged() {
    using (var engine = Engine()) {
      engine.Eval("minimize other: hub;");
      Variable ship = engine.GetVariable("ship");
      VariableInstance link = ship.Get(new Tuple("rome", "oslo"));
      // Fix sets both the value and the lower bound to 7; Unfix puts the declared bound 0 back.
      link.Fix(7);
      Assert.Equal(7.0, link.Value);
      Assert.Equal(7.0, engine.GetValue("ship['rome','oslo'].lb"));
      link.Unfix();
      Assert.Equal(0.0, engine.GetValue("ship['rome','oslo'].lb"));
      link.Value = 3;
      Assert.Equal(3.0, engine.GetValue("ship['rome','oslo']"));
      Variable hub = engine.GetVariable("hub");
      hub.SetValue(1);
      // Fix without an argument fixes at the current value, 1, which also becomes the lower bound.
      hub.Fix();
      Assert.Equal(1.0, hub.Lb);
      hub.Unfix();

      Constraint supply = engine.GetConstraint("supply");
      supply.Get(new Tuple("rome")).Drop();
      // Dropping one instance shows up as a drop statement in the snapshot text; Restore on the
      // whole constraint brings it back.
      Assert.Contains("drop supply['rome'];", engine.Snapshot("", true, true, false));
      supply.Restore();
      engine.GetConstraint("one").SetDual(2.5);
      Assert.Equal(2.5, engine.GetConstraint("one").Dual);

      engine.GetObjective("cost").Drop();
      engine.GetObjective("cost").Restore();
      // other was declared at the start of the test, so the objective statement can switch to it
      // after cost is dropped and restored.
      engine.Eval("objective other;");
      Assert.Equal("other", engine.CurrentObjectiveName);
      Assert.True(engine.GetObjective("other").Minimization);
    }
  }

  [Fact]
  public void DisplayShowExpandAndXrefDescribeTheModel() {
    using (var engine = Engine()) {
      Assert.Contains("ship", engine.Show());
      Assert.Contains("pop", engine.GetOutput("show pop;"));
      Assert.Contains("ship['rome','oslo']", engine.Expand());
      Assert.Contains("supply['rome']", engine.GetConstraint("supply").Expand());
      Assert.Contains("cost", engine.GetOutput("xref ship;"));
      string displayed = engine.GetOutput("display pop;");
      Assert.Contains("rome", displayed);
      Assert.Contains("20", displayed);

      var output = new Recorder();
      engine.OutputHandler = output;
      engine.Display(engine.GetParameter("pop"), engine.GetSet("CITIES"));
      engine.Display("pop", "ship");
      engine.Show(engine.GetVariable("hub"));
      engine.Expand(engine.GetConstraint("one"));
      // Distinct kinds in first-seen order show that Display, Show and Expand each report under
      // their own kind.
      Assert.Equal(new[] { Kind.DISPLAY, Kind.SHOW, Kind.EXPAND }, output.Kinds.Distinct().ToArray());
      Assert.Contains("oslo", output.Text);
      Assert.Contains("var hub binary;", output.Text);
      Assert.Contains("hub <= 1", output.Text);
    }
  }

  class Recorder : OutputHandler {
    public readonly System.Collections.Generic.List<Kind> Kinds = new System.Collections.Generic.List<Kind>();
    public string Text = "";
    public override void output(Kind kind, string msg) {
      Kinds.Add(kind);
      Text += msg;
    }
  }

  [Fact]
  public void SnapshotRebuildsTheSameStateInANewEngine() {
    string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    using (var engine = Engine()) {
      engine.SetOption("solver_msg", "0");
      // With a file name given, the snapshot is also written there, and the returned text matches
      // the file.
      string snapshot = engine.Snapshot(file, true, true, true);
      Assert.Equal(snapshot, File.ReadAllText(file));
      engine.ExportModel(file + ".mod");
      engine.ExportData(file + ".dat");
      using (var copy = new SELVONEX()) {
        copy.Read(file + ".mod");
        copy.ReadData(file + ".dat");
        Assert.Equal(engine.ExportData(), copy.ExportData());
      }
      using (var copy = new SELVONEX()) {
        // Reading the snapshot alone restores the model, the data and the changed option.
        copy.Read(file);
        Assert.Equal(engine.ExportModel(), copy.ExportModel());
        Assert.Equal(engine.ExportData(), copy.ExportData());
        Assert.Equal("0", copy.GetOption("solver_msg"));
      }
    }
  }
}
