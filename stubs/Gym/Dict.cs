// Stand-in for Gym.NET written for this project, not the real library.
using System.Collections.Generic;

namespace Gym.Collections
{
    /// <summary>The info dictionary that an environment's Step returns.</summary>
    public class Dict : Dictionary<string, object>
    {
    }
}
