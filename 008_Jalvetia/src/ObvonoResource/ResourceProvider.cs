/*
 * Reads an embedded spreadsheet template from the executing assembly and returns it as a byte
 * array. The public getter passes a file name to the private reader, which matches the full
 * manifest resource name by suffix, opens that stream and hands it to the chunked copy helper.
 */
using System.IO;
using System.Linq;
using System.Reflection;

namespace ObvonoResource
{
    public static class ResourceProvider
    {
        public static byte[] GetExcellTemplateResource()
        {
            return ReadResource("ParamExpTemplate.xltx");
        }

        private static byte[] ReadResource(string name)
        {
            // Determine path
            var assembly = Assembly.GetExecutingAssembly();
            string resourcePath = name;
            // Format: "{Namespace}.{Folder}.{filename}.{Extension}"
            resourcePath = assembly.GetManifestResourceNames()
                .Single(str => str.EndsWith(name));

            using (Stream stream = assembly.GetManifestResourceStream(resourcePath))
            {
                return ReadFully(stream);
            }
        }

        public static byte[] ReadFully(Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                // Read returns 0 at end of stream, and writing only the bytes just read keeps
                // stale buffer data out of the result.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
    }
}
