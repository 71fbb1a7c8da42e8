/*
 * Loads managed assemblies and native libraries for code kept in one directory, inside a
 * collectible load context. Load and LoadUnmanagedDll first ask an AssemblyDependencyResolver
 * built from that directory path. If they return null and the runtime's default lookup also fails,
 * the Resolving and ResolvingUnmanagedDll handlers probe the directory for files built from a
 * prefix, the requested name and an extension. The static constructor picks the native prefix and
 * extensions once per process, based on the OS.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace PILOT_RT
{
    internal class Pilot_AssemblyLoadContext : AssemblyLoadContext
    {
        private string _basePath;
        private AssemblyDependencyResolver _resolver;

        private static readonly string _managedLibraryPrefix = "";
        private static readonly string[] _managedLibraryExtensions = new[] { ".dll", ".exe" };

        private static readonly string _nativeLibraryPrefix;
        private static readonly string[] _nativeLibraryExtensions;

        /// <summary>
        /// Each OS gets its own native naming. On Linux a request for "foo" is probed as
        /// "libfoo.so", then "libfoo.so.1". On an unknown OS the extension list is empty, so native
        /// probing never finds a file.
        /// </summary>
        static Pilot_AssemblyLoadContext()
        {
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                _nativeLibraryPrefix = "";
                _nativeLibraryExtensions = new[] { ".dll" };
            }
            else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                _nativeLibraryPrefix = "lib";
                _nativeLibraryExtensions = new[] { ".so", ".so.1" };
            }
            else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
            {
                _nativeLibraryPrefix = "lib";
                _nativeLibraryExtensions = new[] { ".dylib" };
            }
            else
            {
                System.Diagnostics.Trace.Fail("Unknown OS type!");
                _nativeLibraryPrefix = "";
                _nativeLibraryExtensions = Array.Empty<string>();
            }
        }

        /// <summary>
        /// Creates a collectible load context for loading artifacts from a directory.
        /// </summary>
        /// <param name="name">A name for the load context</param>
        /// <param name="loadPath">The path from which artifacts and their dependencies are loaded.</param>
        public Pilot_AssemblyLoadContext(string name, string loadPath) : base(name, true)
        {
            // The stored base path always ends with a separator, so "/plugins" becomes
            // "/plugins/".
            if (!loadPath.EndsWith(Path.DirectorySeparatorChar))
            {
                loadPath += Path.DirectorySeparatorChar;
            }

            _basePath = loadPath;
            _resolver = new AssemblyDependencyResolver(loadPath);
            // These handlers run only after Load or LoadUnmanagedDll and the default lookup have
            // found nothing.
            this.Resolving += OnResolving;
            this.ResolvingUnmanagedDll += OnResolvingUnmanagedDll;
        }

        protected override Assembly Load(AssemblyName name)
        {
            // Null means the resolver could not map this name. Returning null lets the runtime
            // keep searching.
            var p = _resolver.ResolveAssemblyToPath(name);
            if (p != null)
            {
                return LoadFromAssemblyPath(p);
            }

            return null;
        }

        protected override IntPtr LoadUnmanagedDll(String unmanagedDllName)
        {
            string p = _resolver.ResolveUnmanagedDllToPath(unmanagedDllName);
            if (p != null)
            {
                return LoadUnmanagedDllFromPath(p);
            }

            return IntPtr.Zero;
        }

        private Assembly OnResolving(AssemblyLoadContext context, AssemblyName name)
        {
            // ".dll" is probed before ".exe", and the first existing file wins. A request for
            // "Foo" tries basePath/Foo.dll, then basePath/Foo.exe.
            foreach (var extension in _managedLibraryExtensions)
            {
                var candidatePath = Path.Combine(_basePath, $"{_managedLibraryPrefix}{name.Name}{extension}");
                if (File.Exists(candidatePath))
                    return LoadFromAssemblyPath(candidatePath);
            }

            return null;
        }

        private IntPtr OnResolvingUnmanagedDll(Assembly assembly, string unmanagedDllName)
        {
            foreach (var extension in _nativeLibraryExtensions)
            {
                // The requested name is used as given, so a name that already has an extension
                // gets another one appended.
                var candidatePath = Path.Combine(_basePath, $"{_nativeLibraryPrefix}{unmanagedDllName}{extension}");
                if (File.Exists(candidatePath))
                    return LoadUnmanagedDllFromPath(candidatePath);
            }

            return IntPtr.Zero;
        }
    }
}
