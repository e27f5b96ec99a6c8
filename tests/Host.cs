/*
 * Runs the built Host.dll under dotnet as a separate process, feeds it a whole command script on
 * standard input, and returns its UTF-8 output with carriage returns removed. Repeat builds
 * scripts and Count tallies literal matches. After cuts out the block printed for one echoed
 * command.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Starts the host as a user would, types the commands, and returns what it printed.</summary>
static class Host
{
    public static string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        using (Process p = Process.Start(start))
        {
            p.StandardInput.WriteLine(string.Join("\n", commands));
            // Closing input ends the script, so the host can finish and ReadToEnd can return.
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // Any exception text the host prints fails the test here, before the caller's own
            // asserts run.
            Assert.DoesNotContain("Exception", output);
            return output.Replace("\r", "");
        }
    }

    public static string[] Repeat(int times, params string[] commands)
    {
        return Enumerable.Repeat(commands, times).SelectMany(c => c).ToArray();
    }

    public static int Count(string text, string part)
    {
        // Escaping makes parentheses and dots in names match as plain text.
        return Regex.Matches(text, Regex.Escape(part)).Count;
    }

    /// <summary>What was printed after the nth time a command was typed, up to the next command.</summary>
    public static string After(string output, string command, int nth = 1)
    {
        int at = -1;
        // Each pass searches past the previous hit, so the loop lands on the nth echo line ">
        // command".
        for (int i = 0; i < nth; i++) at = output.IndexOf("> " + command + "\n", at + 1);
        // The offset skips "> ", the command and its newline. The added leading newline lets
        // callers match "\nName" on the first line. Example: "> show\nA\nB\n> wait 1\n" gives
        // "\nA\nB\n", with the trailing newline kept.
        string rest = "\n" + output.Substring(at + command.Length + 3);
        int next = rest.IndexOf("\n> ");
        return next < 0 ? rest : rest.Substring(0, next + 1);
    }
}
