/*
 * Stores one step as the states before and after, the chosen action index, a reward value and a
 * done flag; the constructor sets them together, and the properties allow later changes.
 */
using System;

using Tensorflow.NumPy;
using static Tensorflow.NumPy.np;
using Tensorflow;
using static Tensorflow.Binding;

namespace Pug.Utilities
{
	public class Transition_OLD
	{

		public Tensorflow.NumPy.NDArray CurrentState { get; set; }
		public Tensorflow.NumPy.NDArray NewState { get; set; }
		public int Action { get; set; }
		public double Reward { get; set; }
		public bool Done { get; set; }
		public Transition_OLD(NDArray current_state, NDArray new_state, int action, double reward, bool done)
		{
			CurrentState = current_state;
			NewState = new_state;
			Action = action;
			Reward = reward;
			Done = done;
		}
	}
}
