/*
 * Holds one recorded step: the state before and after an action, the action's integer index, the
 * reward it earned, and a flag showing whether the sequence ended there.
 */
using Rhino.Geometry;
using Tensorflow;
using Tensorflow.NumPy;

namespace Pug.Agents
{
    public class Transition
    {
        public Transition(NDArray current_state, NDArray new_state, int action, double reward, bool done)
        {
            CurrentState = current_state;
            NewState = new_state;
            Action = action;
            Reward = reward;
            Done = done;
        }

        public NDArray CurrentState { get; set; }

        public NDArray NewState { get; set; }

        public int Action { get; set; }

        public double Reward { get; set; }

        public bool Done { get; set; }
    }


}
