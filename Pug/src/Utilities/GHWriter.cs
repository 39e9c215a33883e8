/*
 * Sends Console output to the Rhino command line. The first access to GHWriter runs its static
 * constructor, which installs a TFWriter as Console.Out. TFWriter forwards each write to Rhino and
 * to an optional inner writer, and it records completed lines.
 */
namespace Pug.Utilities
{
    public static class GHWriter
    {
        public static bool Activate;
        static TFWriter writer = null;

        static GHWriter()
        {
            // The inner writer handed to TFWriter is null here, so output goes only to Rhino.
            Tensorflow.Binding.tf_output_redirect = null;
            writer = new TFWriter(Tensorflow.Binding.tf_output_redirect);
            System.Console.SetOut(writer);
        }
    }

    public class TFWriter : System.IO.TextWriter
    {
        System.IO.TextWriter original;
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();

        public TFWriter(System.IO.TextWriter original)
        {
            this.original = original;
        }

        public override System.Text.Encoding Encoding { get { return System.Text.Encoding.Default; } }
        /// <summary>
        /// Only WriteLine adds to lines; text written through Write does not appear in GetLines.
        /// </summary>
        public override void WriteLine(string value)
        {
            lines.Add(value);
            original?.WriteLine(value);
            Rhino.RhinoApp.WriteLine(value);
        }

        public override void Write(string value)
        {
            original?.Write(value);
            Rhino.RhinoApp.Write(value);
        }

        public override void Write(char value)
        {
            Write(value.ToString());
        }

        public string[] GetLines()
        {
            return lines.ToArray();
        }
    }
}
