/*
 * Sends error reports to a remote log4net UDP appender and echoes them to the in-game console. The
 * static constructor configures the appender from a config entry and sets _enabled only if every
 * step succeeds. Both public methods build one message from the title, a JSON context carrying the
 * body, and the stack trace, and send it remotely only when enabled. LogException funnels into
 * LogErrorDetails.
 */
using System;
using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using RoboCraft.MiniJSON;

internal static class RemoteLogger
{
    static ILog _log;
    static UdpAppender _appender;
    static PatternLayout _layout;
    static bool _enabled;
    /// <summary>
    /// LogErrorDetails reuses this dictionary whenever no context is given, so its body entry is
    /// overwritten on each such call.
    /// </summary>
    static Dictionary<string, string> _sharedContext;

    static RemoteLogger()
    {
        _enabled = false;
        _sharedContext = new Dictionary<string, string>();
        try
        {
            string loggerName = StringTable2.aaia(462361584);
            loggerName += StringTable2.aaia(462361348);
            _log = LogManager.GetLogger(loggerName);
            _appender = new UdpAppender();
            _layout = new PatternLayout(StringTable2.aaia(462361366));
            _layout.ActivateOptions();
            _appender.Layout = _layout;

            string address;
            int port = 0;
            // A missing entry leaves address null, so the Contains call throws and the catch below
            // leaves logging disabled.
            ConfigStore.TryGet<string>(StringTable2.aaia(462404590), out address);
            if (address.Contains(StringTable2.aaia(462399259)))
            {
                // Expects host:port: "host:5000" resolves host through DNS, takes its first
                // address and uses port 5000. Only Warn and above pass the threshold.
                string[] parts = address.Split(':');
                address = parts[0];
                port = Convert.ToInt32(parts[1]);
                _appender.RemoteAddress = System.Net.Dns.GetHostEntry(address).AddressList[0];
                _appender.RemotePort = port;
                _appender.Threshold = Level.Warn;
                _appender.ActivateOptions();
                BasicConfigurator.Configure(_appender);
                _enabled = true;
            }
        }
        catch
        {
            // Any failure during setup is reported to the console and leaves _enabled false.
            Utility.Console.LogError(StringTable2.aaia(462361409), true);
        }
    }

    public static void LogErrorWithContext(string title, string body, string stackTrace, Dictionary<string, string> context)
    {
        if (_enabled)
        {
            string details = string.Empty;
            // If the title already contains the string that opens the details block, no details
            // are added. Otherwise the body is stored in the context under a fixed key and
            // serialized between two delimiters.
            if (!title.Contains(StringTable2.aaia(462408074)))
            {
                details = StringTable2.aaia(462408074);
                if (context == null)
                {
                    context = new Dictionary<string, string>();
                }
                // When the caller passes a dictionary, it is modified in place.
                context[StringTable2.aaia(462361463)] = body;
                details = FastConcatUtility.FastConcat(details, Json.Serialize(context), StringTable2.aaia(462408122));
            }
            _log.Error(FastConcatUtility.FastConcat(title, StringTable2.aaia(462421034), details, StringTable2.aaia(462361225), stackTrace));
        }
        // The console warning is written even when remote logging is disabled.
        Utility.Console.LogWarning(title);
    }

    public static void LogErrorDetails(string title, string body, string stackTrace, Dictionary<string, string> context)
    {
        if (_enabled)
        {
            string details = string.Empty;
            if (!title.Contains(StringTable2.aaia(462408074)))
            {
                details = StringTable2.aaia(462408074);
                if (context == null)
                {
                    // Falls back to the shared static dictionary rather than a new one.
                    context = _sharedContext;
                }
                context[StringTable2.aaia(462361463)] = body;
                details = FastConcatUtility.FastConcat(details, Json.Serialize(context), StringTable2.aaia(462408122));
            }
            _log.Error(FastConcatUtility.FastConcat(title, StringTable2.aaia(462421034), details, StringTable2.aaia(462361225), stackTrace));
        }
        // The console error includes the stack trace when one was given.
        if (stackTrace != null)
        {
            Utility.Console.LogError(title, stackTrace);
        }
        else
        {
            Utility.Console.LogError(title, false);
        }
    }

    public static void LogException(Exception exception)
    {
        // The exception message becomes the title, the body is empty and the shared context is
        // used.
        LogErrorDetails(exception.Message, string.Empty, exception.StackTrace, null);
    }
}
