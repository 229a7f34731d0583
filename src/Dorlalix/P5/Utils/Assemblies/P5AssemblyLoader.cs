using System;
using System.IO;
using System.Reflection;

namespace Dorlalix.P5.Utils.Assemblies
{
    public static class P5AssemblyLoader
    {
        /// <summary>
        /// Loads the assembly file from the program's base folder; throws when it is not there.
        /// </summary>
        public static Assembly Load(string fileName)
        {
            return Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, fileName));
        }
    }
}
