/*
 * Exercises the selvonex Environment and TupleBase types with xUnit. One fact checks stored paths,
 * variable reads and writes, and enumeration; the other checks one-item tuples for item access,
 * text form and value equality.
 */
using System.Collections.Generic;
using System.Linq;
using selvonex;
using Xunit;

public class ValueTypesTests {
  [Fact]
  public void EnvironmentKeepsBinaryDirectoryNameAndVariables() {
    using (var env = new Environment("/opt/bin", "engine")) {
      Assert.Equal("/opt/bin", env.BinDir);
      Assert.Equal("engine", env.BinName);
      env["SELVONEX_TEST_VAR"] = "42";
      Assert.Equal("42", env["SELVONEX_TEST_VAR"]);
      // An unset variable reads back as null rather than throwing.
      Assert.Null(env["SELVONEX_NO_SUCH_VAR"]);
      Assert.Contains(new KeyValuePair<string, string>("SELVONEX_TEST_VAR", "42"), env.ToList());
      // size() is unsigned, so it is cast to int to match the LINQ count.
      Assert.Equal((int)env.size(), env.Count());
    }
    using (var plain = new Environment()) {
      // A default Environment reads the process environment, so HOME matches.
      Assert.Equal(System.Environment.GetEnvironmentVariable("HOME"), plain["HOME"]);
    }
  }

  [Fact]
  public void TupleBaseReadsBackItsItemsAndComparesByValue() {
    using (var number = new TupleBase(3))
    using (var text = new TupleBase("a")) {
      Assert.Equal(1u, number.size());
      Assert.Equal(3.0, number.getIndex(0).dbl());
      Assert.Equal(VariantType.STRING, text.getIndex(0).type());
      Assert.Equal("a", text.getIndex(0).str());
      Assert.Equal("3", number.toString());
      // Text items print quoted; numbers print bare.
      Assert.Equal("'a'", text.toString());
      Assert.True(number.equals(new TupleBase(3)));
      Assert.False(number.equals(text));
      Assert.False(text.equals(new TupleBase("b")));
    }
  }
}
