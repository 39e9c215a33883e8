/*
 * Exercises the material circularity components on small Grasshopper definitions. Steel and bamboo
 * elements are defined, gathered into a stock, matched against members and cut from, and the stock
 * that feeds the update component is expected to stay unchanged. Each test places components, sets
 * or wires their inputs by index, solves once, then reads outputs and runtime messages. The
 * structure environment is also driven directly through find_next_state, and the hidden obsolete
 * update switchers are run to check that they still solve.
 */
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Pug.GUI;
using Pug.Material_Circularity;
using Pug.UIWidgets;
using Rhino.Geometry;
using Xunit;

namespace Pug.Tests
{
    public class MaterialCircularityTests
    {
        /// <summary>
        /// Holds the same values the bamboo test gives inputs 0 to 4 of its Define Element
        /// component, with ID 0.
        /// </summary>
        static Culm NewCulm() => new Culm(0, 100, 90, 0, 10, new List<int> { 0, 100, 200, 300 });

        /// <summary>
        /// A member on nodes 0 and 200, with the same two-value lists the bamboo test sets on Valid
        /// Elements inputs 2 and 3.
        /// </summary>
        static Member NewMember() => new Member(0, new List<int> { 0, 200 }, new List<int> { 5, 5 }, new List<int> { 5, 5 });

        static T Place<T>(Definition definition, T component, string unit) where T : GH_SwitcherComponent
        {
            // The unit is switched before placing, so the component enters the definition with
            // that unit's inputs, and the later index-based Set and Wire calls depend on them.
            component.SwitchUnit(unit);
            return definition.Place(component);
        }

        [Fact]
        public void Steel_stock_gives_valid_assignments_and_updates_a_copy()
        {
            var definition = new Definition();
            var stock = definition.Place(new CreateStock_GUI());
            // Two steel elements are defined and wired into stock input 0, and the stock's output
            // 1 is expected to list their cross sections in this order.
            foreach (var (crosec, length, weight) in new[] { ("HEA100", 6.0, 2.0), ("HEA200", 4.0, 5.0) })
            {
                var element = definition.Place(new DefineElement_GUI());
                Definition.Set(element, 0, crosec);
                Definition.Set(element, 1, "S235");
                Definition.Set(element, 2, length);
                Definition.Set(element, 3, weight);
                Definition.Wire(element, 0, stock, 0);
            }
            var valid = definition.Place(new ValidElements_GUI());
            Definition.Set(valid, 0, new Line(0, 0, 0, 3, 0, 0), new Line(0, 0, 0, 2, 0, 0));
            Definition.Set(valid, 1, 0, 0);
            Definition.Wire(stock, 0, valid, 2);
            var update = definition.Place(new UpdateStock_GUI());
            Definition.Wire(stock, 0, update, 0);
            // Takes 3.0 from element 0 of the stock.
            Definition.Set(update, 1, 3.0);
            Definition.Set(update, 2, 0);
            definition.Solve();

            Assert.Equal(new object[] { "HEA100", "HEA200" }, Definition.Values(stock, 1));
            // Output 0 is a data tree, and each branch is read as an int array, so the expected
            // result is three branches of two integers each.
            var tree = valid.Params.Output[0].VolatileData;
            Assert.Equal(new[] { new[] { 0, 0 }, new[] { 0, 1 }, new[] { 1, 0 } },
                tree.Paths.Select(p => tree.get_Branch(p).Cast<IGH_Goo>().Select(g => (int)g.ScriptVariable()).ToArray()));
            Assert.Equal(new object[] { 10.0, 16.0, 19.0 }, Definition.Values(valid, 1));
            // Element 0 started at 6 and 3.0 was taken, leaving 3 in the updated stock, while the
            // stock that fed it still reports 6, so the update works on a copy. Output 1 is 0.5,
            // which is 3 over the element's original 6.
            Assert.Equal(3, Definition.Value<Stock_Steel>(update, 0).Elements[0].AvailableLength);
            Assert.Equal(6, Definition.Value<Stock_Steel>(stock, 0).Elements[0].AvailableLength);
            Assert.Equal(0.5, Definition.Value<double>(update, 1));
        }

