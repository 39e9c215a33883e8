/*
 * Runs the reinforcement learning components through Grasshopper definitions. It covers the cart
 * pole reset, step and render; DQN agents with action choice and replay memory, in current and
 * obsolete versions; and a Monte Carlo tree that is created, simulated and queried for its policy.
 * Agents are built on a solve with Reset true and are only output on a later solve with it false,
 * so the helpers solve twice. Loops feed each solve's new state into the next, and agent networks
 * and memory are read through reflection. Trained weights are saved to a temporary folder and
 * loaded in a second definition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Pug.Agents;
using Pug.Environments;
using Pug.GUI;
using Pug.MCTS;
using Pug.Neural_Networks;
using Rhino.Geometry;
using Tensorflow.NumPy;
using Xunit;

namespace Pug.Tests
{
    public class ReinforcementLearningTests
    {
        /// <summary>
        /// Places a cart pole Create component with Reset true, so the next solve makes a new
        /// environment and state.
        /// </summary>
        static GH_Component CartPole(Definition definition)
        {
            var reset = definition.Place(new CartPole_Create_GUI());
            Definition.Set(reset, 0, true);
            return reset;
        }

        /// <summary>A Create Tree of 30 simulations, not sequence independent, with Reset true.</summary>
        static GH_Component Tree(Definition definition)
        {
            var create = definition.Place(new CreateTree_GUI());
            Definition.Set(create, 0, true);
            Definition.Set(create, 1, 30);
            Definition.Set(create, 2, false);
            return create;
        }

        /// <summary>A DQN Agent of input 4 and output 2 that builds on the next solve.</summary>
        static GH_Component DqnAgent(Definition definition, params object[] hidden)
        {
            var agent = definition.Place(new DQN_CreateAgent_GUI());
            Definition.Set(agent, 0, true);
            Definition.Set(agent, 1, 4);
            Definition.Set(agent, 2, 2);
            Definition.Set(agent, 3, hidden);
            return agent;
        }

        /// <summary>Solves with Reset true, which builds the agent, then with false, which outputs it.</summary>
        static object Built(Definition definition, GH_Component agent)
        {
            definition.Solve();
            Definition.Set(agent, 0, false);
            definition.Solve();
            return Definition.Value<object>(agent, 0);
        }

        /// <summary>
        /// Input 1 is set to 4, matching the four numbers of a cart pole state.
        /// </summary>
        static GH_Component StateTensor(Definition definition)
        {
            var tensor = definition.Place(new TensorConstruct_GUI());
            Definition.Set(tensor, 1, 4);
            return tensor;
        }

        /// <summary>A property of an agent, whose classes are internal to the plug-in.</summary>
        static object Property(object agent, string name) => agent.GetType().GetProperty(name).GetValue(agent);

        /// <summary>The Q values of an agent's network for one state.</summary>
        static float[] Q(object agent, string network, IEnumerable<object> state)
        {
            object net = Property(agent, network);
            // The network property is either a Keras model or an ANN holding one, so both are
            // accepted.
            var model = net as Tensorflow.Keras.Engine.Model ?? ((ANN)net).Model;
            // The state becomes one float row of shape (1, 4), a batch of one, and its Q values
            // come back as a flat array of the two action values.
            return model.predict(np.array(state.Select(Convert.ToSingle).ToArray()).reshape((1, 4))).numpy().ToArray<float>();
        }

        /// <summary>
        /// Index of the larger of two Q values; a tie gives 0.
        /// </summary>
        static int Best(float[] q) => q[1] > q[0] ? 1 : 0;

        /// <summary>
        /// Five solves of a memory with minimum size 3 and target update 2: the model trains from
        /// the third transition on, and the target, which starts as the model, takes its weights
        /// again at the second training.
        /// </summary>
        static void AssertTrainedAndCopied(List<float[]> models, List<float[]> targets)
        {
            // Traced: solves 1 and 2 hold one and two transitions, so the model stays unchanged,
            // and solves 3, 4 and 5 each train it.
            Assert.Equal(new[] { false, false, true, true, true }, Enumerable.Range(1, 5).Select(i => !models[i].SequenceEqual(models[i - 1])));
            // The target equals the model after solves 1 and 2, falls behind at 3, is copied at 4
            // (the second training), and falls behind again at 5.
            Assert.Equal(new[] { true, true, false, true, false }, Enumerable.Range(1, 5).Select(i => targets[i].SequenceEqual(models[i])));
        }

        [Fact]
        public void Reset_env_outputs_the_environment_and_four_state_numbers()
        {
            var definition = new Definition();
            var reset = CartPole(definition);
            definition.Solve();

            Assert.NotNull(Definition.Value<CartPoleEnv>(reset, 0));
            Assert.Equal(4, Definition.Values(reset, 1).Count);
            // Each of the four reset state numbers lies within ±0.05.
            Assert.All(Definition.Values(reset, 1), v => Assert.InRange((double)v, -0.05, 0.05));
            // The helper turns a NumSharp array of doubles into a Tensorflow.NumPy array that can
            // be read as floats.
            Assert.Equal(new[] { 1f, 2f, 3f }, Utilities.Helper.numSharpNDArray_to_sciSharpNDArray(NumSharp.np.array(1.0, 2.0, 3.0)).ToArray<float>());
        }

        [Fact]
        public void Step_pushes_the_cart_right_and_refuses_an_action_past_1()
        {
            var definition = new Definition();
            var reset = CartPole(definition);
            var step = definition.Place(new CartPole_Step_GUI());
            // The step's environment comes from the reset, and action 1 is given directly.
            Definition.Wire(reset, 0, step, 0);
            Definition.Set(step, 1, 1);
            definition.Solve();

            var before = Definition.Values(reset, 1).Cast<double>().ToList();
            var after = Definition.Values(step, 1).Cast<double>().ToList();
            // Position moves by 0.02 times the old velocity, so x = 0.01 with velocity 0.03 gives
            // 0.0106. Velocity grows because action 1 pushes right.
            Assert.Equal(before[0] + 0.02 * before[1], after[0], 6);
            Assert.True(after[1] > before[1]);
            // This first step rewards 1.0 and does not end the episode.
            Assert.Equal(1.0, Definition.Value<double>(step, 2));
            Assert.False(Definition.Value<bool>(step, 3));

            // Action 3 is out of range, so the step reports the error and outputs no state.
            Definition.Set(step, 1, 3);
            definition.Solve();
            Assert.Equal(new[] { "action has to be between 0 and 1" }, Definition.Messages(step, GH_RuntimeMessageLevel.Error));
            Assert.Empty(Definition.Values(step, 1));
        }

        [Fact]
        public void Render_draws_the_cart_outline_and_the_pole_at_the_state_angle()
        {
            var definition = new Definition();
            var reset = CartPole(definition);
            var render = definition.Place(new CartPole_Render_GUI());
            Definition.Wire(reset, 0, render, 0);
            definition.Solve();

            var state = Definition.Values(reset, 1).Cast<double>().ToList();
            var curves = Definition.Values(render, 0).Cast<Curve>().ToList();
            // The cart is a closed polyline of five points, the four corners plus the repeated
            // first one, and its bounding box centre X is the cart position.
            Assert.True(curves[0].TryGetPolyline(out Polyline cart) && cart.IsClosed && cart.Count == 5);
            Assert.Equal(state[0], cart.BoundingBox.Center.X, 6);
            Vector3d pole = curves[1].PointAtEnd - curves[1].PointAtStart;
            Assert.Equal(state[0], curves[1].PointAtStart.X, 6);
            // The pole starts at the cart position, and Atan2(x, y) of its direction gives its
            // angle from the Y axis, which must equal state entry 2.
            Assert.Equal(state[2], Math.Atan2(pole.X, pole.Y), 6);
        }

        [Fact]
        public void Dqn_agent_comes_out_the_solve_after_its_reset_and_refuses_an_activated_last_layer()
        {
            var definition = new Definition();
            var agent = DqnAgent(definition, 16);
            // An input layer of size 4 feeds a 2-unit dense layer with ReLu, and the agent given
            // this as its model warns because its last layer is activated.
            var input = definition.Layer("Input Layer", null, (0, new object[] { 4 }));
            var last = definition.Layer("Dense Layer", input, (1, 2), (2, (int)ActivationType.ReLu));
            var model = definition.Place(new CreateModel2_GUI());
            Definition.Wire(last, 0, model, 0);
            var explicitAgent = definition.Place(new DQN_CreateAgent_GUI());
            Definition.Set(explicitAgent, 0, true);
            Definition.Wire(model, 0, explicitAgent, 4);
            definition.Solve();

            // With Reset true the agent is only built, so this solve outputs nothing.
            Assert.Empty(Definition.Values(agent, 0));
            Assert.Equal(new[] { "The last layer mustn't have an activation function. " }, Definition.Messages(explicitAgent, GH_RuntimeMessageLevel.Warning));

            Definition.Set(agent, 0, false);
            definition.Solve();
            // With hidden size 16, the layers are input 4, dense 16, then dense 2 for the two
            // actions.
            Assert.Equal("DQN Agent -> Layers:Input_1:4,Dense_1:16,Dense_2:2", Definition.Value<Agent>(agent, 0).ToString());
        }

        [Fact]
        public void Choose_action_takes_the_best_action_at_epsilon_0_and_either_at_epsilon_1()
        {
            var definition = new Definition();
            var agent = DqnAgent(definition);
            object dqn = Built(definition, agent);
            var tensor = StateTensor(definition);
            var choose = definition.Place(new DQN_ChooseAction_GUI());
            Definition.Wire(agent, 0, choose, 0);
            Definition.Wire(tensor, 0, choose, 1);
            // At epsilon 0, the choice must equal the best action of the model network for each
            // state.
            Definition.Set(choose, 2, 0.0);

            foreach (var state in new[] { new object[] { 0.1, -0.2, 0.3, -0.4 }, new object[] { -0.1, 0.2, -0.3, 0.4 } })
            {
                Definition.Set(tensor, 0, state);
                definition.Solve();
                Assert.Equal(Best(Q(dqn, "ModelNetwork", state)), Definition.Value<int>(choose, 0));
            }

            // At epsilon 1, both actions must appear over 30 solves.
            Definition.Set(choose, 2, 1.0);
            var actions = new HashSet<int>();
            for (int i = 0; i < 30; i++)
            {
                definition.Solve();
                actions.Add(Definition.Value<int>(choose, 0));
            }
            Assert.Equal(new[] { 0, 1 }, actions.OrderBy(a => a));
        }

        [Fact]
        public void Replay_memory_in_a_cart_pole_loop_stores_trains_updates_the_target_and_saves()
        {
            var definition = new Definition();
            var reset = CartPole(definition);
            var agent = DqnAgent(definition, 8);
            object dqn = Built(definition, agent);
            // The environment is built; from now on it is only passed on.
            var env = Definition.Value<CartPoleEnv>(reset, 0);
            object[] state = Definition.Values(reset, 1).ToArray();
            Definition.Set(reset, 0);
            var tensor = StateTensor(definition);
            var choose = definition.Place(new DQN_ChooseAction_GUI());
            Definition.Wire(agent, 0, choose, 0);
            Definition.Wire(tensor, 0, choose, 1);
            Definition.Set(choose, 2, 0.5);
            var step = definition.Place(new CartPole_Step_GUI());
            // The stored environment object is set directly, so every solve steps that same
            // environment.
            Definition.Set(step, 0, env);
            Definition.Wire(choose, 0, step, 1);
            var newTensor = StateTensor(definition);
            Definition.Wire(step, 1, newTensor, 0);
            var memory = definition.Place(new DQN_ReplayMemory_GUI());
            // Memory inputs 0 to 5 are the agent, state, action, new state, reward and done.
            foreach (var (from, output, input) in new[] { (agent, 0, 0), (tensor, 0, 1), (choose, 0, 2), (newTensor, 0, 3), (step, 2, 4), (step, 3, 5) })
                Definition.Wire(from, output, memory, input);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The remaining settings include the save folder and give the minimum size 3 and
            // target update 2 that AssertTrainedAndCopied expects.
            foreach (var (input, value) in new (int, object)[] { (6, true), (7, true), (8, folder), (9, 2), (10, 3), (14, 2) })
                Definition.Set(memory, input, value);

            var probe = new object[] { 0.1, 0.2, 0.3, 0.4 };
            // Q values for a fixed probe state are recorded before the loop and after each solve,
            // so index i holds them after solve i.
            var models = new List<float[]> { Q(dqn, "ModelNetwork", probe) };
            var targets = new List<float[]> { Q(dqn, "TargetNetwork", probe) };
            for (int i = 1; i <= 5; i++)
            {
                // Each solve starts from the state produced by the previous step.
                Definition.Set(tensor, 0, state);
                definition.Solve();
                state = Definition.Values(step, 1).ToArray();
                models.Add(Q(dqn, "ModelNetwork", probe));
                targets.Add(Q(dqn, "TargetNetwork", probe));
            }

            // The memory outputs the very agent it was given and has stored one transition per
            // solve.
            Assert.Same(dqn, Definition.Value<object>(memory, 0));
            Assert.Equal(5, ((ReplayMemory)Property(dqn, "ReplayMemory")).Length);
            AssertTrainedAndCopied(models, targets);
            var loader = new Definition();
            var loaded = DqnAgent(loader, 8);
            // A fresh agent of the same layers, given the single saved file on input 5, must
            // predict what the trained model did after the fifth solve.
            Definition.Set(loaded, 5, Directory.GetFiles(folder).Single());
            Assert.Equal(models[5], Q(Built(loader, loaded), "ModelNetwork", probe));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Hidden_old_trio_stores_trains_on_done_updates_the_target_and_saves()
        {
            var definition = new Definition();
            var create = definition.Place(new DQN_CreateAgent_GUI_OBSOLETE());
            Definition.Set(create, 0, 4);
            Definition.Set(create, 1, 8);
            Definition.Set(create, 2, 2);
            definition.Solve();
            // The old agent is made on every solve of its component, so it is built once and passed on.
            object agent = Definition.Value<object>(create, 0);
            Definition.Set(create, 0);
            var choose = definition.Place(new DQN_ChooseAction_GUI_OBSOLETE());
            Definition.Set(choose, 0, agent);
            // Epsilon 0 on the old chooser, so its action output 1 must equal the model's best
            // action for the given state.
            Definition.Set(choose, 2, 0.0);
            var memory = definition.Place(new DQN_ReplayMemory_GUI_OBSOLETE());
            // The old memory takes the agent from choose output 0 and the action from output 1,
            // while its state and new state are set by hand.
            Definition.Wire(choose, 0, memory, 0);
            Definition.Wire(choose, 1, memory, 2);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Input 8 names the save file, which the loader later reads as old.hd5 in the folder.
            foreach (var (input, value) in new (int, object)[] { (4, 1.0), (5, true), (6, true), (7, true), (8, "old"), (9, folder), (10, 2), (11, 3), (16, 2) })
                Definition.Set(memory, input, value);
            // A fixed new state used for every transition.
            Definition.Set(memory, 3, 0.5, -0.1, 0.2, -0.2);

            var probe = new object[] { 0.1, 0.2, 0.3, 0.4 };
            var models = new List<float[]> { Q(agent, "ModelNetwork", probe) };
            var targets = new List<float[]> { Q(agent, "TargetNetwork", probe) };
            for (int i = 1; i <= 5; i++)
            {
                // The states differ only in their first number, 0.1 × i.
                var state = new object[] { 0.1 * i, -0.1, 0.2, -0.2 };
                // The best action is worked out before the solve, from the model as it stands
                // then.
                int best = Best(Q(agent, "ModelNetwork", state));
                Definition.Set(choose, 1, state);
                Definition.Set(memory, 1, state);
                definition.Solve();
                Assert.Equal(best, Definition.Value<int>(choose, 1));
                models.Add(Q(agent, "ModelNetwork", probe));
                targets.Add(Q(agent, "TargetNetwork", probe));
            }

            Assert.Same(agent, Definition.Value<object>(memory, 0));
            Assert.Equal(5, ((ReplayMemory_OLD)Property(agent, "ReplayMemory")).Length);
            AssertTrainedAndCopied(models, targets);
            var loader = new Definition();
            var loaded = loader.Place(new DQN_CreateAgent_GUI_OBSOLETE());
            // Inputs 0 to 2 are as for the trained agent, with input 3 the saved file, and the
            // loaded model must match the last recorded values.
            foreach (var (input, value) in new (int, object)[] { (0, 4), (1, 8), (2, 2), (3, Path.Combine(folder, "old.hd5")) })
                Definition.Set(loaded, input, value);
            loader.Solve();
            Assert.Equal(models[5], Q(Definition.Value<object>(loaded, 0), "ModelNetwork", probe));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Create_simulate_and_policy_walk_a_small_tree_to_its_best_state()
        {
            // Two moves of 1 or 2 after a start of 0; the reward of the end state is its sum / 4.
            var definition = new Definition();
            var create = Tree(definition);
            var simulate = definition.Place(new SimulateTree_GUI());
            Definition.Wire(create, 0, simulate, 0);
            var actions = ((Param_Integer)simulate.Params.Input[2]).PersistentData;
            actions.AppendRange(new[] { new GH_Integer(1) }, new GH_Path(0));
            actions.AppendRange(new[] { new GH_Integer(2) }, new GH_Path(1));
            var policy = definition.Place(new TreePolicy_GUI());
            Definition.Wire(simulate, 0, policy, 0);
            definition.Solve();
            // The solve with Reset true outputs no tree; Reset is then set to false so that later
            // solves keep it.
            Assert.Empty(Definition.Values(create, 0));
            Definition.Set(create, 0, false);

            var state = new List<object> { 0 };
            // Runs up to 30 rounds, stopping once simulate output 3 reports true.
            for (int i = 0; i < 30 && !Definition.Values(simulate, 3).Contains(true); i++)
            {
                // A state of three entries, the start and two moves, is an end state. Its reward
                // is the sum over 4, so 0, 2, 2 scores 1.0, the highest possible.
                bool end = state.Count == 3;
                Definition.Set(simulate, 1, state.ToArray());
                Definition.Set(simulate, 3, end);
                Definition.Set(simulate, 4, end ? state.Sum(s => (int)s) / 4.0 : 0.0);
                definition.Solve();
                // The next state is simulate output 1 followed by output 2.
                state = Definition.Values(simulate, 1).Concat(Definition.Values(simulate, 2)).ToList();
            }

            Assert.Equal(new object[] { true }, Definition.Values(simulate, 3));
            // The policy output must be the best end state, 0, 2, 2.
            Assert.Equal(new object[] { 0, 2, 2 }, Definition.Values(policy, 0));

            // A tree that nothing has simulated yet has only its root.
            var unsimulated = new Definition();
            var empty = Tree(unsimulated);
            var root = unsimulated.Place(new TreePolicy_GUI());
            Definition.Wire(empty, 0, root, 0);
            unsimulated.Solve();
            // After the reset solve, a solve with Reset false hands the policy an unsimulated
            // tree, which must give no error and no output.
            Definition.Set(empty, 0, false);
            unsimulated.Solve();
            Assert.Empty(Definition.Messages(root, GH_RuntimeMessageLevel.Error));
            Assert.Empty(Definition.Values(root, 0));
        }

        [Fact]
        public void Replay_memory_batches_nothing_below_its_minimum_and_forgets_the_oldest_past_its_maximum()
        {
            // Minimum 3, maximum 4 and batch size 2, as the checks below bear out.
            var memory = new ReplayMemory(3, 4, 2);
            // Transition i has state i, new state i + 1 and reward i, so the rewards identify the
            // transitions.
            var transitions = Enumerable.Range(0, 5).Select(i => new Transition(np.array(new float[] { i }), np.array(new float[] { i + 1 }), 0, i, false)).ToList();
            memory.Update(transitions[0]);
            memory.Update(transitions[1]);
            // Two transitions are below the minimum of 3, so there is no batch.
            Assert.Null(memory.GetBatch());

            memory.Update(transitions[2]);
            // With three stored, a batch holds 2 distinct transitions.
            Assert.Equal(2, memory.GetBatch().Distinct().Count());

            memory.Update(transitions[3]);
            memory.Update(transitions[4]);
            memory.BatchSize = 10;
            // Five stored with a maximum of 4 drops transition 0, the oldest. A batch size of 10,
            // above the count, returns all four, sorted here by reward to compare.
            Assert.Equal(transitions.Skip(1), memory.GetBatch().OrderBy(t => t.Reward));
        }

        [Fact]
        public void Replay_memory_stores_no_transition_whose_states_do_not_fit_the_network()
        {
            var definition = new Definition();
            var agent = DqnAgent(definition, 8);
            object dqn = Built(definition, agent);
            var memory = definition.Place(new DQN_ReplayMemory_GUI());
            Definition.Wire(agent, 0, memory, 0);
            var values = new List<float> { 1, 2, 3, 4 };
            // The state tensor has 3 values against the network's 4 inputs; the new state has 4.
            foreach (var (input, value) in new (int, object)[] { (1, new Tensor(values.Take(3).ToList(), new List<int> { 3 })), (2, 0), (3, new Tensor(values, new List<int> { 4 })), (4, 1.0), (5, false) })
                Definition.Set(memory, input, value);
            definition.Solve();
            Assert.Equal(new[] { "The input tensor is not compatible with the input shape. " }, Definition.Messages(memory, GH_RuntimeMessageLevel.Warning));

            // Now the state has 4 values in a 2 by 2 shape, which fits the count but not the new
            // state's shape of 4.
            Definition.Set(memory, 1, new Tensor(values, new List<int> { 2, 2 }));
            definition.Solve();
            Assert.Equal(new[] { "State Tensor and New State Tensor have different shapes!" }, Definition.Messages(memory, GH_RuntimeMessageLevel.Warning));
            Assert.Empty(Definition.Values(memory, 0));
            // Neither solve stored anything in the agent's memory.
            Assert.Equal(0, ((ReplayMemory)Property(dqn, "ReplayMemory")).Length);
        }

        [Fact]
        public void Sequence_independent_tree_takes_a_stored_state_in_any_order_for_the_new_node()
        {
            var root = new Node(new List<int>(), null);
            var tree = new Tree(root, 10, true);
            var stored = new Node(new List<int>(), root);
            // States maps a stored state list to its node, and the fresh child is made current as
            // the node just added.
            tree.States.Add(new List<object> { 1, 2, 3 }, stored);
            var fresh = new Node(new List<int>(), root);
            root.Children.Add(fresh);
            tree.CurrentNode = fresh;

            // 1, 2, 2 has the right length but not the same values as 1, 2, 3, and a list of
            // another length and type matches nothing. In both cases the fresh node stays current.
            Assert.False(tree.CheckIfExistingState(new List<object> { 1, 2, 2 }));
            Assert.False(tree.CheckIfExistingState(new List<object> { "a", 1 }));
            Assert.Same(fresh, tree.CurrentNode);
            // 3, 1, 2 holds the same values in another order, so it matches: the stored node
            // becomes current and the fresh child is removed from the root.
            Assert.True(tree.CheckIfExistingState(new List<object> { 3, 1, 2 }));
            Assert.Same(stored, tree.CurrentNode);
            Assert.DoesNotContain(fresh, root.Children);
        }
    }
}
