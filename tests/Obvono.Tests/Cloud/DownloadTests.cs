/*
 * Checks the download command against the cloud test host. A file placed in the server's
 * Download_2 folder is fetched by its bare name and saved byte for byte. A full URL to an absent
 * file reports the server's 404.
 */
using System.IO;
using Xunit;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// The web update download.
    /// </summary>
    public class DownloadTests
    {
        [Fact]
        public void NameIsDownloadedFromTheBrandsUpdateFolderOnTheUpdateServer()
        {
            using (var cloud = new CloudHost())
            {
                Directory.CreateDirectory(Path.Combine(cloud.Downloads, "Download_2"));
                File.WriteAllBytes(Path.Combine(cloud.Downloads, "Download_2", "fw.xfp"), new byte[] { 1, 2, 3 });

                Assert.Contains("Info: Downloaded " + cloud.Server.Authority + "/Download_2/fw.xfp to ", cloud.Run("download fw.xfp " + cloud.Host.PathOf("fw.xfp")));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(cloud.Host.PathOf("fw.xfp")));
                Assert.Contains("(404) Not Found", cloud.Run("download " + cloud.Server.Authority + "/Download_2/none.xfp " + cloud.Host.PathOf("none.xfp")));
            }
        }
    }
}
