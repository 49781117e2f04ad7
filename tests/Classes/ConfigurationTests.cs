using System.IO;
using System.Windows.Forms;
using Classes;
using Xunit;

namespace Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void ReadsStartupPath()
        {
            Assert.True(Directory.Exists(Application.StartupPath));
            System.Console.WriteLine("STARTUP " + Application.StartupPath);
        }
    }
}
