// Stand-in for the BelveNex host program: the base classes a plug-in derives its actions,
// activities and binders from, and the context the host hands to a binder.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BelveNex.Plugins
{
    /// <summary>What the host hands to a binder while it loads or saves a step.</summary>
    public interface IContext
    {
        /// <summary>The activity of the step.</summary>
        ActivityInfo Info { get; }

        /// <summary>Turns a secret into the text stored in markup.</summary>
        string Encrypt(string text);

        /// <summary>Turns stored text back into the secret.</summary>
        string Decrypt(string text);
    }

    /// <summary>The context of one step. Secrets are stored base64-encoded: reversible, not secret.</summary>
    public class StepContext : IContext
    {
        public StepContext(ActivityInfo info) { Info = info; }

        public ActivityInfo Info { get; }

        public string Encrypt(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        public string Decrypt(string text) => Encoding.UTF8.GetString(Convert.FromBase64String(text));
    }

    /// <summary>The binder of a step and the text its description is written to.</summary>
    public class DescribeStepArgs
    {
        public DescribeStepArgs(GenericBinder binder, StringBuilder builder)
        {
            Binder = binder;
            Builder = builder;
        }

        public GenericBinder Binder { get; }

        public StringBuilder Builder { get; }
    }

    /// <summary>The settings of one step, loaded from and saved to its markup.</summary>
    public class GenericBinder : INotifyPropertyChanged
    {
        private string _SessionName;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The session the step works in.</summary>
        public string SessionName
        {
            get { return _SessionName; }
            set { _SessionName = value; RaisePropertyChanged("SessionName"); }
        }

        protected void RaisePropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public virtual void Load(AmlParam p, IContext context) { }

        public virtual void Save(AmlParam p, IContext context) { }

        /// <summary>The text a step runs with for the setting <paramref name="name"/>.</summary>
        protected static string GetString(string name, string value) => value;

        /// <summary>The number a step runs with for the setting <paramref name="name"/>.</summary>
        protected static int GetInt(string name, string value)
        {
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number)) return number;
            throw new MissingRequiredParameterException(name);
        }
    }

    /// <summary>One action of a plug-in: its tag, its activities and its errors.</summary>
    public abstract class ActionInfo
    {
        private ActivityInfo[] _activities;

        public virtual void DeclareExceptions(IList<BelveNexException> exceptions) { }

        /// <summary>The order the designer lists the activities in.</summary>
        protected virtual Type[] GetActivityOrder() => new Type[0];

        /// <summary>Rewrites a step saved by an older version; by default it stays as it is.</summary>
        public virtual string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion) => strTagline;

        /// <summary>The session a step names (its SESSION attribute), "" when it names none.</summary>
        public string GetSessionName(AmlParam p) => p.GetString("SESSION");

        /// <summary>Names the session of a step; none given: the step names none.</summary>
        public void SetSessionName(AmlParam p, string name) => p.Set("SESSION", string.IsNullOrEmpty(name) ? null : name);

        /// <summary>The markup tag of this action.</summary>
        public string Tag => GetType().GetCustomAttribute<ActionAttribute>().Tag;

        public ActionMetadataAttribute Metadata => GetType().GetCustomAttribute<ActionMetadataAttribute>();

        public string Title => Resource(Metadata.ResourceClass, Metadata.TitleResource);

        public string Description => Resource(Metadata.ResourceClass, Metadata.DescriptionResource);

        public string Keywords => Resource(Metadata.ResourceClass, Metadata.KeywordsResource);

        /// <summary>The activities of this action in <see cref="GetActivityOrder"/> order.</summary>
        public IList<ActivityInfo> Activities => _activities ?? (_activities = GetActivityOrder().Select(t =>
        {
            ActivityInfo activity = (ActivityInfo)Activator.CreateInstance(t);
            activity.Action = this;
            return activity;
        }).ToArray());

        /// <summary>The text of a resource key of the plug-in's strongly typed resource class.</summary>
        internal static string Resource(Type resourceClass, string key)
        {
            if (resourceClass == null || string.IsNullOrEmpty(key)) return null;
            PropertyInfo property = resourceClass.GetProperty(key, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (property == null) throw new System.Resources.MissingManifestResourceException(resourceClass.FullName + " has no resource " + key + ".");
            return (string)property.GetValue(null);
        }
    }

    /// <summary>One activity of an action: how its steps are bound and described.</summary>
    public abstract class ActivityInfo
    {
        /// <summary>The action this activity belongs to.</summary>
        public ActionInfo Action { get; internal set; }

        public virtual void DeclareExceptions(IList<BelveNexException> exceptions) { }

        /// <summary>Writes the description of the step bound in <paramref name="args"/>.</summary>
        public virtual void DescribeStep(DescribeStepArgs args) { }

        /// <summary>The description of a step: its binder, loaded from <paramref name="p"/>, described.</summary>
        public virtual string GetStepDescription(AmlParam p)
        {
            GenericBinder binder = CreateBinder();
            binder.Load(p, new StepContext(this));
            StringBuilder builder = new StringBuilder();
            DescribeStep(new DescribeStepArgs(binder, builder));
            return builder.ToString();
        }

        public ActivityAttribute Attribute => GetType().GetCustomAttribute<ActivityAttribute>();

        public ActivityMetadataAttribute Metadata => GetType().GetCustomAttribute<ActivityMetadataAttribute>();

        /// <summary>The ACTIVITY value of its steps; null for an activity reached only by its legacy tag.</summary>
        public string Id => Attribute?.Id;

        /// <summary>
        /// The tags its steps carried before actions had activities: those of [LegacyActivity], or for
        /// an activity without [Activity] the action's tag and its own name (CreateWorkbookActivity:
        /// AMEXCELCREATEWORKBOOK).
        /// </summary>
        public IEnumerable<string> LegacyTags
        {
            get
            {
                IEnumerable<string> tags = GetType().GetCustomAttributes<LegacyActivityAttribute>().Select(a => a.ActionTag);
                return Attribute != null ? tags : tags.Concat(new[] { (Action.Tag + Name).ToUpperInvariant() });
            }
        }

        /// <summary>The type name less its Activity ending.</summary>
        public string Name => GetType().Name.EndsWith("Activity") ? GetType().Name.Substring(0, GetType().Name.Length - "Activity".Length) : GetType().Name;

        /// <summary>The binder of [Activity], else the plug-in's binder named after the activity.</summary>
        public Type BinderType => Attribute?.BinderType ?? GetType().Assembly.GetTypes().First(t => t.Name == Name + "Binder" && typeof(GenericBinder).IsAssignableFrom(t));

        public GenericBinder CreateBinder() => (GenericBinder)Activator.CreateInstance(BinderType);

        public string Label => ActionInfo.Resource(Metadata?.ResourceClass, Metadata?.LabelResource) ?? Name;

        public string Title => ActionInfo.Resource(Metadata?.ResourceClass, Metadata?.TitleResource) ?? Name;

        public string Keywords => ActionInfo.Resource(Metadata?.ResourceClass, Metadata?.KeywordsResource);

        public string Category => ActionInfo.Resource(Metadata?.ResourceClass, Metadata?.CategoryResource);
    }
}
