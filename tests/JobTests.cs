/*
 * Feeds key lines to Play.Main through redirected console input and checks that the last printed
 * state line contains the expected text.
 */
using System;
using System.IO;
using Xunit;

public class JobTests
{
    [Theory]
    [InlineData("w*10\nd*18\nw*10", "scene 1: player at 5.0, 5.0,")]
    [InlineData(" *55", "player at 0.0, 10.0,")]
    [InlineData(" *5", "player at 0.0, 4.0,")]
    [InlineData(" *75", "player at 0.0, 20.0,")]
    [InlineData("c", "size 0.5;")]
    [InlineData("c\nc", "size 1;")]
    [InlineData("w*62", "scene 2:")]
    [InlineData("w*62\nw*62\nw*62\nc", "scene end(good): player at 0.0, 3.0, size 1;")]
    [InlineData("w*20\nd*18\nw*7\n*25", "scene 1:")]
    [InlineData("w*20\nd*18\nw*7\n*35", "scene end:")]
    [InlineData("*6", "title alpha 0.5")]
    [InlineData("*11", "title alpha 0.0")]
    public void PlaysJob(string keys, string lastLine)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(keys));
        Console.SetOut(output);
        Play.Main();
        // TrimEnd drops the final newline, so the element at index ^1 is the state line printed
        // after the last input line rather than an empty string.
        Assert.Contains(lastLine, output.ToString().TrimEnd().Split('\n')[^1]);
    }
}
