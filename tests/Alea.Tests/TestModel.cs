/*
 * Gives the tests a way to load model XML into a fresh Repository and to find packages in it
 * afterwards. Every written file gets its own GUID-named folder under the temp path, so separate
 * tests and separate runs never overwrite each other.
 */
using System;
using System.IO;
using System.Linq;
using EA;

namespace Alea.Tests
{
    /// <summary>Opens a model, written in the EA stand-in's XML form, in a new Repository.</summary>
    internal static class TestModel
    {
        /// <summary>
        /// Writes the XML to a temp file first, because the repository is opened from a file path,
        /// not from a string.
        /// </summary>
        public static Repository Open(string modelXml)
        {
            var repository = new Repository();
            repository.OpenFile(WriteTemp("model.xml", modelXml));
            return repository;
        }

        /// <summary>A new empty folder below the temp folder.</summary>
        public static string NewFolder() =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AleaTests", Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Each call creates a new folder, so two calls with the same fileName give two separate
        /// paths.
        /// </summary>
        public static string WriteTemp(string fileName, string content)
        {
            var path = Path.Combine(NewFolder(), fileName);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// Throws InvalidOperationException when no package has that name; when several do, the
        /// first one in All's traversal order wins.
        /// </summary>
        public static Package Package(Repository repository, string name) =>
            All(repository).First(p => p.Name == name);

        private static System.Collections.Generic.IEnumerable<Package> All(Repository repository)
        {
            // Depth-first walk with an explicit stack; children pushed in order are popped
            // last-first, and the lazy yield lets First stop as soon as it matches.
            var stack = new System.Collections.Generic.Stack<Package>(repository.Models.Cast<Package>());
            while (stack.Count > 0)
            {
                var package = stack.Pop();
                yield return package;
                foreach (Package sub in package.Packages) stack.Push(sub);
            }
        }
    }
}
