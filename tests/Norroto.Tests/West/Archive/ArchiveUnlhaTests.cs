/*
 * Builds an LHA archive with the external jlha tool in a fresh temporary folder for each test. It
 * then checks that ArchiveUnlha lists the entries and extracts all of them or a single one by file
 * name. It also checks that ArchiveUnlha fails with different exception types for a missing file
 * and for a file that is not an archive. Dispose removes the whole folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Norroto.West.Core.Archive;
using Norroto.West.Core.Exceptions;
using Xunit;

namespace Norroto.Tests.West.Archive
{
    /// <summary>
    /// jlha で作った書庫を ArchiveUnlha（unlha32 の代替）で読む
    /// </summary>
    public class ArchiveUnlhaTests : IDisposable
    {
        private readonly string _work;
        private readonly string _archive;

        /// <summary>書庫のファイル（一覧が 1024 バイトを超える数）</summary>
        private static readonly string[] Files = new[] { "a.txt", "sub/b.txt", "c d.txt" }
            .Concat(Enumerable.Range(0, 10).Select(i => "file" + i.ToString("00") + ".txt")).ToArray();

        public ArchiveUnlhaTests()
        {
            _work = Path.Combine(Path.GetTempPath(), "unlha-" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(_work, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "hello archive");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), new string('x', 2000) + "end");
            // a.txt and sub/b.txt get their own contents above; every other file holds its own
            // name, which the single-file test reads back.
            foreach (string file in Files.Skip(2))
            {
                File.WriteAllText(Path.Combine(src, file), file);
            }
            _archive = Path.Combine(_work, "test.lzh");

            // Runs from the source folder with relative, quoted names, so the stored paths keep
            // "sub/" and the name with a space survives.
            var psi = new ProcessStartInfo("jlha", "a " + _archive + " " + string.Join(" ", Files.Select(f => "\"" + f + "\"")))
            {
                WorkingDirectory = src,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(psi))
            {
                // Standard output is drained before waiting, so a full pipe cannot keep the tool
                // from exiting.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        public void Dispose()
        {
            Directory.Delete(_work, true);
        }

        [Fact]
        public void ReadFileListGivesPathsAndNames()
        {
            var arc = new ArchiveUnlha(_archive);
            arc.ReadFileList();

            // Paths must come back in the order they were added, with the forward-slash folder
            // part as stored.
            Assert.Equal(Files, arc.ReadFilePaths);
            Assert.Equal(Files.Select(Path.GetFileName), arc.ReadFileNames);
        }

        [Fact]
        public void UnCompressWritesEveryFileWithFolders()
        {
            string dest = Path.Combine(_work, "out");
            Directory.CreateDirectory(dest);

            new ArchiveUnlha(_archive).UnCompress(dest);

            Assert.Equal("hello archive", File.ReadAllText(Path.Combine(dest, "a.txt")));
            Assert.Equal(new string('x', 2000) + "end", File.ReadAllText(Path.Combine(dest, "sub", "b.txt")));
        }

        [Fact]
        public void UnCompressOneFileWritesItWithoutFolders()
        {
            string dest = Path.Combine(_work, "one");
            Directory.CreateDirectory(dest);

            // Extracting by bare file name puts the file straight into dest with no sub folder, so
            // dest holds exactly one entry.
            new ArchiveUnlha(_archive).UnCompress(dest, "b.txt");

            Assert.Equal(new[] { Path.Combine(dest, "b.txt") }, Directory.GetFileSystemEntries(dest));
            Assert.EndsWith("end", File.ReadAllText(Path.Combine(dest, "b.txt")));
            new ArchiveUnlha(_archive).UnCompress(dest, "c d.txt");
            Assert.Equal("c d.txt", File.ReadAllText(Path.Combine(dest, "c d.txt")));
        }

        [Fact]
        public void MissingArchiveThrowsBaseException()
        {
            var arc = new ArchiveUnlha(Path.Combine(_work, "none.lzh"));

            // A missing archive makes both UnCompress overloads throw BaseException.
            BaseException ex = Assert.Throws<BaseException>(() => arc.UnCompress(_work));
            Assert.Contains("指定された圧縮ファイルが存在しません。", ex.Message);
            Assert.Throws<BaseException>(() => arc.UnCompress(_work, "a.txt"));
        }

        [Fact]
        public void FileThatIsNotLhaThrowsApplicationException()
        {
            string text = Path.Combine(_work, "plain.lzh");
            File.WriteAllText(text, "this is not an archive");
            var arc = new ArchiveUnlha(text);

            // A file that exists but is not LHA data raises ApplicationException instead of
            // BaseException, both when listing and when extracting.
            ApplicationException ex = Assert.Throws<ApplicationException>(() => arc.ReadFileList());
            Assert.Equal("UNLHA32.DLLでは解凍できません。", ex.Message);
            Assert.Throws<ApplicationException>(() => arc.UnCompress(_work));
        }
    }
}
