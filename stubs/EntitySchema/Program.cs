// Build step, not a program of the suite: Mono's System.Data.Entity.dll (Microsoft's EF code) ships with an empty
// resource table, so EF cannot load any metadata under Mono. This writes a copy of it that holds the
// System.Data.Resources.* schemas (CSDL/SSDL/MSL XSDs, the SqlClient provider manifest and store schema) of the
// served EntityFramework 6.4.4 package; the manifest loses its HierarchyId entries, a type Mono's provider lacks.
//   dotnet EntitySchema.dll <output System.Data.Entity.dll> [<Mono's System.Data.Entity.dll>]
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Cecil;

static class Program
{
    static int Main(string[] args)
    {
        var output = args[0];
        var source = args.Length > 1 ? args[1] : "/usr/lib/mono/4.5/System.Data.Entity.dll";
        if (File.Exists(output) && File.GetLastWriteTimeUtc(output) >= File.GetLastWriteTimeUtc(typeof(Program).Assembly.Location)) return 0;
        var module = ModuleDefinition.ReadModule(source, new ReaderParameters { InMemory = true });
        foreach (var ef in new[] { "EntityFramework.dll", "EntityFramework.SqlServer.dll" })
        {
            var from = ModuleDefinition.ReadModule(Path.Combine(AppContext.BaseDirectory, ef));
            foreach (var r in from.Resources.OfType<EmbeddedResource>().Where(r => r.Name.StartsWith("System.Data.Resources.")))
            {
                if (module.Resources.Any(m => m.Name == r.Name)) continue;
                var data = r.GetResourceData();
                if (r.Name.EndsWith("ProviderManifest.xml"))
                {
                    var xml = System.Text.Encoding.UTF8.GetString(data);
                    xml = Regex.Replace(xml, @"<Type Name=""hierarchyid"".*?</Type>", "", RegexOptions.Singleline);
                    xml = Regex.Replace(xml, @"<Function Name=""[^""]*""[^>]*>(?:(?!</Function>).)*?(?:HierarchyId|hierarchyid)(?:(?!</Function>).)*?</Function>", "", RegexOptions.Singleline);
                    data = System.Text.Encoding.UTF8.GetBytes(xml);
                }
                module.Resources.Add(new EmbeddedResource(r.Name, ManifestResourceAttributes.Public, data));
            }
        }
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(output)));
        module.Write(output);
        return 0;
    }
}
