// Stand-in for TensorFlow.NET written for this project, not the real library.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tensorflow.Gradients
{
    /// <summary>
    /// While a tape is open, eager ops whose inputs lead to a trainable variable record how to
    /// pass gradients back. gradient() walks that record from the target to the variables.
    /// </summary>
    public class GradientTape : IDisposable
    {
        internal static int recording;
        private static int stamp;
        private bool open;

        internal GradientTape()
        {
            recording++;
            open = true;
        }

        /// <summary>
        /// Gradients only reach variables that are listed in sources. There is no watch method for
        /// plain tensors, unlike TensorFlow's tape.
        /// </summary>
        public Tensor[] gradient(Tensor target, IEnumerable<IVariableV1> sources)
        {
            var vars = sources.Cast<ResourceVariable>().ToList();
            var order = new List<Tensor>();
            stamp++;
            Visit(target, order);
            foreach (var t in order)
                t.needs = (t.variable != null && vars.Contains(t.variable))
                    || (t.inputs != null && t.inputs.Any(p => p != null && p.needs));

            var result = new Tensor[vars.Count];
            if (target.needs)
            {
                var seed = target.Grad;
                for (int i = 0; i < seed.Length; i++)
                    seed[i] = 1f;
                for (int i = order.Count - 1; i >= 0; i--)
                {
                    var t = order[i];
                    if (t.back != null && t.needs && t.grad != null)
                        t.back(t.grad);
                }
                foreach (var t in order)
                {
                    if (t.variable == null || t.grad == null)
                        continue;
                    int k = vars.IndexOf(t.variable);
                    if (k < 0)
                        continue;
                    if (result[k] == null)
                        result[k] = new Tensor((float[])t.grad.Clone(), t.dimsArr);
                    else
                        for (int i = 0; i < t.grad.Length; i++)
                            result[k].data[i] += t.grad[i];
                }
            }
            foreach (var t in order)
            {
                t.grad = null;
                t.needs = false;
            }
            return result;
        }

        private static void Visit(Tensor t, List<Tensor> order)
        {
            if (t.mark == stamp)
                return;
            t.mark = stamp;
            if (t.inputs != null)
                foreach (var p in t.inputs)
                    if (p != null && p.Tracked)
                        Visit(p, order);
            order.Add(t);
        }

        public void Dispose()
        {
            if (open)
                recording--;
            open = false;
        }
    }
}
