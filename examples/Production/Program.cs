/*
 * Runs the engine calls in the order they depend on: the model text first, then data for the
 * declared set and parameters, then Solve, and then reads of the results, all inside the engine's
 * using block.
 */
using System;
using selvonex;

// Builds a small production model, gives it data, solves it and prints the plan.
class Program {
  static void Main() {
    using (var engine = new SELVONEX()) {
      engine.Eval(@"
        set PRODUCTS;
        param profit {PRODUCTS};
        param hours {PRODUCTS};
        param available;
        var make {PRODUCTS} >= 0;
        maximize total_profit: sum {p in PRODUCTS} profit[p] * make[p];
        subject to time: sum {p in PRODUCTS} hours[p] * make[p] <= available;
        subject to demand {p in PRODUCTS}: make[p] <= 40;");

      engine.GetSet("PRODUCTS").SetValues(new[] { "bands", "coils" });
      // The arrays are listed in the same order as the set members above: bands gets profit 25 and
      // hours 0.2, and coils gets 30 and 0.4.
      engine.GetParameter("profit").SetValues(new[] { 25.0, 30.0 });
      engine.GetParameter("hours").SetValues(new[] { 0.2, 0.4 });
      engine.GetParameter("available").Set(12.0);

      // Bands earn 25/0.2 = 125 per hour and coils 30/0.4 = 75, so the optimum is 40 bands (8
      // hours) and then 10 coils (4 hours), for a profit of 1000 + 300 = 1300.
      engine.Solve();

      Console.WriteLine("result: " + engine.GetValue("solve_result"));
      Console.WriteLine("total_profit = " + engine.GetObjective("total_profit").Value);
      foreach (VariableInstance make in engine.GetVariable("make"))
        Console.WriteLine(make.Name + " = " + make.Value);
    }
  }
}
