// Stand-in for GH_IO's archive interfaces, written for this project from the plug-in's calls; it
// is not the real GH_IO library. Documents are not saved, so only the two calls exist.
namespace GH_IO.Serialization
{
    public interface GH_IWriter
    {
        void SetString(string item_name, string item_value);
    }

    public interface GH_IReader
    {
        bool TryGetString(string item_name, ref string item_value);
    }
}
