// Stand-in for the BelveNex host program: one step's markup, <TAG NAME="value" ... />.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins
{
    /// <summary>
    /// The attributes of one step, in the order they were read or set; names match in any case.
    /// </summary>
    public class AmlParam
    {
        private readonly List<KeyValuePair<string, string>> _attributes = new List<KeyValuePair<string, string>>();

        /// <summary>An empty step of the given tag.</summary>
        public AmlParam(string tag) { Tag = tag; }

        /// <summary>Reads a step's markup.</summary>
        public static AmlParam Parse(string markup)
        {
            XElement element = XElement.Parse(markup);
            AmlParam p = new AmlParam(element.Name.LocalName);
            foreach (XAttribute attribute in element.Attributes()) p.Set(attribute.Name.LocalName, attribute.Value);
            return p;
        }

        /// <summary>The element name, such as AMODS.</summary>
        public string Tag { get; }

        /// <summary>The step as markup: <c>&lt;TAG NAME="value" /&gt;</c>.</summary>
        public string Markup => "<" + Tag + string.Concat(_attributes.Select(a => " " + a.Key + "=\"" + SecurityElement.Escape(a.Value) + "\"")) + " />";

        public bool Has(string name) => IndexOf(name) >= 0;

        /// <summary>The value of the attribute, or "" when it is absent.</summary>
        public string GetString(string name) => GetString(name, string.Empty);

        /// <summary>The value of the attribute, or <paramref name="fallback"/> when it is absent.</summary>
        public string GetString(string name, string fallback)
        {
            int i = IndexOf(name);
            return i < 0 ? fallback : _attributes[i].Value;
        }

        /// <summary>True when the value is yes, true or 1, in any case.</summary>
        public bool GetBoolean(string name)
        {
            string value = GetString(name).Trim();
            return value.Equals("yes", StringComparison.OrdinalIgnoreCase) || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "1";
        }

        /// <summary>
        /// The member whose <see cref="EnumMarkupAttribute.Parameter"/> is the saved text (in any case);
        /// <paramref name="fallback"/> when the attribute is absent or matches none, unless
        /// <paramref name="strict"/>, when an unknown text throws.
        /// </summary>
        public T GetEnum<T>(string name, T fallback, bool strict = false) where T : struct, Enum
        {
            if (!Has(name)) return fallback;
            string text = GetString(name);
            foreach (T member in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(ParameterOf(member), text, StringComparison.OrdinalIgnoreCase)) return member;
            }
            if (strict) throw new ArgumentException(text + " is no value of " + typeof(T).Name + ".");
            return fallback;
        }

        /// <summary>
        /// Writes the attribute: text as it is, a boolean as YES or NO, an enum member as its
        /// markup parameter; null removes it.
        /// </summary>
        public void Set(string name, object value)
        {
            int i = IndexOf(name);
            if (value == null)
            {
                if (i >= 0) _attributes.RemoveAt(i);
                return;
            }
            string text = value is bool b ? (b ? "YES" : "NO") : value is Enum e ? ParameterOf(e) : Convert.ToString(value);
            KeyValuePair<string, string> attribute = new KeyValuePair<string, string>(i < 0 ? name : _attributes[i].Key, text);
            if (i < 0) _attributes.Add(attribute); else _attributes[i] = attribute;
        }

        private int IndexOf(string name) => _attributes.FindIndex(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));

        private static string ParameterOf(Enum member)
        {
            FieldInfo field = member.GetType().GetField(member.ToString());
            EnumMarkupAttribute markup = field?.GetCustomAttribute<EnumMarkupAttribute>();
            return markup?.Parameter ?? member.ToString();
        }
    }
}
