/*
 * Models a bamboo culm as a length with node positions and a list of free intervals, and works out
 * where a member can be cut from it. Check takes candidate offsets from windows around the nodes.
 * It keeps those where every member point lands near some node and the member sits inside one free
 * interval, and scores each by how far off-centre it is. ExtractSolution cuts at a chosen offset,
 * puts a copy culm holding the piece into a Solution, and replaces this culm's free intervals with
 * what is left on either side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Culm : IGrassPug
    {
        public int ID { get; set; }
        public int D1 { get; set; }
        public int D2 { get; set; }
        public int T1 { get; set; }
        public int T2 { get; set; }
        public List<int> Nodes { get; set; }
        public int Length { get; set; }
        public List<Interval> Available { get; set; }
        public bool Used { get; set; }

        public Culm(int id, int d1, int d2, int t1, int t2, List<int> nodes)
        {
            this.ID = id;
            this.D1 = d1;
            this.D2 = d2;
            this.T1 = t1;
            this.T2 = t2;
            // Nodes are shifted by t1, and Length adds t1 and t2 past the last raw node; e.g. raw
            // nodes [0, 30, 60, 90] with t1 = 5 and t2 = 5 give Nodes [5, 35, 65, 95] and Length
            // 100.
            this.Nodes = nodes.Select(n => n + t1).ToList();
            this.Length = nodes[nodes.Count - 1] + t1 + t2;
            this.Available = new List<Interval>() { new Interval(0, this.Length) };
            this.Used = false;
        }

        /// <summary>
        /// The chained call shifts other.Nodes a second time, so the body overwrites Nodes, Length,
        /// Available and Used with other's values; the copy then refers to the same Nodes and
        /// Available lists as other.
        /// </summary>
        public Culm(Culm other) : this(other.ID, other.D1, other.D2, other.T1, other.T2, other.Nodes)
        {
            this.Nodes = other.Nodes;
            this.Length = other.Length;
            this.Available = other.Available;
            this.Used = other.Used;
        }

        public List<KeyValuePair<int, double>> Check(Member member)
        {
            List<KeyValuePair<int, double>> t_list = new List<KeyValuePair<int, double>>();
            // Row i, column j is the window in which member point i may fall around node j: S0[i]
            // before the node to S1[i] after it.
            Interval[,] target_space = new Interval[member.S.Count, this.Nodes.Count];
            for (int i = 0; i < member.S.Count; i++)
            {
                for (int j = 0; j < this.Nodes.Count; j++)
                {
                    target_space[i, j] = new Interval(this.Nodes[j] - member.S0[i], this.Nodes[j] + member.S1[i]);
                }
            }

            // Candidates come only from the windows of member points 0 and 1, so a member needs at
            // least two points; the same offset can be added more than once.
            List<int> offsets = new List<int>();
            for (int i = 0; i < this.Nodes.Count; i++)
            {
                offsets.AddRange(Enumerable.Range(
                    target_space[1, i].T1,
                    target_space[1, i].T2 - target_space[1, i].T1));
                offsets.AddRange(Enumerable.Range(
                    target_space[0, i].T1,
                    target_space[0, i].T2 - target_space[0, i].T1 + 1));
            }
            offsets.Sort();

            // Each remaining offset is kept only if every shifted point S[i] + t lies in some
            // window of row i.
            foreach (int t in offsets.Where(t => t <= this.Length - member.S[member.S.Count - 1]).ToList())
            {
                if (Enumerable.Range(0, member.S.Count)
                    .Select(i => Contained(member.S[i] + t,
                        Enumerable.Range(0, this.Nodes.Count)
                            .Select(j => target_space[i, j]).ToList()))
                    .All(x => x == true))
                {
                    foreach (Interval interval in this.Available)
                    {
                        // The first and last shifted points must share one free interval; the
                        // offset is added once per interval that satisfies this.
                        if (interval.Contains(member.S[0] + t) && interval.Contains(member.S[member.S.Count - 1] + t))
                        {
                            // The score is 0 when the member is centred in the culm's slack and 1
                            // at either end; e.g. Length 100, member length 40 and t = 10 give 2 *
                            // (50 / 60 - 0.5) ≈ 0.667.
                            double split = 2 * (Math.Max(t, this.Length - member.Length - t) /
                                            (this.Length - member.Length) - 0.5);
                            t_list.Add(new KeyValuePair<int, double>(t, split));
                        }
                    }
                }
            }
            return t_list;
        }

        public Tuple<Solution, double> ExtractSolution(int t0, Member member)
        {
            if (t0 + member.Length > this.Length)
            {
                return null;
            }

            // left is the last node at or before t0 and right the first node at or after the
            // member's end; the 0.05 nudges make the counts exact for whole-number positions, and
            // a node is needed on each side for the indexing below.
            var left = BisecLeft(this.Nodes, t0 + 0.05) - 1;
            var right = BisecRight(this.Nodes, t0 + member.Length - 0.05);
            Culm culm = new Culm(this);
            // The piece runs from 5 before node left to 5 after node right; with Nodes [5, 35, 65,
            // 95], t0 = 20 and member length 40, left = 0, right = 2 and the piece is [0, 70].
            culm.Available = new List<Interval>() { new Interval(Nodes[left] - 5, Nodes[right] + 5) };
            Solution solution = new Solution(culm, member.ID, t0);
            double ratio = 0;

            List<Interval> available_temp = new List<Interval>();
            foreach (var interval in this.Available)
            {
                if (!interval.Contains(t0))
                {
                    available_temp.Add(interval);
                }
                else
                {
                    // i is the first node after the interval's start and j the last node before
                    // its end; a side is kept only when more than one node index separates it from
                    // the cut.
                    var i = BisecRight(this.Nodes, interval.T1);
                    var j = BisecLeft(this.Nodes, interval.T2) - 1;
                    if (left - i > 1)
                    {
                        available_temp.Add(new Interval(this.Nodes[i] - 5, this.Nodes[left - 1] + 5));
                    }
                    if (j - right > 1)
                    {
                        available_temp.Add(new Interval(this.Nodes[right + 1] - 5, this.Nodes[j] + 5));
                    }
                    // Continuing the example with Available [0, 100]: i = 0 and j = 3 leave no
                    // remainder, so Available becomes empty and the ratio is 70 / 100 = 0.7; if no
                    // interval holds t0 the ratio stays 0.
                    ratio = culm.Available[0].Length / interval.Length;
                }
            }

            this.Available = available_temp;
            return Tuple.Create(solution, ratio);
        }

        private static bool Contained(int a, List<Interval> interval_list)
        {
            foreach (Interval inter in interval_list)
            {
                if (inter.Contains(a))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts entries below t, which for a sorted list is the insertion index before equal
        /// entries.
        /// </summary>
        private static int BisecLeft(List<int> list, double t)
        {
            int counter = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] < t)
                {
                    counter += 1;
                }
            }
            return counter;
        }

        /// <summary>
        /// Counts entries at or below t, the insertion index after equal entries.
        /// </summary>
        private static int BisecRight(List<int> list, double t)
        {
            int counter = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] <= t)
                {
                    counter += 1;
                }
            }
            return counter;
        }
    }
}
