using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using beeScripts;
using beeUserFunctionManager;
using Xunit;

namespace Tests.ScriptEditorTools
{
    public class UserFunctionManagerTests
    {
        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "user_functions_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string SaveFunction(string folder, string name, string body, params string[] args)
        {
            var script = new UfnScript { O_LoadFrom = body };
            foreach (var a in args) script.Params.Add(new Param(a, a));
            var path = Path.Combine(folder, name + ".ufn");
            ScriptBase.SaveToFile(script, path, "");
            return path;
        }

        [Fact]
        public void SavedFunctionIsListedAgainWithItsBodyAndArguments()
        {
            var folder = NewFolder();
            var path = SaveFunction(folder, "spread", "x1 - x", "x", "x1");

            var manager = UserFunctionManager.GetInstance(folder, "ufn");

            var function = manager.Functions["spread"];
            Assert.Equal(path, function.FunctionFileName);
            Assert.Equal("x1 - x", function.Body);
            Assert.Equal(new List<string> { "x", "x1" }, function.GetArguments());
            Assert.Same(manager, UserFunctionManager.GetInstance(folder, "ufn"));
        }

        [Fact]
        public void RescanFindsNewFilesAndRecordsABrokenOneWithoutLosingTheOthers()
        {
            var folder = NewFolder();
            var manager = UserFunctionManager.GetInstance(folder, "ufn");
            Assert.Empty(manager.Functions);

            var good = SaveFunction(folder, "good", "a * 2", "a");
            File.WriteAllText(Path.Combine(folder, "broken.ufn"), "not a script");
            manager.ReScanFunctions();

            Assert.Equal(new[] { "good" }, manager.Functions.Keys.ToArray());
            Assert.Equal(good, manager.Functions["good"].FunctionFileName);
            Assert.Single(manager.Errors);
        }

        [Fact]
        public void MissingFolderGivesAnEmptyListAndOneError()
        {
            var manager = new UserFunctionManager(Path.Combine(NewFolder(), "missing"), "ufn");

            Assert.Empty(manager.Functions);
            Assert.Single(manager.Errors);
        }

        [Fact]
        public void BodyWithReplacedArgumentsReplacesLongerNamesFirst()
        {
            var function = new beeOptimizerUserFunction("f", "x1 - x", "f.ufn", new List<string> { "x", "x1" });

            Assert.Equal("C - 5", function.GetBodyWithReplacedArguments(new List<string> { "5", "C" }));
            Assert.Throws<ArgumentException>(() => function.GetBodyWithReplacedArguments(new List<string> { "5" }));
        }
    }

    public class EncriptionTests
    {
        [Fact]
        public void BytesEncryptedWithAPasswordComeBackWhole()
        {
            var plain = System.Text.Encoding.UTF8.GetBytes("set @fast = 10; plot mov(close, @fast)");
            var encription = new Encription();

            var cipher = encription.Encript("secret", plain);

            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, encription.Decript("secret", cipher));
            Assert.Equal(plain, encription.Decript3("secret", encription.Encript3("secret", plain)));
        }
    }
}
