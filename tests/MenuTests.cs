/*
 * Drives the splash and menu scenes on the engine's simulated clock and input. The first test
 * checks that Splash hands over to Menu between 2.9 and 3.1 seconds and that Menu has a Tutorial
 * object. The second checks that three Submit presses show three slides in turn, and that a fourth
 * press loads Scena with four players.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void SplashGoesToMenuAfterThreeSeconds()
    {
        Engine.Start("Splash", Scenes.Build);
        // Running 2.9 seconds keeps Splash, while 0.2 more (3.1 in all) shows Menu.
        Engine.Run(2.9f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Tutorial"));
    }

    [Fact]
    public void SubmitStepsTheSlidesAndTheFourthLoadsScena()
    {
        Engine.Start("Menu", Scenes.Build);
        GameObject tutorial = GameObject.Find("Tutorial");
        ScriptTutorial script = tutorial.GetComponent<ScriptTutorial>();
        Engine.Run(0.1f);
        Assert.Equal("Press Submit", GameObject.Find("IntroText").GetComponent<TextMesh>().text);
        // Each press must show the next slide in order and clear the prompt, without leaving Menu.
        Material[] slides = { script.tut1, script.tut2, script.tut3 };
        foreach (Material slide in slides)
        {
            Engine.Press("Submit");
            Engine.Frame();
            Assert.Same(slide, tutorial.renderer.material);
            Assert.Equal("", GameObject.Find("IntroText").GetComponent<TextMesh>().text);
            Assert.Equal("Menu", Application.loadedLevelName);
        }
        // After the third slide the tutorial object is expected at height 1.
        Assert.Equal(1, tutorial.transform.position.y);
        Engine.Press("Submit");
        Engine.Frame();
        Assert.Equal("Scena", Application.loadedLevelName);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Player").Length);
    }
}
