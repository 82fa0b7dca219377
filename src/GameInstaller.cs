/*
 * Prints a mock installation to the console: a boxed title banner, product details, timed status
 * lines and a progress bar, then waits for a keypress. Nothing is installed or written, and each
 * step is only text plus a Thread.Sleep pause. Main runs the whole sequence, and the helpers below
 * only format output.
 */
using System;
using System.Threading;

/// <summary>
/// 《山海异闻录》官方客户端安装引导程序（演示版 v1.0.0）
/// </summary>
internal class GameInstaller
{
    private const string NAME = "山海异闻录";
    private const string SLOGAN = "上古异兽，皆为伙伴！";
    private const string VERSION = "v1.0.0";
    private const string SIZE = "2.9 GB";
    private const string COMPANY = "示例发行工作室";

    private static void Main()
    {
        // UTF-8 output is set before any write so that the Chinese text, box-drawing characters
        // and block glyphs can render.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Console.Title = NAME + " 官方客户端安装程序 " + VERSION;
        Console.ForegroundColor = ConsoleColor.Green;

        Line();
        BoxLine($"┌{new string('─', 42)}┐");
        BoxLine($"│{new string(' ', 42)}│");
        BoxLine("│        《 " + NAME + " 》 官方客户端        │");
        BoxLine($"│{new string(' ', 42)}│");
        BoxLine($"└{new string('─', 42)}┘");
        Line();

        Console.WriteLine();
        Console.ForegroundColor = ConsoleColor.DarkGreen;
        Console.WriteLine("  " + SLOGAN);
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine();
        Console.WriteLine("  版本号   : " + VERSION + "（演示安装包）");
        Console.WriteLine("  文件大小 : " + SIZE);
        Console.WriteLine("  发行商   : " + COMPANY);
        Console.WriteLine();
        Line();

        Console.WriteLine("  正在准备安装环境...");
        FakeStep("校验安装包完整性", 400);
        FakeStep("解压资源包 shanhai.pak", 600);
        FakeStep("解压资源包 beasts.pak", 500);
        FakeStep("写入注册表信息", 300);
        FakeStep("创建桌面快捷方式", 300);

        Console.WriteLine();
        Console.Write("  安装进度: [");
        // The loop runs 31 times (0 through 30 inclusive), drawing 31 blocks over about 1.86
        // seconds before "100%" is appended.
        for (int i = 0; i <= 30; i++)
        {
            Console.Write("█");
            Thread.Sleep(60);
        }
        Console.WriteLine("] 100%");

        Console.WriteLine();
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("  ✔ 安装完成！御灵使，大荒路远，与异兽结伴同行吧！");
        Console.ForegroundColor = ConsoleColor.DarkGray;
        Console.WriteLine("  （本程序为官网演示用安装引导，非真实游戏客户端）");
        Console.ResetColor();

        Line();
        Console.WriteLine("  按任意键退出安装程序...");
        // Passing true stops the key from echoing, and the window stays open until a key is
        // pressed.
        Console.ReadKey(true);
    }

    private static void Line()
    {
        Console.WriteLine("  " + new string('=', 48));
    }

    private static void BoxLine(string s)
    {
        Console.WriteLine("  " + s);
    }

    /// <summary>
    /// ms is the pause in milliseconds, so the five calls in Main wait 2100 ms in total.
    /// </summary>
    private static void FakeStep(string text, int ms)
    {
        Console.Write("  [..] " + text);
        Thread.Sleep(ms);
        // The carriage return moves back to the start of the line, so "[OK]" overwrites "[..]" and
        // the step text is printed again unchanged.
        Console.Write("\r  [OK] " + text + "      \n");
    }
}
