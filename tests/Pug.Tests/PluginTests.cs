/*
 * Checks the plugin as Grasshopper sees it. A stored Pug value read back from an archive must
 * accept only the plugin's own types, and the assembly must load with every component in the Pug
 * category. On a solved definition, the random number, sleep and unit-switching components must
 * behave as expected. The switcher test drives the context menu the way a user would, and checks
 * that the inputs change while existing wires stay.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using Pug.GUI;
using Pug.Utilities;
using Xunit;

namespace Pug.Tests
{
    /// <summary>
    /// Implements the plugin's interface and is serializable but lives in the test assembly, which
    /// lets the test serialize a type that is not the plugin's.
    /// </summary>
    [Serializable]
    public class ForeignPug : IGrassPug { }

    public class PluginTests
    {
        /// <summary>
        /// Answers every string request with Stored, so Read receives the given base64 text
        /// whatever item it asks for.
        /// </summary>
        class Archive : GH_IReader
        {
            public string Stored;

            public bool TryGetString(string item_name, ref string item_value)
            {
                item_value = Stored;
                return true;
            }
        }

        [Fact]
        public void Stored_pug_value_takes_only_plugin_types_and_an_empty_one_shows_its_type()
        {
            var stream = new MemoryStream();
            // The foreign object is serialized and base64 encoded. Reading it must throw
            // SerializationException and leave the value null, and ToString then falls back to the
            // type name.
            new BinaryFormatter().Serialize(stream, new ForeignPug());
            var pug = new GH_Pug();

            Assert.Throws<SerializationException>(() => pug.Read(new Archive { Stored = Convert.ToBase64String(stream.ToArray()) }));
            Assert.Null(pug.Value);
            Assert.Equal("Pug", pug.ToString());
        }

        [Fact]
        public void Plugin_loads_and_every_component_constructs_with_its_icon()
        {
            GH_AssemblyInfo info = Instances.ComponentServer.LoadGHA(typeof(Pug).Assembly.Location);

            Assert.Equal("Pug", info.Name);
            Assert.Equal("1.2.1", info.AssemblyVersion);
            Assert.NotNull(info.Icon);
            // FindAssembly on the loaded id must lead back to the same file.
            Assert.Equal(typeof(Pug).Assembly.Location, Instances.ComponentServer.FindAssembly(info.Id).Location);
            Assert.NotEmpty(Instances.ComponentServer.ObjectProxies);
            foreach (GH_ObjectProxy proxy in Instances.ComponentServer.ObjectProxies)
            {
                // Each proxy must create its component and place it in the Pug category.
                GH_Component component = proxy.CreateInstance();
                Assert.Equal("Pug", component.Category);
                // The hidden Keras test and CIFAR10 components have no icon of their own.
                if (proxy.Type != typeof(TFPluginComponent) && proxy.Type != typeof(CIFAR10_GUI))
                    Assert.True(component.Icon_24x24 != null, proxy.Name);
            }
        }

        [Fact]
        public void Random_number_lies_between_minimum_and_maximum()
        {
            var definition = new Definition();
            var random = definition.Place(new RandomNumber_GUI());
            Definition.Set(random, 0, 1);
            Definition.Set(random, 1, 6);
            Definition.Set(random, 2, 0);
            definition.Solve();

            // With minimum 1 and maximum 6, the result must lie in 1 to 6 inclusive.
            Assert.InRange(Definition.Value<int>(random, 0), 1, 6);

            // Clearing input 1 leaves no maximum, and the component then outputs nothing.
            Definition.Set(random, 1);
            definition.Solve();
            Assert.Empty(Definition.Values(random, 0));
        }

        [Fact]
        public void Sleep_thread_waits_the_given_milliseconds()
        {
            var definition = new Definition();
            var sleep = definition.Place(new SleepThread_GUI());
            Definition.Set(sleep, 0, true);
            Definition.Set(sleep, 1, 300);

            var watch = Stopwatch.StartNew();
            definition.Solve();

            // With input 0 true and 300 on input 1, the solve itself must take at least 300 ms.
            Assert.True(watch.ElapsedMilliseconds >= 300);
        }

        [Fact]
        public void Switcher_menu_lists_its_units_and_switching_changes_the_inputs_but_keeps_the_wires()
        {
            var definition = new Definition();
            var element = definition.Place(new DefineElement_GUI());
            var stock = definition.Place(new CreateStock_GUI());
            Definition.Wire(element, 0, stock, 0);
            var menu = new ContextMenuStrip();
            element.AppendMenuItems(menu);

            // The switcher adds a Type of Component item whose submenu lists the units. Steel is
            // the starting unit, as the steel input name shows.
            var units = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Type of Component");
            Assert.Equal(new[] { "Steel", "Bamboo" }, units.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal("Cross Ssection", element.Params.Input[0].Name);

            // Clicking Bamboo swaps in five inputs, yet the element's output 0 stays the single
            // source of the stock's input 0.
            units.DropDownItems[1].PerformClick();
            Assert.Equal(new[] { "d0", "d1", "t0", "t1", "nodes" }, element.Params.Input.Select(p => p.Name));
            Assert.Same(element.Params.Output[0], stock.Params.Input[0].Sources.Single());
        }
    }
}
