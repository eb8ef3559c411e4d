/*
 * Runs the game server as a separate `dotnet` process on a free local port and checks a login
 * against it over a real socket. The client sends a login and expects a character list that echoes
 * the login's serial and holds no characters. The `finally` block always closes the connection and
 * kills the server, whether the test passed or not.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GameServerTests
{
    // stubs/GameServer/bin/<configuration>/<framework>/GameServer.dll, found from the test's own output folder
    static string ServerDll()
    {
        // The path is trimmed so the last folder is the framework folder; its name and its
        // parent's name give the framework and configuration folders used below.
        DirectoryInfo framework = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        // Each ancestor of the output folder is tried in turn, so the test finds the server's
        // build output for the same configuration and framework.
        for (DirectoryInfo d = framework; d != null; d = d.Parent)
        {
            string dll = Path.Combine(d.FullName, "stubs", "GameServer", "bin", framework.Parent.Name, framework.Name, "GameServer.dll");
            if (File.Exists(dll)) return dll;
        }
        throw new FileNotFoundException("GameServer.dll");
    }

    [Fact]
    public void StandInStartedFromTheReadmeCommandAnswersLoginWithTheCharacterList()
    {
        // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so the
        // server can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        start.ArgumentList.Add(ServerDll());
        start.ArgumentList.Add(port.ToString());
        using (Process server = Process.Start(start))
        {
            GameObject root = null;
            try
            {
                var listening = server.StandardOutput.ReadLineAsync();
                // The server's first line of output must mention "listening" within 20 seconds, or
                // the test fails before connecting.
                Assert.True(listening.Wait(20000) && listening.Result.Contains("listening"), "the server did not start");
                root = Wire.Stack(port);
                Wire.Until(() => NetCenter.Connected);
                pt_usr_list_a102 list = null;
                // The handler is registered before the login is sent, so an early reply is not
                // missed.
                MsgHander.Regist(cmd_login_a.pt_usr_list_a102, pt => list = (pt_usr_list_a102)pt);

                var login = new pt_sdk_login_a10f { acc = "tester", pwd = "", line = "1", client_version = "", seq = NetMsgMng.CreateNewSerializeID() };
                NetMsgMng.SendMsg(login);
                Wire.Until(() => list != null);

                Assert.Equal(login.seq, list.seq);
                Assert.Empty(list.usr_list);
            }
            finally
            {
                NetMsgMng.ConectClose();
                server.Kill();
                // `root` stays null if the failure came before the network stack was built.
                if (root != null) UnityEngine.Object.DestroyImmediate(root);
            }
        }
    }
}
