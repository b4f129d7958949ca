/*
 * Resolves DevExpress assemblies the runtime cannot find by loading them from a "devX" folder next
 * to this assembly. A caller hooks the resolver onto an application domain, and the handlers
 * remove themselves when that domain unloads.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace AVALibrary.Launcher
{
    public static class ControlLibraryDispatcher
    {
        static ControlLibraryDispatcher()
        {
            string folderName;

            folderName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            if (string.IsNullOrEmpty(folderName))
            {
                // Without a folder, FolderNameDevX stays unset and must be assigned before a
                // DevExpress assembly is resolved.
                return;
            }
            FolderNameDevX = Path.Combine(folderName, "devX");
        }

        public static string FolderNameDevX { get; set; }

        public static void HookOnCurrentAppDomain()
        {
            ControlLibraryDispatcher.HookOnAppDomain(AppDomain.CurrentDomain);
        }

        public static void HookOnAppDomain(AppDomain appDomainToHookOn)
        {
            appDomainToHookOn.DomainUnload += AppDomain_DomainUnload;
            appDomainToHookOn.AssemblyResolve += AppDomain_AssemblyResolve;
        }

        private static Assembly AppDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Satellite resource assemblies are left to other resolvers; returning null tells the
            // runtime that this handler did not resolve the name.
            if (args.Name.StartsWith("DevExpress") && !args.Name.Contains(".resources"))
            {
                return LoadAssemblyDevX(args);
            }
            return null;
        }

        private static Assembly LoadAssemblyDevX(ResolveEventArgs args)
        {
            string fileName;

            // Only the simple name before the first comma is used, so "DevExpress.Data,
            // Version=..., Culture=neutral" loads "DevExpress.Data.dll" whatever version was
            // requested.
            fileName = Path.Combine(FolderNameDevX, args.Name.Split(',')[0] + ".dll");
            return Assembly.LoadFrom(fileName);
        }

        private static void AppDomain_DomainUnload(object sender, EventArgs e)
        {
            var appDomain = (AppDomain)sender;

            appDomain.DomainUnload -= AppDomain_DomainUnload;
            appDomain.AssemblyResolve -= AppDomain_AssemblyResolve;
        }
    }
}
