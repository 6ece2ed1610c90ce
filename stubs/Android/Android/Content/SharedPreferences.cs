// Stand-in for the Android platform (the shared preferences behind Android.Content.ISharedPreferences): no Android runs
// here; a preferences file as Android keeps it (<map> of <boolean>, <int> and <string> entries, shared_prefs/NAME.xml
// in the data folder). This process is its one writer, so each handle reads the file when it is made. A handle that is
// disposed (its Java peer let go) can no longer be used.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Android.Content
{
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, object> values;

        public SharedPreferences(string file)
        {
            this.file = file;
            values = File.Exists(file)
                ? XDocument.Load(file).Root.Elements().ToDictionary(e => (string)e.Attribute("name"), Read)
                : new Dictionary<string, object>();
        }

        static object Read(XElement entry) => entry.Name.LocalName switch
        {
            "boolean" => (bool)entry.Attribute("value"),
            "int" => (int)entry.Attribute("value"),
            "string" => entry.Value,
            _ => throw new InvalidDataException($"preference entry <{entry.Name.LocalName}> is not read here")
        };

        Dictionary<string, object> Values => Disposed ? throw new ObjectDisposedException(nameof(SharedPreferences)) : values;

        public int GetInt(string key, int defValue) => Values.TryGetValue(key, out var value) ? (int)value : defValue;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Write(Dictionary<string, object> changes)
        {
            foreach (var change in changes) Values[change.Key] = change.Value;
            var map = new XElement("map", Values.Select(v => v.Value switch
            {
                bool b => new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b ? "true" : "false")),
                int i => new XElement("int", new XAttribute("name", v.Key), new XAttribute("value", i.ToString(CultureInfo.InvariantCulture))),
                _ => new XElement("string", new XAttribute("name", v.Key), v.Value)
            }));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using var writer = XmlWriter.Create(file, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true });
            new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(writer);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            SharedPreferences Preferences => Disposed ? throw new ObjectDisposedException(nameof(Editor)) : preferences;

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }

            // false when the file could not be written
            public bool Commit()
            {
                try
                {
                    Preferences.Write(changes);
                }
                catch (IOException)
                {
                    return false;
                }
                changes.Clear();
                return true;
            }

            // Android writes the file in the background; here at once
            public void Apply() => Commit();
        }
    }
}
