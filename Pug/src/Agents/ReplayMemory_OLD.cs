/*
 * Keeps experience as Transition_OLD records in two forms. The sized constructor sets up a bounded
 * first-in, first-out transition list sampled by GetBatch, and the parameterless constructor sets
 * up per-step state, action and reward histories. Length gives the larger of the transition count
 * and the reward count.
 */
using Pug.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Tensorflow.NumPy;

namespace Pug.Agents
{
    public class ReplayMemory_OLD 
    {
        private List<Transition_OLD> memory;

        /// <summary>
        /// For policy gradients agents
        /// </summary>
        public List<float> ActionProbsHistory;
        public List<float> CriticValuesHistory;
        public List<float> RewardsHistory;
        public List<NDArray> States;
        public List<int> Actions;
        public int MinSize { get; set; }
        public int MaxSize { get; set; }
        public int BatchSize { get; set; }

        /// <summary>
        /// Stores missing under the chosen constructor count as zero.
        /// </summary>
        public int Length => Math.Max(memory==null?0:memory.Count, RewardsHistory == null?0:RewardsHistory.Count);
        public ReplayMemory_OLD(int min_size, int max_size, int batch_size)
        {
            MinSize = min_size;
            MaxSize = max_size;
            BatchSize = batch_size;

            memory = new List<Transition_OLD>();
        }

        public ReplayMemory_OLD()
        {
            ActionProbsHistory = new List<float>();
            CriticValuesHistory = new List<float>();
            RewardsHistory = new List<float>();
            States = new List<NDArray>();
            Actions = new List<int>();
        }

        public void Update(Transition_OLD experience)
        {
            // At MaxSize the oldest entry is removed first, keeping the list from growing past
            // MaxSize.
            if (memory.Count == MaxSize)
            {
                memory.RemoveAt(0);
            }

            memory.Add(experience);
        }

        public void Update(NDArray state, int action, float reward)
        {
            // The three lists grow together, one entry per step, so index i refers to the same
            // step in each.
            States.Add(state);
            Actions.Add(action);
            RewardsHistory.Add(reward);
        }

        public Transition_OLD[] GetBatch()
        {
            //Skip regardless
            if (memory.Count < MinSize) return null; 
            
            //Generate index
            List<int> indexes = new List<int>();
            for (int i = 0; i < memory.Count; i++) indexes.Add(i);

            // The generator is reseeded from the clock on every call.
            Random rand = new Random((int)DateTime.Now.Ticks);
            List<int> batch_idxs = new List<int>();

            // Sampling is without replacement and stops early when fewer than BatchSize
            // transitions are stored: with 10 stored and BatchSize 32, ten are returned.
            for (int i = 0; i < BatchSize && indexes.Count > 0; i++)
            {
                var idx = rand.Next(0, indexes.Count);
                batch_idxs.Add(indexes[idx]);
                indexes.RemoveAt(idx);
            }

            var new_memory = new Transition_OLD[batch_idxs.Count];
            for (int i = 0; i < batch_idxs.Count; i ++)
            {
                new_memory[i] = memory[batch_idxs[i]];
            }

            return new_memory; 
        }

    }


}
