/*
 * Steps through culm and member pairs, trying to place the current member on the current culm and
 * returning an integer state after each step. MembersFound[culm, member] holds 1 for a placed
 * pair, and the structure is complete once every member has a 1 under some culm. find_next_state
 * either takes the best-scored offset for the current pair into TSplit, or advances with
 * switch_to_next_culm and tries again. Move counts steps against MaxMoves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class StructureEnv
    {
        public int MaxMoves { get; set; }
        public List<Culm> Culms { get; set; }
        public List<Member> Members { get; set; }
        public List<Solution> Solutions { get; set; }
        public int Move { get; set; }
        public int[,] MembersFound { get; set; }
        public int CurrentCulm { get; set; }
        public int CurrentMember { get; set; }
        public double TSplit { get; set; }

        public StructureEnv(List<Culm> culms, List<Member> members, int max_moves)
        {
            this.Culms = culms;
            this.Members = members;
            this.MaxMoves = max_moves;
            this.Solutions = new List<Solution>();
            // Move, CurrentCulm and CurrentMember start at 0, and so does every flag in
            // MembersFound.
            this.MembersFound = new int[culms.Count, members.Count];
        }

        private bool structure_complete()
        {
            for (int i = 0; i < this.Members.Count; i++)
            {
                bool found = false;
                for (int j = 0; j < this.Culms.Count; j++)
                {
                    if (this.MembersFound[j, i] == 1)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The state starts with [CurrentMember, CurrentCulm] when an offset was chosen, or [0, 0]
        /// when done, then lists each member's culm ID plus one, with 0 for unplaced members.
        /// </summary>
        public List<int> find_next_state(ref bool done, ref double reward)
        {
            List<int> results = new List<int>();

            // find all options on how next element can be cut:
            if (structure_complete())
            {
                // everything is already found and fits
                results = extend_current_state(new List<int>() {0, 0});
                done = true;
                int used = this.Culms.Where(x => x.Available.Count > 0 && x.Length == x.Available[0].Length).ToList()
                    .Count;
            }
            else
            {
                var tlist = Culms[CurrentCulm].Check(Members[CurrentMember]);
                var offsets = tlist.Select(x => x.Key).ToList();
                var split_list = tlist.Select(x => x.Value).ToList();

                // A pair is taken only if it is still unplaced, has a valid offset and moves
                // remain.
                if (offsets.Count > 0 && this.Move < MaxMoves && MembersFound[CurrentCulm, CurrentMember] == 0)
                {
                    done = false;
                    // IndexOf returns the first maximum, so scores [0.2, 0.9, 0.9] select index 1;
                    // the highest score is the offset nearest a culm end.
                    int index = split_list.IndexOf(split_list.Max());
                    this.TSplit = offsets[index];
                    results = this.extend_current_state(new List<int>() { CurrentMember, CurrentCulm });
                    done = false;
                }
                // go to next culm
                else if (this.Move < MaxMoves)
                {
                    switch_to_next_culm();
                    // The recursion ends: each switch adds at least one to Move, and this branch
                    // needs Move below MaxMoves.
                    results = find_next_state(ref done, ref reward);
                }
                else // this is for the flags that max moves are achived
                {
                    // Moves are used up, so the episode ends with whatever placements exist.
                    results = this.extend_current_state(new List<int>() {0, 0});
                    done = true;
                    int counter = 0;
                    for (int i = 0; i < this.Members.Count; i++)
                    {
                        bool found = false;
                        for (int j = 0; j < this.Culms.Count; j++)
                        {
                            if (this.MembersFound[j, i] == 1)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            counter += 1;
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// If the current pair is found, advances the member, wrapping, to the next unfound one for
        /// this culm and restarts at culm 0. Otherwise moves to the next culm cyclically, and from
        /// the last culm on to the next member, wrapping. Each step counts as a move.
        /// </summary>
        public void switch_to_next_culm()
        {
            if (this.MembersFound[CurrentCulm, CurrentMember] == 1)
            {
                while (this.MembersFound[CurrentCulm, CurrentMember % this.Members.Count] == 1)
                {
                    this.CurrentMember = (this.CurrentMember + 1) % this.Members.Count;
                    this.Move += 1;
                    // Returning here leaves CurrentCulm unchanged.
                    if (this.Move >= this.MaxMoves)
                    {
                        return;
                    }
                }

                this.CurrentMember = this.CurrentMember % (this.Members.Count);
                this.CurrentCulm = 0;
            }
            else
            {
                // After the last culm the next member is taken, so each member is tried against
                // every culm in turn.
                if (CurrentCulm == this.Culms.Count - 1)
                {
                    this.CurrentMember = (this.CurrentMember + 1) % this.Members.Count;
                }
                this.CurrentCulm = (this.CurrentCulm + 1) % this.Culms.Count;
                this.Move += 1;
            }
        }

        /// <summary>
        /// Appends each member's culm number to the given list and returns that same list.
        /// </summary>
        private List<int> extend_current_state(List<int> current_state)
        {
            List<int> culm_found =
                Members.Select(member => member.GetCulm(this.Solutions)).ToList();
            current_state.AddRange(culm_found);
            return current_state;
        }
    }
}
