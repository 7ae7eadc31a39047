// valviRelUpdater CommandLineParser: the updater reads the command line the main program starts it with
// (it gets Environment.GetCommandLineArgs(), so index 0 is the updater's own path).
using System;
using valviRelUpdater.Model;
using Xunit;

namespace valviRel.Tests.Updater
{
    public class CommandLineParserTests
    {
        [Fact]
        public void CommandLine_AsTheMainProgramWritesIt_IsRead()
        {
            // The arguments follow the form the main program passes: each option is followed by
            // its value.
            var parser = new CommandLineParser(new[]
            {
                @"C:\Programme\valviRel\valviRelUpdater.exe",
                "-lan", "DE",
                "-url", "http://127.0.0.1:8080/update/valviRel.txt",
                "-app", @"C:\Programme\valviRel\valviRel.exe",
                "-old_version", "1.4.2.17",
            });

            Assert.False(parser.Error);
            // The language value is lower-cased: DE becomes de.
            Assert.Equal("de", parser.Language);
            Assert.Equal("http://127.0.0.1:8080/update/valviRel.txt", parser.UpdateInfoFile);
            Assert.Equal(@"C:\Programme\valviRel\valviRel.exe", parser.UpdateApplication);
            // The old version text is parsed into a Version with all four parts.
            Assert.Equal(new Version(1, 4, 2, 17), parser.UpdateOldVersion);
        }

        [Fact]
        public void OptionWithoutValueOrUnknown_SetsError()
        {
            // -old_version is the last argument with no value after it, and -verbose is no known
            // option; either one sets Error.
            Assert.True(new CommandLineParser(new[] { "valviRelUpdater.exe", "-url", "update.txt", "-old_version" }).Error);
            Assert.True(new CommandLineParser(new[] { "valviRelUpdater.exe", "-verbose", "1" }).Error);
        }
    }
}
