/*
 * Writes one message per log level through WindowsEventLogProvider into Mono's file-based event
 * log, then reads the entries back to check which entry type each level became.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using EClockWebSocketHelper;
using EClockWebSocketHelper.Log;
using Xunit;

public class EventLogProviderTests
{
    [Fact]
    public void LevelsBecomeEventLogEntryTypes()
    {
        // Mono keeps the event log in files under MONO_EVENTLOG_TYPE=local:<dir>.
        var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + dir);
        var log = new WindowsEventLogProvider("SmallPartsTests");
        log.Log("fatal", LogLevel.Fatal);
        log.Log("warning", LogLevel.Warning);
        log.Log("debug", LogLevel.Debug);
        log.Log("plain");
        log.Log("unknown", (LogLevel)9);                          // no case: nothing is written

        // Keys on each message's first word, so every message must start with a distinct word; a
        // count of 4 shows the level with no case added nothing.
        var entries = new EventLog("Application").Entries.Cast<EventLogEntry>()
            .ToDictionary(e => e.Message.Split(' ')[0], e => e.EntryType);
        Assert.Equal(EventLogEntryType.Error, entries["fatal"]);
        Assert.Equal(EventLogEntryType.Warning, entries["warning"]);
        Assert.Equal(EventLogEntryType.Information, entries["debug"]);
        Assert.Equal(EventLogEntryType.Information, entries["plain"]);
        Assert.Equal(4, entries.Count);
        Directory.Delete(dir, true);
    }
}
