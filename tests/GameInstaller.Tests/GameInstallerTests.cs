/*
 * Runs the built installer under a pseudo-terminal, waits for its exit prompt, sends one key, and
 * checks that it exits with code 0 after printing its title, banner, five [OK] steps, a 100%
 * progress line and a completion message. Output arrives on a background reader thread, so it is
 * appended and read only under a lock.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

public class GameInstallerTests
{
    [Fact]
    public void RunsTheWholeInstallAndExitsOnAKey()
    {
        // util-linux `script` gives the built program a pseudo-terminal, as a user's terminal would.
        string program = Path.Combine(AppContext.BaseDirectory, "GameInstaller.dll");
        // -q silences script's own messages, -e passes on the child's exit code, -c runs the
        // command, and /dev/null discards the typescript.
        var start = new ProcessStartInfo("script", new[] { "-qec", $"dotnet '{program}'", "/dev/null" })
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["TERM"] = "xterm";
        var output = new StringBuilder();
        using var prompted = new ManualResetEventSlim();
        using var process = Process.Start(start)!;
        process.OutputDataReceived += (_, e) =>
        {
            // The handler runs on another thread, and end of stream arrives as null Data, appended
            // as an empty line.
            lock (output) output.AppendLine(e.Data);
            if (e.Data?.Contains("按任意键退出安装程序...") == true)
                prompted.Set();
        };
        process.BeginOutputReadLine();
        Func<string> text = () => { lock (output) return output.ToString(); };
        try
        {
            Assert.True(prompted.Wait(TimeSpan.FromSeconds(60)), text());
            // Still running after 500 ms shows the installer waits for a key instead of ending on
            // its own.
            Assert.False(process.WaitForExit(500), "exited before a key was pressed");
            process.StandardInput.Write('x');
            process.StandardInput.Flush();
            Assert.True(process.WaitForExit(30000), "a key did not end it");
            // The untimed wait also lets the asynchronous output handlers finish before the text
            // is read.
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }
        finally
        {
            // Killing the whole tree stops both script and the dotnet child if an assertion
            // failed.
            if (!process.HasExited)
                process.Kill(true);
        }
        string all = text();
        Assert.Contains("山海异闻录 官方客户端安装程序 v1.0.0", all);
        Assert.Contains("《 山海异闻录 》", all);
        // Splitting yields one more piece than the marker count, so six pieces mean exactly five.
        Assert.Equal(5, all.Split("[OK]").Length - 1);
        Assert.Contains("] 100%", all);
        Assert.Contains("✔ 安装完成！", all);
    }
}
