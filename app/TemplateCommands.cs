using System.IO;
using ObvonoResource;

namespace Obvono.App
{
    /// <summary>
    /// Writes the spreadsheet export template embedded in the resources.
    /// </summary>
    public static class TemplateCommands
    {
        public static void Register(Shell shell)
        {
            const string usage = "template <file.xltx>";
            shell.Register("template", usage, "writes the spreadsheet export template", args =>
            {
                string file = Shell.Arg(args, 0, usage);
                File.WriteAllBytes(file, ResourceProvider.GetExcellTemplateResource());
                Startup.Info("Template written to {0}", file);
            });
        }
    }
}
