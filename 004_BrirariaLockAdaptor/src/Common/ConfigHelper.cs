/*
 * Key/value settings stored as an XML file of Item elements, each with Key and Value attributes,
 * under a Config root. ConfigHelper is a static facade over one ConfigManager built in its static
 * constructor, so the file location is chosen once per process, on first use. The constructor uses
 * the file next to the assembly if it exists; otherwise it migrates a copy found in the AppData
 * folder; otherwise it starts empty, and the log path follows the same choice. Reads, writes and
 * removals all run under one lock, each change rewrites the whole file at once, and the public
 * methods log failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Briraria.LockAdaptor.Common
{
    /// <summary>
    /// کلاس مدیریت تنظیمات با ذخیره پایدار در فایل XML کنار اسمبلی یا در اپ دیتا در صورت عدم دسترسی
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// The single shared instance; an exception escaping its constructor would surface as
        /// TypeInitializationException on every later ConfigHelper call.
        /// </summary>
        private static readonly ConfigManager _config;

        static ConfigHelper()
        {
            _config = new ConfigManager();
        }

        /// <summary>
        /// Returns defaultValue when the key is absent or its Item has no Value attribute.
        /// </summary>
        public static string GetValue(string key, string defaultValue = "")
        {
            return _config.GetValue(key, defaultValue);
        }

        /// <summary>
        /// Adds the key or overwrites its value, then rewrites the file.
        /// </summary>
        public static void SetValue(string key, string value)
        {
            _config.SetValue(key, value);
        }

        public static void RemoveKey(string key)
        {
            _config.RemoveKey(key);
        }
    }

    /// <summary>
    /// مدیریت تنظیمات به صورت فایل + fallback در اپ دیتا
    /// </summary>
    internal class ConfigManager
    {
        private readonly string _filePath;
        private readonly string _logPath;
        /// <summary>
        /// The in-memory tree. It is replaced by Load or InitializeDefault and changed in place by
        /// SetValue and RemoveKey, always under _syncLock.
        /// </summary>
        private XDocument _doc;
        private readonly object _syncLock = new object();

        public ConfigManager()
        {
            string fileName = "BrirariaLockAdaptor.config";
            string logName = "BrirariaLockAdaptor.log";

            string baseDir = Path.GetDirectoryName(typeof(ConfigManager).Assembly.Location);

            // مسیر کنار اسمبلی
            string filePathNextToAssembly = Path.Combine(baseDir, fileName);
            string logPathNextToAssembly = Path.Combine(baseDir, logName);

            // مسیر در AppData
            string fallbackFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BrirariaLockAdaptor");
            string filePathInAppData = Path.Combine(fallbackFolder, fileName);
            string logPathInAppData = Path.Combine(fallbackFolder, logName);

            try
            {
                // حالت اول: فایل در کنار اسمبلی وجود داره
                if (File.Exists(filePathNextToAssembly))
                {
                    _filePath = filePathNextToAssembly;
                    _logPath = logPathNextToAssembly;
                    Load(filePathNextToAssembly);
                    return;
                }

                // حالت دوم: فایل در AppData وجود داره
                if (File.Exists(filePathInAppData))
                {
                    // The AppData copy is loaded and then saved once to the chosen path, so when
                    // the assembly folder is writable, later runs take case one; the AppData copy
                    // itself is not deleted.
                    _filePath = CanWriteToFolder(baseDir) ? filePathNextToAssembly : filePathInAppData;
                    _logPath = CanWriteToFolder(baseDir) ? logPathNextToAssembly : logPathInAppData;
                    Load(filePathInAppData);
                    Save(); // یکبار ذخیره در مسیر جدید
                    return;
                }

                // حالت سوم: هیچ فایلی وجود ندارد
                _filePath = CanWriteToFolder(baseDir) ? filePathNextToAssembly : filePathInAppData;
                _logPath = CanWriteToFolder(baseDir) ? logPathNextToAssembly : logPathInAppData;
                InitializeDefault();
                Save();
            }
            catch (Exception ex)
            {
                // Any exception above lands here: AppData is forced as the location and settings
                // restart empty. The error is logged only after the paths are set, because
                // WriteLog needs _logPath.
                Directory.CreateDirectory(fallbackFolder);
                _filePath = filePathInAppData;
                _logPath = logPathInAppData;
                InitializeDefault();
                Save();
                WriteLog("[Init Exception] " + ex.Message);
            }
        }

        private void InitializeDefault()
        {
            lock (_syncLock)
            {
                _doc = new XDocument(new XElement("Config"));
            }
        }

        private void Load(string path)
        {
            lock (_syncLock)
            {
                _doc = XDocument.Load(path);
            }
        }

        /// <summary>
        /// SetValue and RemoveKey call this while already holding _syncLock; the lock is re-entrant
        /// for the same thread, so this does not deadlock. Save errors are logged and swallowed, so
        /// the in-memory change stays even when the file was not written.
        /// </summary>
        private void Save()
        {
            lock (_syncLock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
                    _doc.Save(_filePath);
                }
                catch (Exception ex)
                {
                    WriteLog("[Save Exception] " + ex.Message);
                }
            }
        }

        public string GetValue(string key, string defaultValue = "")
        {
            lock (_syncLock)
            {
                try
                {
                    // The lookup is an exact, case-sensitive match on the Key attribute, and with
                    // duplicate Items the first one wins. An Item without a Key casts to null.
                    var el = _doc.Root.Elements("Item")
                        .FirstOrDefault(x => (string)x.Attribute("Key") == key);

                    var value = el?.Attribute("Value")?.Value ?? defaultValue;
                    return value;
                }
                catch (Exception ex)
                {
                    WriteLog($"[Get Exception] Key='{key}' {ex.Message}");
                    return defaultValue;
                }
            }
        }

        public void SetValue(string key, string value)
        {
            lock (_syncLock)
            {
                try
                {
                    var el = _doc.Root.Elements("Item")
                        .FirstOrDefault(x => (string)x.Attribute("Key") == key);

                    if (el != null)
                    {
                        el.SetAttributeValue("Value", value);
                        // Each update or add writes both the key and the value into the log file.
                        WriteLog($"[Update] Key='{key}' Value='{value}' updated");
                    }
                    else
                    {
                        _doc.Root.Add(new XElement("Item",
                            new XAttribute("Key", key),
                            new XAttribute("Value", value)));
                        WriteLog($"[Add] Key='{key}' Value='{value}' added");
                    }

                    Save();
                }
                catch (Exception ex)
                {
                    WriteLog($"[Set Exception] Key='{key}' {ex.Message}");
                }
            }
        }

        public void RemoveKey(string key)
        {
            lock (_syncLock)
            {
                try
                {
                    var el = _doc.Root.Elements("Item")
                        .FirstOrDefault(x => (string)x.Attribute("Key") == key);

                    if (el != null)
                    {
                        el.Remove();
                        WriteLog($"[Remove] Key='{key}' removed");
                        // Save runs only when something was removed, so an unknown key is a silent
                        // no-op.
                        Save();
                    }
                }
                catch (Exception ex)
                {
                    WriteLog($"[Remove Exception] Key='{key}' {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Appends a line stamped to the millisecond and creates the folder if needed. Every error
        /// is swallowed, so logging cannot break its callers.
        /// </summary>
        private void WriteLog(string message)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_logPath));
                string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}";
                File.AppendAllText(_logPath, line + Environment.NewLine);
            }
            catch
            {
                // ثبت خطا نباید باعث خرابی کل سیستم شود
            }
        }
        /// <summary>
        /// Tests write access by creating and deleting a uniquely named temp file; any exception,
        /// including a missing folder, gives false.
        /// </summary>
        private bool CanWriteToFolder(string folder)
        {
            try
            {
                string testFile = Path.Combine(folder, Guid.NewGuid().ToString() + ".tmp");
                File.WriteAllText(testFile, "test");
                File.Delete(testFile);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
