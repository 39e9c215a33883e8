/*
 * Drives one step of a Monte Carlo tree search whose states are evaluated outside the component.
 * Each solve records the incoming state, untried actions, terminal flag and reward on the tree's
 * current node, unless a sequence-independent tree already knows the state. It then moves the
 * search until it picks one action. It outputs that action with its parent's state for the next
 * evaluation, plus a flag once the simulation count is reached. The tree's CurrentNode must be set
 * before the first solve.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Pug.MCTS;
using Pug.Utilities;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System.Linq;
using Pug.Environments;

namespace Pug.GUI
{
    public class SimulateTree_GUI : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the SimulateTree_GUI class.
        /// </summary>
        public SimulateTree_GUI() : base("Simulate Tree", "STree",
              "Simulate MCTS Tree",
              "Pug", "4. MCTS")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Tree", "Tree", "MCTS", GH_ParamAccess.item);
            pManager.AddIntegerParameter("S", "State", "State", GH_ParamAccess.list);
            pManager.AddIntegerParameter("A", "Actions", "Possible actions", GH_ParamAccess.tree);
            pManager.AddBooleanParameter("T", "Terminal State", "Terminal State", GH_ParamAccess.item);
            pManager.AddNumberParameter("R", "Reward", "Add reward in case of terminal state", GH_ParamAccess.item);
            // The terminal flag and reward may be left unconnected, in which case the defaults
            // false and 0.0 set in SolveInstance stay.
            pManager[3].Optional = true;
            pManager[4].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Tree", "Tree", "MCTS", GH_ParamAccess.item);
            pManager.AddIntegerParameter("PS", "Parent State", "State", GH_ParamAccess.list);
            pManager.AddIntegerParameter("A", "Action", "Selected action", GH_ParamAccess.list);
            pManager.AddBooleanParameter("D", "done", "Tree simulation completed", GH_ParamAccess.list);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Tree _mcts = null;
            if (!DA.GetData(0, ref _mcts)) { return; }


            List<object> _state = new List<object>();
            DA.GetDataList(1, _state);


            // Node fields are overwritten on every solve unless the tree is sequence independent
            // and CheckIfExistingState reports the state as known.
            if (_mcts.SequenceIndependent == false || _mcts.CheckIfExistingState(_state) == false)
            {
                _mcts.CurrentNode.State = _state;
                GH_Structure<GH_Integer> _untriedActions = new GH_Structure<GH_Integer>();
                DA.GetDataTree(2, out _untriedActions);
                _mcts.CurrentNode.UntriedActions = ToNestedList(_untriedActions);
                bool _isTerminal = false;
                DA.GetData(3, ref _isTerminal);
                _mcts.CurrentNode.IsTerminalNode = _isTerminal;
                double _reward = 0.0;
                DA.GetData(4, ref _reward);
                _mcts.CurrentNode.Reward = _reward;

                if (_mcts.SequenceIndependent)
                {
                    _mcts.States.Add(_state, _mcts.CurrentNode);
                }


            }
            else
            {
                // A known state skips the rollout, so the loop below expands or descends instead,
                // unless the current node is terminal.
                _mcts.RolloutMode = false;
            }



            List<int> selected_action = new List<int>();

            // Each branch that moves the search increments CurrentIteration. The rollout and
            // expand branches break after one move, so a solve returns one action to evaluate,
            // while descents by BestChild keep looping.
            while (_mcts.CurrentIteration < _mcts.NumberOfSimulations)
            {
                // A terminal node backpropagates its stored reward and resets to the root without
                // counting an iteration, then falls through to the checks below in the same pass.
                if (_mcts.CurrentNode.IsTerminalNode)
                {
                    _mcts.CurrentNode.Backpropagate(_mcts.CurrentNode.Reward);
                    _mcts.CurrentNode = _mcts.Root;
                    _mcts.RolloutMode = false;
                }
                if (_mcts.RolloutMode)
                {

                    List<List<int>> _Actions = _mcts.CurrentNode.GetUntriedActions().ToList();
                    selected_action = _mcts.CurrentNode.RolloutPolicy(_Actions);
                    // The child starts with an empty list, and its state and actions are filled in
                    // by the next solve.
                    Node childNode = new Node(new List<List<int>>(), _mcts.CurrentNode);
                    _mcts.CurrentNode.Children.Add(childNode);
                    // List<int> compares by reference, so this removes the entry only when
                    // RolloutPolicy returns that same list object.
                    _Actions.Remove(selected_action);
                    // A Stack built from an array pushes in order, so the last entry is popped
                    // first: [[0],[1],[2]] pops [2] first.
                    _mcts.CurrentNode.UntriedActions = new Stack<List<int>>((_Actions.ToArray()));
                    _mcts.CurrentNode = childNode;
                    _mcts.CurrentIteration++;
                    break;
                }
                else if (_mcts.CurrentNode.IsFullyExpanded() == false)
                {
                    _mcts.CurrentNode = _mcts.CurrentNode.Expand(out selected_action);
                    _mcts.CurrentIteration++;
                    _mcts.RolloutMode = true;
                    break;
                }
                else
                {
                    _mcts.CurrentNode = _mcts.CurrentNode.BestChild(1.4);
                    _mcts.CurrentIteration++;
                }
            }

            DA.SetData(0, _mcts);
            // After the rollout branch, CurrentNode is the new child, so its parent is the node
            // whose state this solve recorded. That State must be a List<object> for this cast.
            List<object> Parent_State = (List<object>)_mcts.CurrentNode.Parent.State;
            DA.SetDataList(1, Parent_State);
            DA.SetDataList(2, selected_action);
            // For example, with 3 simulations the flag turns true once the third counted move
            // brings CurrentIteration to 3.
            DA.SetData(3, _mcts.CurrentIteration >= _mcts.NumberOfSimulations);


        }

        Stack<List<int>> ToNestedList(GH_Structure<GH_Integer> gh_tree)
        {
            List<List<int>> ret = new List<List<int>>();

            foreach (List<GH_Integer> branch in gh_tree.Branches)
            {
                ret.Add(branch.Select(x => x.Value).ToList());
            }
            return new Stack<List<int>>((ret.ToArray()));
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Plugin_Symbols_222_8;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("cece0b67-8ff5-4151-9801-8f942c3f0215"); }
        }
    }
}
