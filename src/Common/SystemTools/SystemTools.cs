/*
 * Small static helpers shared by the use cases: the owner window for dialogs, the temp folder,
 * folder creation and file deletion, XML serialization of an object to a file, this assembly's
 * folder, its embedded text resources, and brace trimming of GUID strings. None of them keeps
 * state. FileHandling.SaveToFile relies on FileSystemTools to create the target folder before it
 * opens the writer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Alea.Common.SystemTools
{
    public abstract class ProcessTools
    {
        /// <summary>The window of the program that loaded the add-in, as the owner of the add-in's dialogs.</summary>
        public static IWin32Window GetMainWindow()
        {
            // MainWindowHandle is zero when the process has no visible main window. In that case
            // null is returned, and a dialog shown with a null owner gets no owner.
            var handle = Process.GetCurrentProcess().MainWindowHandle;
            return handle == IntPtr.Zero ? null : new NativeWindowHandle(handle);
        }

        /// <summary>
        /// Wraps a raw handle so it can be passed where WinForms expects an IWin32Window, such as
        /// the owner argument of ShowDialog.
        /// </summary>
        private class NativeWindowHandle : IWin32Window
        {
            public NativeWindowHandle(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; }
        }
    }

    public abstract class PathTools
    {
        /// <summary>The temp folder, ending with a directory separator.</summary>
        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }
    }

    public abstract class FileSystemTools
    {
        public static void DeleteFileIfExists(string filePath)
        {
            if (File.Exists(filePath)) File.Delete(filePath);
        }

        public static void CreateDirectoryFromFilePath(string filePath)
        {
            // GetDirectoryName gives an empty string for a bare file name like "a.xml", so nothing
            // is created. CreateDirectory also creates missing parent folders and does nothing for
            // a folder that already exists.
            var directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
        }
    }

    public abstract class FileHandling
    {
        /// <summary>Writes the object as XML; withoutNamespaces leaves out the xsi/xsd declarations.</summary>
        public static void SaveToFile(string filePath, object content, bool withoutNamespaces)
        {
            FileSystemTools.CreateDirectoryFromFilePath(filePath);
            // The serializer is built for the runtime type, so a derived object is written with
            // its own members too.
            var serializer = new XmlSerializer(content.GetType());
            var settings = new XmlWriterSettings { Indent = true };
            using (var writer = XmlWriter.Create(filePath, settings))
            {
                // Passing a namespace table that holds only the empty qualified name replaces the
                // prefix declarations the serializer would otherwise put on the root element.
                if (withoutNamespaces) serializer.Serialize(writer, content, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                else serializer.Serialize(writer, content);
            }
        }
    }

    public abstract class AssemblyTools
    {
        public static string GetCurrentAssemblyDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }

    public abstract class ResourceTools
    {
        public static string ReadResource(string resourceName)
        {
            // GetExecutingAssembly is the assembly holding this code, so resourceName must be the
            // full manifest name of a resource embedded in it.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }

    public abstract class StringTools
    {
        /// <summary>"{ABC-123}" becomes "ABC-123".</summary>
        public static string TrimGuid(string guid)
        {
            // Only braces at either end are removed, and a null argument gives null.
            return guid?.Trim('{', '}');
        }
    }
}
