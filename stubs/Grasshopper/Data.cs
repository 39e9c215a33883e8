// Stand-in for Grasshopper's data trees (Grasshopper.Kernel.Data), written for this project from
// the plug-in's calls; it is not the real Grasshopper library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Data
{
    /// <summary>The address of one branch, such as {0;2}.</summary>
    public class GH_Path : IComparable<GH_Path>
    {
        readonly int[] indices;

        public GH_Path(params int[] args)
        {
            indices = args.Length == 0 ? new[] { 0 } : (int[])args.Clone();
        }

        public int CompareTo(GH_Path other)
        {
            for (int i = 0; i < Math.Min(indices.Length, other.indices.Length); i++)
                if (indices[i] != other.indices[i])
                    return indices[i].CompareTo(other.indices[i]);
            return indices.Length.CompareTo(other.indices.Length);
        }

        public override string ToString() => "{" + string.Join(";", indices) + "}";
    }

    public interface IGH_Structure
    {
        IList<GH_Path> Paths { get; }
        int DataCount { get; }
        IList get_Branch(GH_Path path);
        IEnumerable<IGH_Goo> AllGoo();
    }

    /// <summary>Branches of goo kept in path order.</summary>
    public class GH_Structure<T> : IGH_Structure where T : IGH_Goo
    {
        readonly SortedList<GH_Path, List<T>> branches = new SortedList<GH_Path, List<T>>();

        public IList<GH_Path> Paths => branches.Keys;
        public IList<List<T>> Branches => branches.Values;
        public int DataCount => branches.Values.Sum(b => b.Count);

        public List<T> EnsurePath(GH_Path path)
        {
            if (!branches.TryGetValue(path, out List<T> branch))
            {
                branch = new List<T>();
                branches.Add(path, branch);
            }
            return branch;
        }

        /// <summary>Appends to the last branch, or to {0} while there is none.</summary>
        public void Append(T data)
        {
            Append(data, branches.Count == 0 ? new GH_Path(0) : branches.Keys[branches.Count - 1]);
        }

        public void Append(T data, GH_Path path)
        {
            EnsurePath(path).Add(data);
        }

        public void AppendRange(IEnumerable<T> data)
        {
            foreach (T item in data)
                Append(item);
        }

        public void AppendRange(IEnumerable<T> data, GH_Path path)
        {
            EnsurePath(path).AddRange(data);
        }

        public List<T> get_Branch(GH_Path path)
        {
            return branches.TryGetValue(path, out List<T> branch) ? branch : null;
        }

        IList IGH_Structure.get_Branch(GH_Path path) => get_Branch(path);

        public IEnumerable<T> AllData(bool skipNulls)
        {
            return branches.Values.SelectMany(b => b).Where(x => !skipNulls || x != null);
        }

        public IEnumerable<IGH_Goo> AllGoo() => AllData(false).Cast<IGH_Goo>();

        public void Clear()
        {
            branches.Clear();
        }
    }
}
