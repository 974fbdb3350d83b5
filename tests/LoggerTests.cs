/*
 * Tests Logger's file output end to end. Each test writes an appSettings config file into its own
 * temp folder and creates a new AppDomain that uses that file as its configuration. It then builds
 * a Logger there through LoggerHost, a MarshalByRefObject whose calls cross into that domain. The
 * tests read the log file back to check level filtering, time stamps, trimming at the size limit,
 * path fallbacks and the constructor's error codes. Dispose unloads every created domain before it
 * deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using LoggerSpace;
using Xunit;

namespace CdpClient.Tests
{
    /// <summary>
    /// LoggerSpace through Logger, as a caller uses it. Logger reads its settings from the exe
    /// configuration, so each Logger runs in its own AppDomain on a config file the test writes.
    /// </summary>
    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the Guid gives each test a folder of its
        /// own.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "LoggerTests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds every domain Open creates, so Dispose can unload them all; its Count also numbers
        /// the config files and the domain names.
        /// </summary>
        private readonly List<AppDomain> m_domains = new List<AppDomain>();

        public LoggerTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            m_domains.ForEach(AppDomain.Unload);
            Directory.Delete(m_dir, true);
        }

        private string LogPath
        {
            get { return Path.Combine(m_dir, "test.log"); }
        }

        // Opens a file Logger in a new domain whose appSettings are the given key, value pairs.
        private LoggerHost Open(LogDest showTime, out int result, params string[] settings)
        {
            StringBuilder adds = new StringBuilder();
            for (int i = 0; i < settings.Length; i += 2)
            {
                adds.AppendFormat("<add key=\"{0}\" value=\"{1}\" />", settings[i], SecurityElement.Escape(settings[i + 1]));
            }
            // The first Open in a test writes app0.config and the second writes app1.config, so a
            // second logger never overwrites the first one's config.
            string config = Path.Combine(m_dir, "app" + m_domains.Count + ".config");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings>" + adds + "</appSettings></configuration>");

            // ApplicationBase is the test's own base directory, so the new domain can load this
            // assembly and LoggerSpace; the written file becomes its exe configuration.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("LoggerTests" + m_domains.Count, null, setup);
            m_domains.Add(domain);
            // Builds LoggerHost inside the new domain and returns a proxy, so every later call on
            // host runs in that domain against that config.
            LoggerHost host = (LoggerHost)domain.CreateInstanceAndUnwrap(typeof(LoggerHost).Assembly.FullName, typeof(LoggerHost).FullName);
            result = host.Open(showTime);
            return host;
        }

        /// <summary>
        /// For tests where construction must succeed: any result other than 0 fails the test.
        /// </summary>
        private LoggerHost Open(LogDest showTime, params string[] settings)
        {
            int result;
            LoggerHost host = Open(showTime, out result, settings);
            Assert.Equal(0, result);
            return host;
        }

        /// <summary>
        /// Each case lists the letters expected in the file, in the order they were written.
        /// </summary>
        [Theory]
        [InlineData("0", "")]
        [InlineData("1", "E")]
        [InlineData("2", "EW")]
        [InlineData("9", "EWMI")]   // above Info is clamped to Info
        [InlineData(null, "EWM")]   // missing: Default
        public void FileLevelSettingFiltersTheLines(string level, string expected)
        {
            // A null level leaves the LogFileLevel key out altogether, so the logger falls back to
            // its default level.
            LoggerHost host = level == null
                ? Open(LogDest.None, "LogFilePath", LogPath)
                : Open(LogDest.None, "LogFilePath", LogPath, "LogFileLevel", level);
            host.Write(LogLevel.Error, "E");
            host.Write(LogLevel.Warning, "W");
            host.Write(LogLevel.Message, "M");
            host.Write(LogLevel.Info, "I");
            host.Close();

            // Each message is a single letter ending its line, so joining the last characters
            // gives, for level "2", "EW".
            string written = string.Concat(File.ReadAllLines(LogPath).Select(l => l.Substring(l.Length - 1)));
            Assert.Equal(expected, written);
        }

        [Fact]
        public void PrintLevelAndTimeStampsApplyToTheFileLog()
        {
            // showTime File turns on time stamps. File level 1 lets only Error through, so
            // "dropped" is lost until SetLevel raises the print level to Info.
            LoggerHost host = Open(LogDest.File, "LogFilePath", LogPath, "LogFileLevel", "1");
            host.Write(LogLevel.Info, "dropped");
            host.SetLevel(LogLevel.Info);
            host.Write(LogLevel.Info, "kept");
            host.Write(LogLevel.Error, "error");
            host.Close();

            // A second logger writes to the same path without stamps. The three-line total shows
            // it appends to the file rather than replacing it.
            LoggerHost plain = Open(LogDest.None, "LogFilePath", LogPath, "LogFileLevel", "1");
            plain.Write(LogLevel.Error, "plain");
            plain.Close();

            string[] lines = File.ReadAllLines(LogPath);
            Assert.Equal(3, lines.Length);
            // A stamp is a four-digit field, then three two-digit fields and a time with
            // milliseconds, separated by spaces; then come the caller name, the "Sub" name and the
            // level.
            string stamp = @"^\d{4} \d\d \d\d \d\d:\d\d:\d\d\.\d{3} ";
            Assert.Matches(stamp + "LoggerTests Sub Info: kept$", lines[0]);
            Assert.Matches(stamp + "LoggerTests Sub Error: error$", lines[1]);
            Assert.Equal("LoggerTests Sub Error: plain", lines[2]);
        }

        [Fact]
        public void FileIsTrimmedToHalfItsSizeLimitAtALineStart()
        {
            LoggerHost host = Open(LogDest.File, "LogFilePath", LogPath, "LogFileMaxSize", "2000");
            long before = 0;
            long size = 0;
            int last = 0;
            // Stops on the write that makes the file shrink, or after 1000 lines. last is still
            // incremented on that pass, so it ends one past the number of the final line.
            for (; last < 1000 && size >= before; last++)
            {
                before = size;
                host.Write(LogLevel.Error, "line " + last.ToString("000"));
                size = new FileInfo(LogPath).Length;
            }
            host.Close();

            // Trimmed once the limit was reached: about half is kept, plus the new line.
            Assert.True(before >= 2000);
            // With a limit of 2000, half is 1000 bytes, plus the one short line just written.
            Assert.InRange(size, 1000, 1100);
            // The regex requires the time stamp prefix; a line that doesn't match gives an empty
            // group, and int.Parse throws.
            int[] numbers = File.ReadAllLines(LogPath)
                .Select(l => int.Parse(Regex.Match(l, @"^\d{4} .* Error: line (\d{3})$").Groups[1].Value))
                .ToArray();
            // The numbers must run without gaps up to last - 1, so the cut fell at a line start
            // and no partial line survives.
            Assert.Equal(Enumerable.Range(last - numbers.Length, numbers.Length), numbers);

            // A limit of 0 keeps only the line just written: the trim finds no CR LF after its cut.
            string zeroPath = Path.Combine(m_dir, "zero.log");
            // LogDest.None means no stamps, so the remaining line can be compared exactly.
            LoggerHost zero = Open(LogDest.None, "LogFilePath", zeroPath, "LogFileMaxSize", "0");
            zero.Write(LogLevel.Error, "first");
            // On a thread of its own, ended before the domain is unloaded: under Mono a pool thread
            // that has run in an unloaded domain can bring the test process down later.
            Thread writer = new Thread(() => zero.Write(LogLevel.Error, "second"));
            writer.Start();
            // Join's 10-second bound fails the test instead of hanging it if the write never
            // returns.
            Assert.True(writer.Join(10000));
            zero.Close();
            Assert.Equal(new[] { "LoggerTests Sub Error: second" }, File.ReadAllLines(zeroPath));
        }

        [Fact]
        public void LogFilePathFallsBackWhenMissingOrRelative()
        {
            // The unique name keeps the test from reading a file left by another run.
            string name = "LoggerTests." + Guid.NewGuid().ToString("N") + ".log";
            LoggerHost relative = Open(LogDest.None, "LogFilePath", name);
            // Computed inside the logger's domain: the folder of the LoggerSpace assembly as
            // loaded there, plus the name.
            string besideAssembly = relative.BesideLogger(name);
            relative.Write(LogLevel.Error, "relative");
            relative.Close();

            // GetFullPath resolves against the current directory; existed records whether the
            // fallback file was already there, so the finally block doesn't delete a file it
            // didn't create.
            string fallback = Path.GetFullPath(@".\Log.txt");
            bool existed = File.Exists(fallback);
            // No settings at all, so no LogFilePath is given.
            LoggerHost missing = Open(LogDest.None);
            missing.Write(LogLevel.Error, name);
            missing.Close();

            try
            {
                Assert.Equal(new[] { "LoggerTests Sub Error: relative" }, File.ReadAllLines(besideAssembly));
                // Contains rather than Equal, since the fallback file may hold lines from earlier
                // runs.
                Assert.Contains("LoggerTests Sub Error: " + name, File.ReadAllLines(fallback));
            }
            finally
            {
                File.Delete(besideAssembly);
                if (!existed)
                {
                    File.Delete(fallback);
                }
            }
        }

        [Fact]
        public void ConstructorReportsFailuresAndLoggingStaysQuiet()
        {
            int result;
            // The "none" folder is never created, so the file cannot be opened.
            LoggerHost noFolder = Open(LogDest.File, out result, "LogFilePath", Path.Combine(m_dir, "none", "x.log"));
            Assert.Equal(3, result);    // ERROR_PATH_NOT_FOUND
            // Writes and Dispose after a failed constructor are expected not to throw.
            noFolder.Write(LogLevel.Error, "nowhere");
            noFolder.Close();

            LoggerHost badSize = Open(LogDest.File, out result, "LogFilePath", LogPath, "LogFileMaxSize", "abc");
            Assert.Equal(1064, result); // reported through ErrorReporter
            badSize.Write(LogLevel.Error, "nowhere");
            badSize.Close();
            // A non-numeric size must stop the logger before it creates its file.
            Assert.False(File.Exists(LogPath));
        }
    }

    /// <summary>
    /// A Logger living in a test's AppDomain.
    /// </summary>
    public sealed class LoggerHost : MarshalByRefObject
    {
        /// <summary>
        /// Set by Open; the other methods assume Open ran first in this domain.
        /// </summary>
        private Logger m_logger;

        public int Open(LogDest showTime)
        {
            int result = -1;
            // result is -1 going in; the tests expect the constructor to replace it with 0 or an
            // error code.
            m_logger = new Logger("LoggerTests", LogDest.File, showTime, ref result);
            return result;
        }

        public void Write(LogLevel level, string text)
        {
            // Always uses the sub name "Sub" and destination File, which is why every line reads
            // "LoggerTests Sub …".
            m_logger.WriteString("Sub", LogDest.File, level, text);
        }

        public void SetLevel(LogLevel level)
        {
            m_logger.SetPrintLevel(LogDest.File, level);
        }

        public void Close()
        {
            m_logger.Dispose();
        }

        public string BesideLogger(string name)
        {
            // Uses the assembly's location in this domain, which can differ from the test domain's
            // directory.
            return Path.Combine(Path.GetDirectoryName(typeof(Logger).Assembly.Location), name);
        }
    }
}
