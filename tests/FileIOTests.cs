/*
 * Tests FileIOSpace.FileIO and FileOperation.FileIO, which read and write relative paths. The
 * constructor therefore moves the process into a fresh temporary directory for each test, and
 * Dispose moves back and deletes it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class FileIOTests : IDisposable
{
    readonly string cwd = Environment.CurrentDirectory;
    readonly string dir = Path.Combine(Path.GetTempPath(), "fileio-" + Guid.NewGuid());

    public FileIOTests()
    {
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = cwd;
        Directory.Delete(dir, true);
    }

    [Fact]
    public void ReadPrdcIDPadsShortLinesAndRejectsLongOnes()
    {
        var io = new FileIOSpace.FileIO();
        string id = string.Concat(Enumerable.Range(0, 32).Select(i => i.ToString("X2")));
        // 32 bytes written as 64 hex characters; only the first line is read.
        File.WriteAllText("ProductionID.txt", id + "\nnext line");
        var read = io.ReadPrdcID();
        Assert.Equal(FileIOSpace.FileIO.Status.Success, read.Item1);
        Assert.Equal(Enumerable.Range(0, 32).Select(i => (byte)i), read.Item2);

        File.WriteAllText("ProductionID.txt", "1A2B");
        // A short ID is padded with 0xFF up to 32 bytes.
        Assert.Equal(new byte[] { 0x1A, 0x2B }.Concat(Enumerable.Repeat((byte)0xFF, 30)), io.ReadPrdcID().Item2);

        File.WriteAllText("ProductionID.txt", id + "0");
        // 65 hex characters, one more than 32 bytes need, make the read fail.
        Assert.Equal(FileIOSpace.FileIO.Status.Fail, io.ReadPrdcID().Item1);
    }

    [Fact]
    public void ResultFaultLogAndBinFilesAreWrittenAndRead()
    {
        var io = new FileIOSpace.FileIO();
        io.WrtPrdcRslt("first");
        io.WrtPrdcRslt("PASS");
        // The second call replaces the first result, not appends to it.
        Assert.Equal("PASS", File.ReadAllText("ProductionResult.txt").Trim());

        io.LogFault("Ether fail");
        io.LogFault("二");
        string log = Directory.GetFiles("Log").Single();
        Assert.Equal("LogFault" + DateTime.Now.ToString("yyyy_MM") + ".txt", Path.GetFileName(log));
        // Each message is stored as one Base64 line of its UTF-8 bytes, in a file named by year
        // and month.
        Assert.Equal(new[] { "RXRoZXIgZmFpbA==", "5LqM" }, File.ReadAllLines(log));

        byte[] bin = { 0, 1, 2, 0xFF };
        File.WriteAllBytes("fw.bin", bin);
        io.GetBinFileInfo("fw.bin");
        Assert.Equal(bin, io.lstBinInfo.Last());
        Assert.Equal(bin, new FileOperation.FileIO().GetBinFileInfo("fw.bin"));
    }
}
