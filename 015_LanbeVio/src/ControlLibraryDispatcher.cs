/*
 * Loads library assemblies that the runtime cannot find on its own, taking them from subfolders
 * next to the running assembly. The static constructor derives both folder paths from the
 * executing module's location, and callers may override them through the properties.
 * HookOnAppDomain attaches a resolve handler and an unload handler, and the unload handler
 * detaches both again. Requests whose name contains ".resources" are looked up in the resource
 * folder, and all others in the main folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;

namespace LanbeVio
{
    public static class ControlLibraryDispatcher
    {
        static ControlLibraryDispatcher()
        {
            string sFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            // When the module path has no directory part, both folder properties stay null unless
            // a caller assigns them.
            if (string.IsNullOrEmpty(sFolder))
            {
                return;
            }
            FolderNameDevX = Path.Combine(sFolder, "devX");
            FolderNameDevXResource = Path.Combine(sFolder, "de");
        }
        public static string FolderNameDevX { get; set; }
        public static string FolderNameDevXResource { get; set; }

        public static void HookOnCurrentAppDomain()
        {
            HookOnAppDomain(AppDomain.CurrentDomain);
        }

        public static void HookOnAppDomain(AppDomain appDomainToHookOn)
        {
            appDomainToHookOn.DomainUnload += new EventHandler(AppDomain_DomainUnload);
            appDomainToHookOn.AssemblyResolve += new ResolveEventHandler(AppDomain_AssemblyResolve);
        }

        private static Assembly AppDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Only names with this prefix are handled; returning null for the rest leaves
            // resolution to other handlers or to the runtime's normal failure.
            if (args.Name.StartsWith("DevExpress"))
            {
                return LoadAssemblyDevX(args, args.Name.Contains(".resources"));
            }
            return null;
        }

        private static Assembly LoadAssemblyDevX(ResolveEventArgs args, bool resource)
        {
            string sFileName = Path.Combine(resource ? FolderNameDevXResource : FolderNameDevX, args.Name.Split(',')[0] + ".dll");
            if (!File.Exists(sFileName))
            {
                return null;
            }
            return Assembly.LoadFrom(sFileName);
        }

        private static void AppDomain_DomainUnload(object sender, EventArgs e)
        {
            AppDomain oDomain = (AppDomain)sender;
            // Removing both handlers when the domain unloads keeps it from holding references to
            // this class's handlers.
            oDomain.DomainUnload -= AppDomain_DomainUnload;
            oDomain.AssemblyResolve -= AppDomain_AssemblyResolve;
        }
    }
}
