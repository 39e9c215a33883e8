using System;
using System.Collections.Generic;
using System.Linq;

namespace Pug.MCTS
{
    /// <summary>
    /// Tree node class for MCTS.
    /// </summary>
    public class Node
    {
        /// <summary>
        /// The Q value, which is the highest reward propagated through this node
        /// </summary>
        private double _results;
        /// <summary>
        /// The how many times the current node has been visited.
        /// </summary>
        private int _number_of_visits;
        /// <summary>
        /// One generator for every rollout, so picks made within the same clock tick still differ.
        /// </summary>
        private static readonly System.Random rnd = new System.Random();

        /// <summary>
        /// state of the current node.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public object State { get; set; }
        /// <summary>
        /// Gets or sets the parent of the current node.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public Node Parent { get; set; }
        /// <summary>
        /// Node children list
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public List<Node> Children { get; set; }
        /// <summary>
        /// Gets the Q value, which is the highest reward propagated through this node.
        /// </summary>
        /// <value>
        /// Q value
        /// </value>
        public double Q { get { return this._results; } }
        /// <summary>
        /// Gets how many times the current node has been visited.
        /// </summary>
        /// <value>
        /// visits
        /// </value>
        public double N { get {    return this._number_of_visits;    } }       
        /// <summary>
        /// Actions that have not been taken
        /// </summary>
        /// <value>
        /// The untried actions.
        /// </value>
        public Stack<List<int>> UntriedActions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is terminal node.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is terminal node; otherwise, <c>false</c>.
        /// </value>
        public bool IsTerminalNode { get; set; }

        /// <summary>
        /// Determines whether this instance is fully expanded.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is fully expanded; otherwise, <c>false</c>.
        /// </returns>
        public bool IsFullyExpanded()
        {
            // UntriedActions is always set by the constructors, so this never sees null.
            return this.UntriedActions.Count == 0;           
        }

        /// <summary>
        /// No constructor sets Reward; the constructor's reward argument goes into Q instead.
        /// </summary>
        public double Reward { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="potential_new_states">The potential new states.</param>
        /// <param name="is_terminal">if set to <c>true</c> [is terminal].</param>
        /// <param name="reward">The reward.</param>
        /// <param name="parent">The parent.</param>
        public Node(object state, List<int>[] potential_new_states, bool is_terminal,double reward, Node parent = null)
        {
            this.State = state;
            this.Parent = parent;

            Children = new List<Node>();
            
            this.IsTerminalNode = is_terminal;
            // The initial reward seeds Q, so a later backpropagated result only replaces it when
            // larger.
            this._results = reward;
            this._number_of_visits = 0;
            // The stack pops in reverse of the array: for [a, b, c], Expand yields c, then b, then
            // a.
            this.UntriedActions = new Stack<List<int>>(potential_new_states);

           
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="parent">The parent.</param>
        public Node(List<int> state, Node parent) : this(state, new List<List<int>>().ToArray(),false, 0.0,parent)
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="possible_actions">The possible actions.</param>
        /// <param name="parent">The parent.</param>
        public Node(List<List<int>> possible_actions, Node parent) : this(null, possible_actions.ToArray(), false, 0.0, parent)
        {
   


        }

        /// <summary>
        /// Rollout the poli policy.
        /// </summary>
        /// <param name="possible_moves">The possible moves.</param>
        /// <returns>Next move to be evaluted</returns>
        public List<int> RolloutPolicy(List<List<int>> possible_moves)
        {
            // Uniform pick; an empty list throws, because Next(0) returns 0 and index 0 is out of
            // range.
            return possible_moves[rnd.Next(possible_moves.Count)];
           
        }

        /// <summary>
        /// Gets the weights for an specific children.
        /// </summary>
        /// <param name="c_param">The c parameter.</param>
        /// <returns>Weights of the children</returns>
        public List<double> GetWeights(double c_param = 1.4)
        {
            List<double> weights_ = new List<double>();
            
            foreach (Node node in this.Children)
            {
             
     
                // Exploitation Q/N plus exploration c*sqrt(2 ln(this.N)/child.N). With this.N =
                // 10, child Q = 0.8, N = 2, c = 1.4: 0.4 + 1.4*sqrt(2.303) ≈ 2.52. The 1e-6 guards
                // only the first term; an unvisited child gets +infinity when this.N > 1.
                weights_.Add((node.Q / (node.N + 1e-6)) + c_param * Math.Sqrt((2 * Math.Log(this.N) / node.N)));

                
            }
            return weights_;
        }

        /// <summary>
        /// Gets the weights for an specific children.
        /// </summary>
        /// <param name="c_param">The c parameter.</param>
        /// <returns>Best child of the node</returns>
        public Node BestChild(double c_param = 1.4)
        {
            List<double> weights_ = this.GetWeights(c_param);

            // Empty Children makes Max throw; on ties IndexOf picks the first child with the top
            // weight.
            return this.Children[weights_.IndexOf(weights_.Max())];
        }

        /// <summary>
        /// Gets the untried actions.
        /// </summary>
        /// <returns>Untried actions of a node</returns>
        public Stack<List<int>> GetUntriedActions()
        {
            // Returns the node's own stack, so popping it removes actions from this node.
            return this.UntriedActions;
        }

        /// <summary>
        /// Expands the node with the next untried action.
        /// </summary>
        /// <param name="action">The action taken.</param>
        /// <returns>The new child node</returns>
        public Node Expand(out List<int> action)
        {
           
            // Pop throws on an empty stack, so call only while IsFullyExpanded() is false; the
            // caller applies the returned action.
            action = this.UntriedActions.Pop();
            // The child starts with an empty state and no untried actions, so it reports itself
            // fully expanded.
            Node next_node = new Node(new List<int>(),this);
            Children.Add(next_node);
            return next_node;
        }

        /// <summary>
        /// gets the reward and back propagate it in the tree.
        /// </summary>
        /// <param name="result">The result.</param>
        public void Backpropagate(double result)
        {
            // Each call adds one visit to this node and every ancestor while Q keeps the maximum,
            // not a sum; recursion depth equals the node's depth.
            this._number_of_visits += 1;
            
            this._results = Math.Max(result, this._results);

            if (Parent != null)
            {
                Parent.Backpropagate(result);
            }

        }
    }
}
