using System;
using System.Collections.Generic;
using System.Linq;

namespace Pug.MCTS
{

    /// <summary>
    /// Monte carlo tree search class.
    /// </summary>
    public class Tree
    {
        /// <summary>
        /// Gets or sets the root node of the tree.
        /// </summary>
        /// <value>
        /// The root node.
        /// </value>
        public Node Root { get; set; }

        /// <summary>
        /// Gets or sets the states.
        /// This field contains all the states that have been visited.
        /// </summary>
        /// <value>
        /// The states.
        /// </value>
        public Dictionary<List<object>, Node> States { get; set; }

        /// <summary>
        /// Gets or sets either if a state is sequence dependent, or independent.
        /// By default, sequence independent.
        /// </summary>
        public bool SequenceIndependent { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tree"/> class.
        /// </summary>
        /// <param name="root">The root.</param>
        public Tree(Node root)
        {
            Root = root;
            // CurrentNode is not set by any constructor and stays null until assigned.
            this.CurrentIteration = 0;
            // List keys compare by reference, so a new list with the same entries never matches a
            // stored key; CheckIfExistingState scans the keys instead.
            this.States = new Dictionary<List<object>, Node>();
            SequenceIndependent = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tree"/> class.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="number_of_simulations">The number of simulations.</param>
        public Tree(Node root, int number_of_simulations)
        {
            Root = root;
            this.NumberOfSimulations = number_of_simulations;
            this.CurrentIteration = 0;
            this.RolloutMode = false;
            this.FullyExpanded = false;
            States = new Dictionary<List<object>, Node>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tree"/> class.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="number_of_simulations">The number of simulations.</param>
        /// <param name="sequence_independent">if set to <c>true</c> [sequence independent].</param>
        public Tree(Node root, int number_of_simulations, bool sequence_independent) : this(root, number_of_simulations)
        {
            // Runs the two-argument constructor first, then sets the flag.
            SequenceIndependent = sequence_independent;
        }

        /// <summary>
        /// Gets or sets the current node.
        /// </summary>
        /// <value>
        /// The current node.
        /// </value>
        public Node CurrentNode { get; set; }

        /// <summary>
        /// Gets or sets the current iteration.
        /// </summary>
        /// <value>
        /// The current iteration.
        /// </value>
        public int CurrentIteration { get; set; }

        /// <summary>
        /// Gets or sets the number of simulations.
        /// </summary>
        /// <value>
        /// The number of simulations.
        /// </value>
        public int NumberOfSimulations { get; set; }



        /// <summary>
        /// Gets or sets a value indicating whether [rollout mode].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [rollout mode]; otherwise, <c>false</c>.
        /// </value>
        public bool RolloutMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [fully expanded].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [fully expanded]; otherwise, <c>false</c>.
        /// </value>
        public bool FullyExpanded { get; set; }

        /// <summary>
        /// Checks if existing state.
        /// </summary>
        /// <param name="new_state">The new state.</param>
        /// <returns></returns>
        public bool CheckIfExistingState(List<object> new_state)
        {
            // An empty new_state throws here.
            object first_entry = new_state[0];
            int DummyInt = 0;
            // Only the first entry is tested; if it is not integer text the state counts as new
            // without any comparison, while later non-integer entries make int.Parse throw.
            if (!int.TryParse(first_entry.ToString(),out DummyInt))
            {
                return false;
            }
            var new_list = new_state.Select(x=>int.Parse(x.ToString())).ToList();
           
            foreach (var state in this.States.Keys)
            {
                // Both lists are compared sorted, so order is ignored but duplicates count:
                // [3,1,2] matches [1,2,3], [1,1,2] does not match [1,2,2].
                if (state.Select(x => int.Parse(x.ToString())).ToList().OrderBy(i => i).SequenceEqual(new_list.OrderBy(i => i)))
                {
                    // Needs CurrentNode and its Parent to be set; the new node is detached and the
                    // stored node for the matching state becomes current. The first match ends the
                    // scan.
                    CurrentNode.Parent.Children.Remove(CurrentNode);
                    CurrentNode = States[state];
                    return true;
                }
            }

            // No stored state matched, so CurrentNode is left as it was.
            return false;
        }
    }
}
