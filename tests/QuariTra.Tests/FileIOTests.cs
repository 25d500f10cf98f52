using System.IO;
using QuariTra.Data;
using Xunit;

namespace QuariTra.Tests
{
    public class FileIOTests
    {
        [Fact]
        public void WriteSavesOnlyToAnExistingFileAndDeleteRemovesIt()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = temp.File("Package1.wid");
                WidPackage package = new WidPackage { PackageName = "前", FullPath = path };

                package.Write();
                Assert.False(File.Exists(path));

                File.WriteAllBytes(path, new byte[0]);
                package.Write();
                Assert.Equal("前", new WidPackage(path).PackageName);

                package.Delete();
                Assert.False(File.Exists(path));
            }
        }

        [Fact]
        public void SavingAShorterRecordReplacesTheWholeFile()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = temp.File("Area1.wid");
                new WidArea { AreaName = "とても長い名前のエリアです" }.Write(path);
                WidArea area = new WidArea(path);

                area.AreaName = "短い";
                area.Write();
                area.Write(temp.File("Fresh.wid"));

                Assert.Equal(new FileInfo(temp.File("Fresh.wid")).Length, new FileInfo(path).Length);
                Assert.Equal("短い", new WidArea(path).AreaName);
            }
        }
    }
}