        [Fact]
        public void Bamboo_member_is_cut_from_a_valid_culm_of_a_copied_stock()
        {
            var definition = new Definition();
            var culm = Place(definition, new DefineElement_GUI(), "Bamboo");
            Definition.Set(culm, 0, 100);
            Definition.Set(culm, 1, 90);
            Definition.Set(culm, 2, 0);
            Definition.Set(culm, 3, 10);
            Definition.Set(culm, 4, 0, 100, 200, 300);
            var stock = Place(definition, new CreateStock_GUI(), "Bamboo");
            // The same culm is wired twice, so the stock holds two culms and numbers them 0 and 1,
            // while the culm defined upstream keeps ID 0.
            Definition.Wire(culm, 0, stock, 0);
            Definition.Wire(culm, 0, stock, 0);
            var valid = Place(definition, new ValidElements_GUI(), "Bamboo");
            Definition.Wire(stock, 0, valid, 0);
            // The member to place: nodes 0 and 200, with the same values NewMember uses.
            Definition.Set(valid, 1, 0, 200);
            Definition.Set(valid, 2, 5, 5);
            Definition.Set(valid, 3, 5, 5);
            var update = Place(definition, new UpdateStock_GUI(), "Bamboo");
            Definition.Wire(stock, 0, update, 0);
            Definition.Wire(valid, 1, update, 1);
            // Cuts from culm 1 of the stock.
            Definition.Set(update, 2, 1);
            definition.Solve();

            var received = Definition.Value<Stock_Bamboo>(stock, 0);
            Assert.Equal(0, Definition.Value<Culm>(culm, 0).ID);
            Assert.Equal(new[] { 0, 1 }, received.Culms.Select(c => c.ID));
            Assert.Equal(new object[] { 0, 1 }, Definition.Values(valid, 0));
            // Cut flush at the start (the largest split): the piece spans nodes 0 to 200 of 310.
            Assert.Equal(210.0 / 310, Definition.Value<double>(update, 1), 9);
            // Culm 1 has nothing left in the updated stock, yet the stock that fed the update
            // still shows one piece of 310, so only a copy was changed.
            Assert.Empty(Definition.Value<Stock_Bamboo>(update, 0).Culms[1].Available);
            Assert.Equal(310, received.Culms[1].Available.Single().Length);
        }

        [Fact]
        public void Bad_inputs_give_messages_instead_of_results()
        {
            var definition = new Definition();
            var stock = definition.Place(new CreateStock_GUI());
            // Both elements are HEA100 in S235, and with this pair the stock is expected to raise
            // exactly one warning and list nothing on output 1.
            Definition.Set(stock, 0, new Element_Steel("S235", "HEA100", 6, 2), new Element_Steel("S235", "HEA100", 4, 3));
            var update = definition.Place(new UpdateStock_GUI());
            Definition.Wire(stock, 0, update, 0);
            // 7.0 is longer than element 0's 6, so the update is expected to report the
            // short-element error and output no stock.
            Definition.Set(update, 1, 7.0);
            Definition.Set(update, 2, 0);
            definition.Solve();

            Assert.Single(Definition.Messages(stock, GH_RuntimeMessageLevel.Warning));
            Assert.Empty(Definition.Values(stock, 1));
            Assert.Equal(new[] { "An element is too short for its member. It may cause errors." }, Definition.Messages(update, GH_RuntimeMessageLevel.Error));
            Assert.Empty(Definition.Values(update, 0));
        }

        [Fact]
        public void Structure_env_proposes_the_member_on_a_culm_it_fits()
        {
            var env = new StructureEnv(new List<Culm> { NewCulm() }, new List<Member> { NewMember() }, 10);
            bool done = true;
            double reward = 0;

            // done is passed in as true and must come back false while the search can go on. The
            // returned state has two more entries than there are members: three here, and four in
            // the two-member cases below.
            Assert.Equal(new[] { 0, 0, 0 }, env.find_next_state(ref done, ref reward));
            Assert.False(done);

            // Member 0 fits neither culm, so the search moves on to member 1, which fits culm 0.
            var tooLong = new Member(0, new List<int> { 0, 400 }, new List<int> { 5, 5 }, new List<int> { 5, 5 });
            env = new StructureEnv(new List<Culm> { NewCulm(), NewCulm() }, new List<Member> { tooLong, NewMember() }, 10);
            Assert.Equal(new[] { 1, 0, 0, 0 }, env.find_next_state(ref done, ref reward));
            Assert.False(done);

            // The move limit is reached while passing member 1, which is found: the search ends.
            env = new StructureEnv(new List<Culm> { NewCulm() }, new List<Member> { tooLong, NewMember() }, 1) { CurrentMember = 1 };
            env.MembersFound[0, 1] = 1;
            Assert.Equal(new[] { 0, 0, 0, 0 }, env.find_next_state(ref done, ref reward));
            Assert.True(done);
        }

        [Fact]
        public void Hidden_old_update_stock_switchers_run()
        {
            var definition = new Definition();
            var stock = new Stock_Bamboo(new List<Culm> { NewCulm() });
            // The obsolete switcher takes a whole stock and a member as plain values, without
            // wiring, and its output 1 must be a ratio between 0.1 and 1.
            var old = Place(definition, new UpdateStock_GUI_OBSOLETE(), "Bamboo");
            Definition.Set(old, 0, stock);
            Definition.Set(old, 1, NewMember());
            Definition.Set(old, 2, 0);
            // The second obsolete version gets only the stock and must solve without errors.
            var old2 = definition.Place(new UpdateStock_GUI_OBSOLETE_2());
            Definition.Set(old2, 0, stock);
            definition.Solve();

            Assert.InRange(Definition.Value<double>(old, 1), 0.1, 1);
            Assert.Empty(Definition.Messages(old2, GH_RuntimeMessageLevel.Error));
        }
    }
}
