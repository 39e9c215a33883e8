using System;
using System.Drawing;
using Grasshopper.Kernel;

namespace Pug
{
    /// <summary>
    /// Assembly information Grasshopper reads for this plugin: name, icon, description, id, author
    /// and version.
    /// </summary>
    public class Pug : GH_AssemblyInfo
    {
        public override string Name
        {
            get
            {
                // Same text as the "Pug" category the components register under, so the plugin and
                // its tab share one name.
                return "Pug";
            }
        }

        /// <summary>
        /// Gets the assembly icon. This should hold the Plugin icon, meaning it must to be 24x24 pixels large.
        /// </summary>
        public override Bitmap Icon
        {
            get
            {
                return Properties.Resources.Plugin_Symbols_16;
            }
        }

        /// <summary>
        /// Gets the assembly description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "This plugins implements the Machine Learning library Tensorflow.NET in Grasshopper to provide some Machine Learning functionalities. Additional components to analyze problems related to circularity of building materials are included.";
            }
        }

        /// <summary>
        /// Gets the unique ID for this assembly. This id should stay the same between versions of your library.
        /// </summary>
        public override Guid Id
        {
            get
            {
                // Grasshopper identifies the assembly by this id, so a new value makes it look
                // like a different plugin.
                return new Guid("88ffc662-4fb6-49d1-a2a9-e6dac8b8b2f2");
            }
        }

        /// <summary>
        /// Gets the assembly or plugin author name. 
        /// </summary>
        public override string AuthorName
        {
            get
            {
                return "Jane Doe";
            }
        }

        /// <summary>
        /// Gets the assembly contact email address.
        /// </summary>
        public override string AuthorContact
        {
            get
            {
                return "jane.doe@mail.example";
            }
        }

        /// <summary>
        /// Gets the assembly version string.
        /// Overloading this property allows you to alter the default assembly version.
        /// </summary>
        public override string AssemblyVersion
        {
            // Grasshopper reports this string rather than the compiled assembly version, so it has
            // to be raised by hand for each release.
            get { return "1.2.1";  }
        }
    }
}
