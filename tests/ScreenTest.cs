/*
 * Base of every test class here. The static constructor registers the screens once. Each instance
 * deletes the saved preferences, points Console output at a private StringWriter and loads the
 * control screen; Dispose restores the console. The helpers turn every action into a text command
 * for Commands.Run, such as "click widget Script.Handler", "key W 5", "frames 20", "drag from to",
 * "tap" and "type". Near accepts a difference of up to 0.001 per value.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh on the control screen, with no saved preferences.</summary>
public abstract class ScreenTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// The console is kept before the constructor redirects it, so Dispose can put it back.
    /// </summary>
    readonly TextWriter console = Console.Out;

    static ScreenTest() { Screens.Register(); }

    protected ScreenTest()
    {
        // Deleted before Restart, so every test starts with no saved points.
        File.Delete("playerprefs.json");
        Console.SetOut(output);
        Restart();
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>A new run of the program: static fields as at start, preferences kept.</summary>
    protected static void Restart(string screen = "ChangJing1")
    {
        // Static fields keep their values across Application.LoadLevel, so each one is reset to
        // its starting value here.
        SpotsManager.s_listSpots.Clear();
        MainButtonScript.c_yidong = true;
        MainButtonScript.c_SpotDragBool = false;
        MainButtonScript.AIpath = false;
        MainButtonScript.addspot = false;
        // The field is not public, so it is set through reflection. If it were renamed, GetField
        // would return null and SetValue would throw.
        typeof(MainButtonScript).GetField("c_RobotBoolPosition", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        ChangJingBianJiScript.GangtiQuxiao = false;
        _Camera_Manger.camera_selete = false;
        UICamera.hoveredObject = null;
        // The screen loads last, after the statics are reset.
        Application.LoadLevel(screen);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) Commands.Run(c);
    }

    /// <summary>
    /// With the default widget, MainButton("OnHideMenu") becomes "click UIRoot
    /// MainButtonScript.OnHideMenu".
    /// </summary>
    protected static void MainButton(string handler, string widget = "UIRoot") { Run("click " + widget + " MainButtonScript." + handler); }

    protected static void Scene(string handler) { Run("click UIRoot ChangJingBianJiScript." + handler); }

    protected static GameObject Obj(string spec) { return Commands.Find(spec); }

    protected static bool Active(string spec) { return Obj(spec).activeInHierarchy; }

    protected static void Shown(bool shown, params string[] names)
    {
        // The message names the object and what it was found to be: "X hidden" when it should have
        // been shown.
        foreach (string name in names) Assert.True(Active(name) == shown, name + (shown ? " hidden" : " shown"));
    }

    protected static T Get<T>(string spec) where T : Component { return Obj(spec).GetComponent<T>(); }

    protected static Vector3 Local(string spec) { return Obj(spec).transform.localPosition; }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string s = output.ToString();
        // Clearing the builder makes each call return only new text. A call whose result is
        // ignored discards earlier output.
        output.GetStringBuilder().Clear();
        return s;
    }

    protected static void Near(float expected, float actual, float within = 1e-3f)
    {
        // The bound is inclusive: with the default 0.001, 5.001 is accepted for 5, but 5.002 is
        // not.
        Assert.True(Math.Abs(expected - actual) <= within, "expected " + expected + ", got " + actual);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float within = 1e-3f)
    {
        // Each axis is checked on its own, so a failure reports the first axis that is off.
        Near(expected.x, actual.x, within);
        Near(expected.y, actual.y, within);
        Near(expected.z, actual.z, within);
    }
}
