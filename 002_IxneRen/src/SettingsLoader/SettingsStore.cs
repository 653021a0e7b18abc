using System.Collections.Generic;
using System.IO;

namespace SettingsLoader
{
    partial class SettingsStore
    {
        private Dictionary<string, string> entries;
        public SettingsStore()
        {
            ResetSources();
            entries = new Dictionary<string, string>();
            // The store hands itself to InitializeInstance before the index is cleared.
            InitializeInstance(this);
            ClearEntries(entries);
        }

        public void LoadFiles()
        {
            DirectoryInfo folder = new DirectoryInfo((string)CombinePath(StartupMaintenance.AppMaintenance.StartupPath, Resources.StringTable.umiMnrVVBZ(61046)));
            FileInfo[] files = (FileInfo[])ListFiles(folder, Resources.StringTable.umiMnrVVBZ(108342));
            foreach (FileInfo file in files)
            {
                Categories.CategoryItem item = new Categories.CategoryItem((string)GetFullName(file));
                try
                {
                    ReadItem(item);
                }
                catch
                {
                    // A file that fails to read is skipped, and FinishReading is not called for
                    // it.
                    continue;
                }
                Dictionary<string, string> values = item.GetSettings();
                // Both keys are checked before indexing, but bool.Parse throws on any text other
                // than true or false (any case), and that exception is not caught here.
                if (values.ContainsKey(Resources.StringTable.umiMnrVVBZ(61086))
                    && values.ContainsKey(Resources.StringTable.umiMnrVVBZ(49362))
                    && ParseBool(values[Resources.StringTable.umiMnrVVBZ(61086)]))
                {
                    // A later file with the same name entry overwrites the earlier one, so the
                    // last file enumerated wins for a duplicate name.
                    entries[values[Resources.StringTable.umiMnrVVBZ(49362)]] = (string)GetFullName(file);
                }
                FinishReading(item);
            }
        }

        public void Release()
        {
            ClearEntries(entries);
            // After Release, every other member except Release throws, since the dictionary is
            // null.
            entries = null;
        }

        public List<string> GetKeys()
        {
            return new List<string>(entries.Keys);
        }

        public string GetValue(string key)
        {
            // Throws KeyNotFoundException for an unknown key.
            return entries[key];
        }

        public string GetFirstValue()
        {
            // Throws when the index is empty; "first" follows dictionary enumeration order, which
            // is not guaranteed to match insertion order.
            string firstKey = GetKeys()[0];
            return GetValue(firstKey);
        }

        public void SetValue(string key, string value)
        {
            entries[key] = value;
        }

        public void RenameKey(string oldKey, string newKey)
        {
            // Throws KeyNotFoundException if oldKey is absent; if newKey already exists its value
            // is replaced; if both keys are equal the entry is removed.
            entries[newKey] = entries[oldKey];
            entries.Remove(oldKey);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetSources()
        {
            App.Startup.Initializer.Initialize();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearEntries(object dictionary)
        {
            ((Dictionary<string, string>)dictionary).Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombinePath(object first, object second)
        {
            // Plain concatenation adds no separator, so the second part must bring its own leading
            // separator if the start path lacks a trailing one.
            return (string)first + (string)second;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ListFiles(object directory, object pattern)
        {
            return ((DirectoryInfo)directory).GetFiles((string)pattern);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFullName(object info)
        {
            return ((FileSystemInfo)info).FullName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadItem(object item)
        {
            ((Categories.CategoryItem)item).Open();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ParseBool(object text)
        {
            return bool.Parse((string)text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FinishReading(object item)
        {
            ((Configuration.ConfigDictionaryProvider)item).Close();
        }
    }
}
