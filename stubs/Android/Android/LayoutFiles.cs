// Stand-in: reads the layout files Resources/layout/NAME.axml (copied to the output) into views.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Stand-in: element names become view types (View is Android.Views.View, other plain names are Android.Widget
    /// types, dotted names are matched case-insensitively to full type names, so android.support.v4.widget.X and
    /// the app's own views resolve); attributes are handed to the view's (Context, IAttributeSet) constructor.
    /// </summary>
    internal static class LayoutFiles
    {
        private static readonly ConcurrentDictionary<string, Type> Types = new ConcurrentDictionary<string, Type>();

        public static View Inflate(Context context, int layoutId)
        {
            var name = Resources.GetName(layoutId).Name;
            var path = Resources.ResourcePath(Path.Combine("layout", name + ".axml"));
            return Create(context, XDocument.Load(File.Exists(path) ? path : Path.ChangeExtension(path, ".xml")).Root);
        }

        private static View Create(Context context, XElement element)
        {
            var attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToDictionary(a => a.Name.LocalName, a => a.Value);
            var type = Types.GetOrAdd(element.Name.LocalName, Find);
            var view = (View)Activator.CreateInstance(type, context, new AttributeSet(attributes));
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).AddView(Create(context, child));
            }

            return view;
        }

        private static Type Find(string name)
        {
            var fullName = name == "View" ? "Android.Views.View" : name.Contains('.') ? name : "Android.Widget." + name;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false, true)).FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException("Unknown view type in layout: " + name);
        }
    }
}
