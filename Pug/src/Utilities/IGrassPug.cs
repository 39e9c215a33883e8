namespace Pug.Utilities
{
    /// <summary>
    /// Marks every value the plug-in passes between its components, so GH_Pug and Param_Pug can
    /// carry it.
    /// </summary>
    public interface IGrassPug
    {
    }
}
