using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Runs the built host (example/) as a process of its own, with its input lines, and reads what it prints.</summary>
public static class HostProcess
{
    public static string Run(string lines, string language = "English")
    {
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(System.AppContext.BaseDirectory, "Example.dll")}\" --seed 1 --language {language}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using var process = Process.Start(start);
        var errors = process.StandardError.ReadToEndAsync();
        process.StandardInput.Write(lines.Replace(";", "\n") + "\n");
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.DoesNotContain("Exception", errors.Result);
        return output;
    }

    /// <summary>The value a "show" line gives for an object, from the last "show" printed.</summary>
    public static string Shown(string output, string name)
    {
        var shows = output.Split("scene ");
        var line = shows.Last().Split('\n').FirstOrDefault(l => Regex.IsMatch(l, "^(text|image|audio) " + Regex.Escape(name) + ": "));
        return line?.Substring(line.IndexOf(": ") + 2).Trim();
    }
}
