/*
 * Mirrors Unity log messages and console output to a remote TCP listener named on the command
 * line. Initialize reads a host:port pair from the argument after --consoleoutput and opens a
 * TcpClient. Only if that succeeds does it point Console.Out and Console.Error at one
 * auto-flushing writer and register HandleLog, so both console writes and Unity logs reach the
 * socket. Shutdown restores the saved writers, and the static fields carry this state between the
 * calls.
 */
using System;
using System.IO;
using UnityEngine;

public class ConsoleOutput
{
    /// <summary>
    /// Set only after a successful connection, so a failed Initialize can be retried and Shutdown
    /// does nothing until one succeeds.
    /// </summary>
    private static bool s_bInitialized = false;
    private static TextWriter s_oldOut = null;
    private static TextWriter s_oldError = null;
    private static StreamWriter s_logStream = null;
    
    public static void InitializeInBatchMode()
    {
        if (Array.IndexOf(Environment.GetCommandLineArgs(), "-batchmode") >= 0)
        {
            Initialize();
        }
    }

    /// <summary>
    /// Returns the token right after paramName: for arguments game --consoleoutput buildhost:5000
    /// it returns buildhost:5000. It returns null when the name is absent or is the last token.
    /// </summary>
    private static string GetCommandLineArg(string paramName)
    {
        string[] tmpArgs = Environment.GetCommandLineArgs();
        if (tmpArgs != null)
        {
            int idx = Array.IndexOf(tmpArgs, paramName);
            if (idx >= 0 && idx + 1 < tmpArgs.Length)
            {
                return tmpArgs[idx + 1];
            }
        }
        return null;
    }

    public static void Initialize()
    {
        if (s_bInitialized) { return; }

        Debug.Log("ConsoleOutput: Initializing");

        string sEndpoint = GetCommandLineArg("--consoleoutput");
        if (sEndpoint == null)
        {
            Debug.LogWarning("ConsoleOutput: Try to initialize, but --consoleoutput not given in command line");
            return;
        }

        int port;
        string host;
        // Any extra colon, as in an IPv6 literal, gives more than two parts and throws here,
        // before the try block.
        string[] endpoints = sEndpoint.Split(':');
        if (endpoints.Length != 2 || !int.TryParse(endpoints[1], out port))
        {
            throw new Exception("ConsoleOutput: address is invalid: " + sEndpoint);
        }
        host = endpoints[0];

        try
        {
            Debug.Log(string.Format("ConsoleOutput: connecting to {0}:{1}", host, port));
            var client = new System.Net.Sockets.TcpClient(host, port);
            s_logStream = new StreamWriter(client.GetStream());
            // AutoFlush sends each log line to the socket as it is written instead of leaving it
            // in the buffer.
            s_logStream.AutoFlush = true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("ConsoleOutput: failed to connect remote log server: " + e);
        }

        if (s_logStream != null)
        {
            // The previous writers are kept so Shutdown can put them back.
            s_oldOut = Console.Out;
            s_oldError = Console.Error;
            Console.SetOut(s_logStream);
            Console.SetError(s_logStream);
            UnityEngine.Application.RegisterLogCallback(new UnityEngine.Application.LogCallback(HandleLog));

            s_bInitialized = true;
        }
    }

    public static void Shutdown()
    {
        if (s_bInitialized)
        {
            // The stream is closed while it is still installed as the console writer, and only
            // then are the saved writers restored.
            s_logStream.Close();
            Console.SetOut(s_oldOut);
            Console.SetError(s_oldError);
            s_oldOut = null;
            s_oldError = null;
            UnityEngine.Application.RegisterLogCallback(null);

            s_bInitialized = false;
        }
    }

    static void HandleLog(string message, string stackTrace, LogType type)
    {
        // Any failure while writing is swallowed, so it never propagates out of the log callback.
        try
        {
            string header;
            bool printStackTrace = false;
            TextWriter stream;

            // Errors, asserts and exceptions go to the error writer. Warnings and errors also
            // write the stack trace, and plain logs do not.
            switch (type)
            {
                case LogType.Error:
                case LogType.Assert:
                case LogType.Exception:
                    header = "[error]";
                    printStackTrace = true;
                    stream = Console.Error;
                    break;
                case LogType.Warning:
                    header = "[warning]";
                    printStackTrace = true;
                    stream = Console.Out;
                    break;
                default:
                    header = "[log]";
                    stream = Console.Out;
                    break;
            }

            stream.WriteLine(string.Format("{0} {1}", header, message));
            if (printStackTrace)
            {
                stream.WriteLine(stackTrace);					
            }
        }
        catch (Exception) { }
    }
}
