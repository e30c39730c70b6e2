using System;
using System.Collections.Generic;
using System.IO;
using IxroLio.Classes;
using Xunit;

namespace Tests.WorkspaceFile
{
    /// <summary>
    /// 046 workspace record (WorkspaceData): the main program's window state saved to a file and read back, as the
    /// workspace load and save do.
    /// </summary>
    public class WorkspaceDataTests
    {
        [Fact]
        public void SavedWorkspaceLoadsBackFromItsFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wsp");
            try
            {
                Guid window = Guid.NewGuid();
                Guid strategy = Guid.NewGuid();
                WorkspaceData saved = new WorkspaceData();
                saved.WindowID = window;
                saved.IsMDI = true;
                saved.UserDirectory = "charts";
                saved.LayoutData = new List<byte> { 1, 2, 3 };
                saved.StrategiesFileNames = new Dictionary<Guid, string> { { strategy, "straddle.str" } };

                Assert.True(saved.SaveToFile(file));
                WorkspaceData loaded = WorkspaceData.LoadFromFile(file);

                Assert.NotNull(loaded);
                Assert.Equal(window, loaded.WindowID);
                Assert.True(loaded.IsMDI);
                Assert.Equal("charts", loaded.UserDirectory);
                Assert.Equal(new List<byte> { 1, 2, 3 }, loaded.LayoutData);
                Assert.Equal("straddle.str", loaded.StrategiesFileNames[strategy]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
