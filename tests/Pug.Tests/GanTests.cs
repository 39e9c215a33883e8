/*
 * Builds whole GAN definitions in the test host and solves them. Each definition has a seeded
 * random 16-image tensor, a small convolutional generator chain and a discriminator chain, each
 * turned into a model by CreateModel2_GUI, and a GAN_Train_GUI wired to all three. The tests then
 * read the agent, its two lists of results, its warnings and its saved model files, and feed
 * agents into GAN_Generate_GUI. Several GANs share one document and are all checked after a single
 * Solve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grasshopper.Kernel;
using Pug.GUI;
using Pug.Neural_Networks;
using Xunit;

namespace Pug.Tests
{
    public class GanTests
    {
        /// <summary>
        /// Turns a layer chain into a model component, whose output 0 becomes the generator or
        /// discriminator input of the GAN.
        /// </summary>
        static CreateModel2_GUI Model(Definition d, GH_Component last)
        {
            var model = d.Place(new CreateModel2_GUI());
            Definition.Wire(last, 0, model, 0);
            return model;
        }

        /// <summary>A GAN Agent, run with batch 8 and 3 epochs on 16 images of side x side, with a small convolutional generator and discriminator.</summary>
        static GAN_Train_GUI Gan(Definition d, int side, string path = null, int dense = 1024, int[] disShape = null)
        {
            var x = d.Place(new TensorConstruct_GUI());
            var random = new Random(1);
            // Values come from a seeded generator, so runs repeat. Input 1 gets the per-image
            // shape side, side, 1, so side 8 gives 1024 values for 16 images of 64.
            Definition.Set(x, 0, Enumerable.Range(0, 16 * side * side).Select(i => (object)random.NextDouble()).ToArray());
            Definition.Set(x, 1, side, side, 1);

            var g = d.Layer("Input Layer", null, (0, Definition.List(8)));
            // With the default dense of 1024, the Dense output holds exactly 2 * 2 * 256 values
            // for the Reshape below. A value of 512 makes the mismatch that the last test expects
            // a message for.
            g = d.Layer("Dense Layer", g, (1, dense));
            g = d.Layer("Reshape Layer", g, (1, Definition.List(2, 2, 256)));
            // With padding same and input 3 at (2, 2), as LayerTests traces, each transposed
            // convolution doubles the side from 2 to 4 to 8. The generator therefore yields 8 x 8
            // x 1 images with values in the range of the sigmoid below.
            g = d.Layer("Conv2DTranspose Layer", g, (1, 16), (3, Definition.List(2, 2)), (4, (int)PaddingType.same));
            g = d.Layer("Conv2DTranspose Layer", g, (1, 1), (3, Definition.List(2, 2)), (4, (int)PaddingType.same), (5, (int)ActivationType.Sigmoid));
            // The discriminator takes 8 x 8 x 1 unless disShape replaces it, and ends in one
            // sigmoid unit.
            var dis = d.Layer("Input Layer", null, (0, Definition.List(disShape ?? new[] { 8, 8, 1 })));
            dis = d.Layer("Conv2D Layer", dis, (1, 8), (3, Definition.List(2, 2)));
            dis = d.Layer("LeakyReLU Layer", dis);
            dis = d.Layer("Flatten Layer", dis);
            dis = d.Layer("Dense Layer", dis, (1, 1), (2, (int)ActivationType.Sigmoid));

            var gan = d.Place(new GAN_Train_GUI());
            // Input 0 is true here. The second test sets it false on another GAN, which leaves its
            // Generate component without a trained network.
            Definition.Set(gan, 0, true);
            Definition.Wire(x, 0, gan, 1);
            Definition.Wire(Model(d, g), 0, gan, 2);
            Definition.Wire(Model(d, dis), 0, gan, 3);
            // Without a path, input 4 stays unset. The first test passes a temporary folder and
            // expects Generator_Model.hd5 in it.
            if (path != null)
                Definition.Set(gan, 4, path);
            // A batch of 8 splits the 16 images into two batches per epoch.
            Definition.Set(gan, 5, 8);
            Definition.Set(gan, 6, 3);
            return gan;
        }

        static GAN_Generate_GUI Generate(Definition d, GAN_Train_GUI gan, int size)
        {
            var generate = d.Place(new GAN_Generate_GUI());
            Definition.Wire(gan, 0, generate, 0);
            // The latent vector is size copies of 0.5. Only a size equal to the generator's Input
            // Layer, 8, gives an image.
            Definition.Set(generate, 1, new Tensor(Enumerable.Repeat(0.5f, size).ToList(), new List<int> { size }));
            return generate;
        }

        [Fact]
        public void Gan_agent_trains_three_epochs_and_saves_the_generator()
        {
            // A fresh folder under the temp path, removed with all its contents in the finally
            // block even when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "pug_gan_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var d = new Definition();
                var gan = Gan(d, 8, dir);
                d.Solve();

                Assert.Empty(Definition.Messages(gan, GH_RuntimeMessageLevel.Warning));
                Assert.IsType<Agents.GANAgent>(Definition.Value<object>(gan, 0));
                // Outputs 1 and 2 each hold three values, matching the three epochs that Gan sets.
                Assert.Equal(3, Definition.Values(gan, 1).Count);
                Assert.Equal(3, Definition.Values(gan, 2).Count);
                Assert.True(File.Exists(Path.Combine(dir, "Generator_Model.hd5")));

                var agent = Definition.Value<Agents.GANAgent>(gan, 0);
                agent.Save(Path.Combine(dir, "new"));
                Assert.True(File.Exists(Path.Combine(dir, "new", "Generator_Model.hd5")));
                List<double> generator = new List<double>(), discriminator = new List<double>();
                var images = new Tensor(Enumerable.Repeat(0.5f, 16 * 64).ToList(), new List<int> { 8, 8, 1 });
                // With keep_all_models, saving to gan.hd5 afterwards is checked through the
                // numbered files gan_1.hd5 and gan_2.hd5 rather than one file.
                agent.Train(images.Array, ref generator, ref discriminator, 8, 2, keep_all_models: true);
                agent.Save(Path.Combine(dir, "gan.hd5"));
                Assert.True(File.Exists(Path.Combine(dir, "gan_1.hd5")) && File.Exists(Path.Combine(dir, "gan_2.hd5")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Generate_gives_an_image_from_a_latent_vector_of_latent_dim_only_after_training()
        {
            var d = new Definition();
            var gan = Gan(d, 8);
            var image = Generate(d, gan, 8);
            // A vector of 5 against the latent size of 8 must give a warning and no image.
            var wrong = Generate(d, gan, 5);
            var untrained = Gan(d, 8);
            Definition.Set(untrained, 0, false);
            var early = Generate(d, untrained, 8);
            d.Solve();

            Assert.Equal(new[] { 8, 8, 1 }, Definition.Value<Tensor>(image, 0).Shape);
            Assert.Empty(Definition.Values(wrong, 0));
            Assert.Equal(new[] { "Size of input tensor must match Latent Dim of GAN" }, Definition.Messages(wrong, GH_RuntimeMessageLevel.Warning));
            Assert.Equal(new[] { "No trained ANN detected." }, Definition.Messages(early, GH_RuntimeMessageLevel.Warning));
        }

        [Fact]
        public void Unfit_images_or_networks_give_messages_instead_of_an_agent()
        {
            var d = new Definition();
            // A side of 6 is not a multiple of 4, the factor by which the generator's two
            // doublings grow its 2 x 2 start.
            var side6 = Gan(d, 6);
            var dense = Gan(d, 8, dense: 512);
            // 4 x 16 x 1 holds the same 64 values as the 8 x 8 images but not their shape, so only
            // a shape check can catch it.
            var shape = Gan(d, 8, disShape: new[] { 4, 16, 1 });
            d.Solve();

            Assert.Equal(new[] { "The width and height of the image must be a multiple of 4. " }, Definition.Messages(side6, GH_RuntimeMessageLevel.Warning));
            Assert.Equal(new[] { "The size of the first dense layer is wrong. Check Generator. " }, Definition.Messages(dense, GH_RuntimeMessageLevel.Warning));
            Assert.Equal(new[] { "The input tensor is not compatible with the input shape. Check Discriminator. " }, Definition.Messages(shape, GH_RuntimeMessageLevel.Warning));
            Assert.All(new[] { side6, dense, shape }, gan => Assert.Empty(Definition.Values(gan, 0)));
        }
    }
}
