/*
 * Tests ReplaceTokenInFileTask against real temp files: Run writes the input, runs the task in
 * place and returns the rewritten text.
 */
using System.IO;
using TV4Home.MsBuildTasks;
using Xunit;

public class ReplaceTokenInFileTaskTests
{
    private static string Run(string text, string token, string replaceWith, bool isRegex)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, text);
        var task = new ReplaceTokenInFileTask
        {
            FileName = file, Token = token, ReplaceWith = replaceWith, IsRegexToken = isRegex
        };
        Assert.True(task.Execute());
        string result = File.ReadAllText(file);
        File.Delete(file);
        return result;
    }

    [Fact]
    public void ReplacesEveryLiteralOccurrenceCaseSensitively()
    {
        // Only the two uppercase "@V@" tokens change; "@v@" stays because literal matching is
        // case-sensitive.
        Assert.Equal("1.0 @v@ 1.0", Run("@V@ @v@ @V@", "@V@", "1.0", false));
    }

    [Fact]
    public void ReplacesRegexWithGroupReference()
    {
        // "$1" inserts the digits captured by (\d+), so "v12" becomes "r12".
        Assert.Equal("r12 r3", Run("v12 v3", @"v(\d+)", "r$1", true));
    }
}
