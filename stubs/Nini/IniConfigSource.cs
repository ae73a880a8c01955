// Stand-in for the Nini library (Nini.Config), written from the callers (ConfiguracionBase,
// ConfiguracionJalleLiaConfig). The ini-parser package reads and writes the INI text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using IniParser;
using IniParser.Model;
using IniParser.Model.Configuration;
using IniParser.Parser;

namespace Nini.Config
{
    public interface IConfig
    {
        string GetString(string key, string defaultValue);
        int GetInt(string key, int defaultValue);
        long GetLong(string key, long defaultValue);
        void Set(string key, object value);
    }

    public class IniConfigSource
    {
        internal readonly IniData Data;

        public IniConfigSource()
        {
            Data = new IniData();
            Configs = new ConfigCollection(this);
        }

        /// <summary>
        /// Reads the file at once. A line that is not a section, a key or a ';' comment, and a key
        /// before any section, throw. A repeated key keeps its first value.
        /// </summary>
        public IniConfigSource(string filePath)
        {
            var cfg = new IniParserConfiguration { AllowDuplicateKeys = true, AllowDuplicateSections = true, AllowKeysWithoutSection = false };
            Data = new IniDataParser(cfg).Parse(File.ReadAllText(filePath));
            Configs = new ConfigCollection(this);
        }

        /// <summary>
        /// False makes key lookups ignore case; section names always match exactly.
        /// </summary>
        public bool CaseSensitive { get; set; } = true;

        public ConfigCollection Configs { get; }

        /// <summary>
        /// Overwrites the file with the sections held: UTF-8 without BOM, CRLF, "key = value".
        /// </summary>
        public void Save(string path)
        {
            Data.Configuration.NewLineStr = "\r\n";
            new FileIniDataParser().WriteFile(path, Data, new UTF8Encoding(false));
        }
    }

    public class ConfigCollection
    {
        private readonly IniConfigSource _source;

        internal ConfigCollection(IniConfigSource source)
        {
            _source = source;
        }

        public IConfig this[string name]
        {
            get
            {
                SectionData section = _source.Data.Sections.GetSectionData(name);
                return section == null ? null : new IniConfig(_source, section.Keys);
            }
        }

        public void Clear()
        {
            _source.Data.Sections.Clear();
        }

        public IConfig Add(string name)
        {
            _source.Data.Sections.AddSection(name);
            return this[name];
        }
    }

    internal class IniConfig : IConfig
    {
        private readonly IniConfigSource _source;
        private readonly KeyDataCollection _keys;

        public IniConfig(IniConfigSource source, KeyDataCollection keys)
        {
            _source = source;
            _keys = keys;
        }

        public string GetString(string key, string defaultValue)
        {
            var comparison = _source.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            KeyData data = _keys.FirstOrDefault(k => string.Equals(k.KeyName, key, comparison));
            if (data == null)
                return defaultValue;
            // As Nini reads it: a value in double quotes is taken whole, any other ends at a ';'.
            string value = data.Value;
            if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
                return value.Substring(1, value.Length - 2);
            int comment = value.IndexOf(';');
            return comment < 0 ? value : value.Substring(0, comment).Trim();
        }

        /// <summary>
        /// Empty or non-numeric text throws FormatException, out of range OverflowException.
        /// </summary>
        public int GetInt(string key, int defaultValue)
        {
            string value = GetString(key, null);
            return value == null ? defaultValue : Convert.ToInt32(value, NumberFormatInfo.CurrentInfo);
        }

        public long GetLong(string key, long defaultValue)
        {
            string value = GetString(key, null);
            return value == null ? defaultValue : Convert.ToInt64(value, NumberFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// A new key goes after the others; a null value throws.
        /// </summary>
        public void Set(string key, object value)
        {
            _keys[key] = value.ToString().Replace("\n", "");
        }
    }
}
