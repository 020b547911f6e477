using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Step();
    }

    [Fact]
    public void StrokeHintStepsItsArrowThenClears()
    {
        var go = new GameObject("hint");
        var text = go.AddComponent<Text>();
        var hint = go.AddComponent<StrokeHint>();
        hint.reapeat = false;
        hint.StartAnimation();
        Assert.Equal(">", text.text);
        Frames(2);
        Assert.Equal("->", text.text);
        Frames(10);
        Assert.Equal("----->", text.text);
        Frames(15);
        Assert.Equal("", text.text);
    }
}
