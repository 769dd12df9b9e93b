/*
 * Runs Lua scripts end to end through start-up: one builds and queries a scene, one names a
 * missing script, and one makes calls on destroyed or nil objects. Another has a return button
 * whose InvokeClick reaches a target's OnClick, and a separate Example.dll process sends its log
 * lines over TCP in batch mode. The nested Woken and Target behaviours record wake-ups, starts and
 * clicks in fields that the tests read after the scripts have run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class StartTests
{
    class Woken : MonoBehaviour
    {
        /// <summary>
        /// Static, so the records from every Woken instance, the clone's too, collect in one place
        /// for the asserts after the script.
        /// </summary>
        public static readonly List<int> childCounts = new List<int>();
        public static int starts;
        void Awake() { childCounts.Add(transform.childCount); }
        void Start() { starts++; }
    }

    [Fact]
    public void ScriptBuildsAndQueriesAScene()
    {
        // Root at (10,0,0), turned 90 degrees about z, carries arm's local (0,2,0) to (-2,0,0),
        // putting arm at (8,0,0); Rotate then turns it in place to 180. Instantiating root after
        // Woken is added copies the behaviour along with the arm child. InstantiateEx places the
        // copy at the given point with rotation w 1, and set_rotation(nil) leaves w at 1.
        var lines = LuaRun.Script(@"
            local root = GameObject.GameObject('SceneRoot')
            local arm = GameObject.GameObject('Arm')
            arm:get_transform():set_parent(root:get_transform())
            root:get_transform():set_position({x = 10, y = 0, z = 0})
            root:get_transform():set_localEulerAngles({x = 0, y = 0, z = 90})
            arm:get_transform():set_localPosition({x = 0, y = 2, z = 0})
            root:AddComponent('Woken')
            Object.Instantiate(root)
            arm:Rotate({x = 0, y = 0, z = 90})
            local p = arm:get_transform():get_position()
            print(string.format('%.1f %.1f %.1f %.0f', p.x, p.y, p.z, arm:get_transform():get_eulerAngles().z))
            print(GameObject.Find('SceneRoot/Arm'):get_name(), root:get_transform():get_childCount())
            local copy = Object.InstantiateEx(arm, {x = 1, y = 2, z = 3}):get_transform()
            print(copy:get_rotation():get_w(), copy:get_position().y)
            copy:set_rotation(nil)
            print(copy:get_rotation():get_w())
            Object.Destroy(copy:get_gameObject())
            GameObject.Find('Main'):GetComponent('LuaMain')
            local frames = 0
            function tick(dt)
                frames = frames + 1
                if frames == 3 then print('tick', frames, Time.get_frameCount() > 0) end
            end", 3);
        Assert.Equal("8.0 0.0 0.0 180", lines[0]);
        Assert.Equal("Arm\t1", lines[1]);
        Assert.Equal(new[] { "1\t2", "1" }, lines.GetRange(2, 2));
        Assert.Equal("tick\t3\ttrue", lines[4]);
        // Every handle, a behaviour's with no binding of its own too, left objs when the state closed.
        Assert.Empty(LuaInterface.LuaStatic.objs);
        GameObject arm = GameObject.Find("SceneRoot/Arm");
        Assert.Equal(new Vector3(8, 0, 0), arm.transform.position);
        // the copy's behaviour woke with the copied child in place, and both started
        Assert.Equal(new[] { 1, 1 }, Woken.childCounts);
        Assert.Equal(2, Woken.starts);
        // The clone carries its own Woken, not the original's.
        Assert.NotEqual(arm.transform.parent.GetComponent<Woken>().GetInstanceID(), GameObject.Find("SceneRoot(Clone)").GetComponent<Woken>().GetInstanceID());
        Object.Destroy(arm.transform.parent.gameObject);
        Object.Destroy(GameObject.Find("SceneRoot(Clone)"));
    }

    [Fact]
    public void MissingScriptIsLoggedAsAnErrorAndTheFramesGoOn()
    {
        // The missing file gives one error line, and the two frames still run without throwing.
        Assert.Equal(new[] { "[Error] no script at nothere.lua" }, LuaRun.ScriptAt("nothere.lua", 2));
    }

    [Fact]
    public void CallOnNilOrDestroyedObjectIsALuaErrorThatPcallCatches()
    {
        // The transform handle fails too once its object is gone, and a static call given nil
        // fails the same way; the script keeps going after each pcall.
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('Doomed')
            local t = go:get_transform()
            Object.Destroy(go)
            local ok, err = pcall(go.get_name, go)
            print(ok, string.match(err, 'nullobj call') ~= nil)
            ok, err = pcall(t.get_position, t)
            print(ok, string.match(err, 'nullobj call') ~= nil)
            ok, err = pcall(GameObject.SetActive, nil, true)
            print(ok, string.match(err, 'nullobj call') ~= nil)
            print('goes on')");
        Assert.Equal(new[] { "false\ttrue", "false\ttrue", "false\ttrue", "goes on" }, lines);
    }

    class Target : MonoBehaviour
    {
        public int clicks;
        void OnClick() { clicks++; }
    }

    [Fact]
    public void InvokeClickReachesOnClickOfTheTargetFoundByPanelAndObjectName()
    {
        // The button sits two levels under Panel, inside Group, so the lookup by panel and object
        // name reaches below the panel's direct children.
        GameObject uiRoot = new GameObject("UI Root(2D)");
        GameObject panel = new GameObject("Panel");
        GameObject group = new GameObject("Group");
        GameObject button = new GameObject("OK");
        panel.transform.parent = uiRoot.transform;
        group.transform.parent = panel.transform;
        button.transform.parent = group.transform;
        Target target = button.AddComponent<Target>();

        ECReturnComponent back = new GameObject("Back").AddComponent<ECReturnComponent>();
        back.nType = ECReturnComponent.TargetType.Other;
        back.TargetPanelName = "Panel";
        back.TargetObjName = "OK";
        Engine.Frame(0.1f);
        LuaRun.Script(@"
            local back = GameObject.Find('Back'):GetComponent('ECReturnComponent')
            back:InvokeClick()");
        Assert.Equal(1, target.clicks);
        Object.Destroy(uiRoot);
        Object.Destroy(back.gameObject);
    }

    [Fact]
    public void ConsoleOutputInBatchModeSendsLogLinesToTheListener()
    {
        // Port 0 lets the system pick a free port, which is handed to the program after
        // --consoleoutput so it can connect back.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        string script = Path.GetTempFileName();
        File.WriteAllText(script, "print('hello', 42)");
        string example = Path.Combine(AppContext.BaseDirectory, "Example.dll");
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        // Each value goes in as its own argument, so the temp path needs no quoting.
        foreach (string a in new[] { example, script, "1", "-batchmode", "--consoleoutput", "127.0.0.1:" + port }) start.ArgumentList.Add(a);
        using (Process p = Process.Start(start))
        {
            // a program that dies before it connects fails the test instead of leaving it waiting
            Task<TcpClient> accept = listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(30000), "the program did not connect");
            using (TcpClient client = accept.Result)
            using (StreamReader reader = new StreamReader(client.GetStream()))
            {
                // The print arrives as one '[log]' line with its values split by a tab; the timed
                // wait for exit afterwards makes a program that hangs fail the test.
                Assert.Equal("[log] hello\t42", reader.ReadLine());
                Assert.True(p.WaitForExit(30000));
            }
        }
        listener.Stop();
        File.Delete(script);
    }
}
