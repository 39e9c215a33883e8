/*
 * Checks the tensor construct, deconstruct and reshape components on the twelve values 1 to 12.
 * Construct places a TensorConstruct component fed with those values and a given per-item shape.
 * Each test wires tensors onward, solves once and reads outputs and error messages.
 */
using System.Linq;
using Grasshopper.Kernel;
using Pug.GUI;
using Pug.Neural_Networks;
using Xunit;

namespace Pug.Tests
{
    public class TensorTests
    {
        /// <summary>
        /// Boxed doubles, matching how the components return numbers.
        /// </summary>
        static readonly object[] OneToTwelve = Enumerable.Range(1, 12).Select(i => (object)(double)i).ToArray();

        static GH_Component Construct(Definition definition, params object[] shape)
        {
            var construct = definition.Place(new TensorConstruct_GUI());
            Definition.Set(construct, 0, OneToTwelve);
            Definition.Set(construct, 1, shape);
            return construct;
        }

        [Fact]
        public void Construct_tensor_splits_the_values_into_batch_items_of_the_shape()
        {
            var definition = new Definition();
            var construct = Construct(definition, 2, 3);
            // The 12 values cannot be split into items of 5, so this component must report a shape
            // error.
            var wrong = Construct(definition, 5);
            definition.Solve();

            Assert.Equal("Tensor->BatchDim:2;Shape:2,3;", Definition.Value<Tensor>(construct, 0).ToString());
            Assert.Equal(new[] { "Check input shape. " }, Definition.Messages(wrong, GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Deconstruct_tensor_gives_values_per_batch_item_shape_and_batch_dimension()
        {
            var definition = new Definition();
            var construct = Construct(definition, 3, 2);
            var all = definition.Place(new TensorDeconstruct_GUI());
            Definition.Wire(construct, 0, all, 0);
            var second = definition.Place(new TensorDeconstruct_GUI());
            Definition.Wire(construct, 0, second, 0);
            // Input 1 selects one batch item; index 1 gives the second half, 7 to 12.
            Definition.Set(second, 1, 1);
            var outside = definition.Place(new TensorDeconstruct_GUI());
            Definition.Wire(construct, 0, outside, 0);
            // Index 9 is past the two items of shape 3×2, so the component must report an error.
            Definition.Set(outside, 1, 9);
            definition.Solve();

            var tree = all.Params.Output[0].VolatileData;
            // Without an index, each batch item gets its own branch.
            Assert.Equal(new[] { "{0}", "{1}" }, tree.Paths.Select(p => p.ToString()));
            Assert.Equal(OneToTwelve.Take(6), tree.get_Branch(tree.Paths[0]).Cast<Grasshopper.Kernel.Types.IGH_Goo>().Select(g => g.ScriptVariable()));
            Assert.Equal(new object[] { 3, 2 }, Definition.Values(all, 1));
            Assert.Equal(2, Definition.Value<int>(all, 2));
            Assert.Equal(OneToTwelve.Skip(6), Definition.Values(second, 0));
            Assert.Equal(new[] { "Requested batch exceeds tensor dimension. " }, Definition.Messages(outside, GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Reshape_tensor_keeps_the_values_in_the_new_shape()
        {
            var definition = new Definition();
            var construct = Construct(definition, 2, 3);
            var reshape = definition.Place(new TensorReshape_GUI());
            Definition.Wire(construct, 0, reshape, 0);
            Definition.Set(reshape, 1, 6);
            var deconstruct = definition.Place(new TensorDeconstruct_GUI());
            Definition.Wire(reshape, 0, deconstruct, 0);
            definition.Solve();

            Assert.Equal(new object[] { 6 }, Definition.Values(deconstruct, 1));
            // Reshaping from 2×3 to 6 keeps both items and all twelve values in order.
            Assert.Equal(OneToTwelve, Definition.Values(deconstruct, 0));
            // The source tensor still reports its old shape after the reshape.
            Assert.Equal("Tensor->BatchDim:2;Shape:2,3;", Definition.Value<Tensor>(construct, 0).ToString());
        }
    }
}
