// Stand-in for Android.Content.Res: resource ids are named through the app's generated Resource classes,
// and the resource files are read from Resources/ and Assets/ beside the program (copied to the output).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>Stand-in: names resource ids and reads the value files.</summary>
    public class Resources : Java.Lang.Object
    {
        private static readonly List<Type> ResourceClasses = new List<Type>();
        private static Dictionary<int, (string Type, string Name)> names;
        private static Dictionary<string, string> values;

        public static Resources System { get; } = new Resources();

        /// <summary>Stand-in hook: the folder holding Resources/ and Assets/ (default: the program's folder).</summary>
        public static string BaseDirectory { get; set; } = AppContext.BaseDirectory;

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        /// <summary>
        /// Stand-in hook: the generated Resource classes that name the ids (e.g. the app's Resource, or ValraDor.Resource
        /// for the library alone); later ones win. Without a registration every class named Resource outside Android is used.
        /// </summary>
        public static void Register(params Type[] resourceClasses)
        {
            lock (ResourceClasses)
            {
                ResourceClasses.AddRange(resourceClasses);
                names = null;
            }
        }

        /// <summary>The type ("layout", "id", "string"...) and name of a resource id.</summary>
        public static (string Type, string Name) GetName(int id) =>
            Names().TryGetValue(id, out var name) ? name : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));

        /// <summary>The id of a named resource ("id", "x"); -1 if none.</summary>
        public static int GetId(string type, string name)
        {
            return Names().Where(n => n.Value.Type == type && n.Value.Name == name).Select(n => n.Key).DefaultIfEmpty(-1).First();
        }

        private static Dictionary<int, (string Type, string Name)> Names()
        {
            lock (ResourceClasses)
            {
                if (names == null)
                {
                    var classes = ResourceClasses.Count > 0 ? ResourceClasses : AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                        .SelectMany(a => a.GetExportedTypes()).Where(t => t.Name == "Resource" && t.Namespace?.StartsWith("Android") == false).ToList();
                    names = new Dictionary<int, (string, string)>();

                    // The framework's list id (@android:id/list), as a ListFragment's layout names it; it comes first.
                    names[Android.Widget.ListView.ListId] = ("id", "list");
                    foreach (var nested in classes.SelectMany(c => c.GetNestedTypes()).Where(t => t.Name != "Styleable"))
                    {
                        foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        {
                            names[(int)field.GetValue(null)] = (nested.Name.ToLowerInvariant(), field.Name);
                        }
                    }
                }

                return names;
            }
        }

        public static string ResourcePath(string relativePath) => Path.Combine(BaseDirectory, "Resources", relativePath);

        /// <summary>A value from Resources/values/*.xml ("string/name", "color/name").</summary>
        internal static string Value(string type, string name)
        {
            lock (ResourceClasses)
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    var folder = ResourcePath("values");
                    foreach (var file in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml") : new string[0])
                    {
                        foreach (var element in XDocument.Load(file).Root.Elements())
                        {
                            values[element.Name.LocalName + "/" + (string)element.Attribute("name")] = element.Value;
                        }
                    }
                }

                return values.TryGetValue(type + "/" + name, out var value) ? value : throw new NotFoundException(type + "/" + name);
            }
        }

        /// <summary>Resolves "@string/x" references; other text is returned as it is.</summary>
        internal static string Text(string text) =>
            text != null && text.StartsWith("@string/") ? Value("string", text.Substring(8)) : text;

        public string GetString(int id) => Value("string", GetName(id).Name);

        public Color GetColor(int id) => Color.Parse(Value("color", GetName(id).Name));

        public Drawable GetDrawable(int id) => new Drawable(GetName(id).Name);

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string message)
                : base(message)
            {
            }
        }
    }

    /// <summary>Stand-in: opens the files under Assets/ beside the program.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Resources.BaseDirectory, "Assets", fileName));
    }
}
