// Stand-in for the BelveNex host program: the attributes a plug-in puts on its actions,
// activities and enums. Only the members the plug-in sets are here.
using System;

namespace BelveNex.Plugins
{
    /// <summary>Where the designer lists an action.</summary>
    public enum ActionCategory
    {
        Input,
        Output
    }

    /// <summary>How the runtime runs an activity.</summary>
    [Flags]
    public enum ActivityTrait
    {
        None = 0,
        SynchronousInAppDomain = 1,
        RequiresVariableUpdate = 2
    }

    /// <summary>Titles, help and licence of an action; the texts are keys of <see cref="ResourceClass"/>.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionMetadataAttribute : Attribute
    {
        public string TitleResource { get; set; }
        public string DescriptionResource { get; set; }
        public string KeywordsResource { get; set; }
        public int HelpId { get; set; }
        public string LicenseId { get; set; }
        public ActionCategory Category { get; set; }
        public Type ResourceClass { get; set; }
    }

    /// <summary>The markup tag of an action and the activity a step without ACTIVITY runs.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        public string Tag { get; set; }
        public Type DefaultActivity { get; set; }
    }

    /// <summary>Label, title, keywords and category of an activity; the texts are keys of <see cref="ResourceClass"/>.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityMetadataAttribute : Attribute
    {
        public string LabelResource { get; set; }
        public string TitleResource { get; set; }
        public string KeywordsResource { get; set; }
        public string CategoryResource { get; set; }
        public int HelpId { get; set; }
        public Type ResourceClass { get; set; }
        public bool CreatesSession { get; set; }
        public ActivityTrait Traits { get; set; }
    }

    /// <summary>The ACTIVITY value of an activity, its action and its binder.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Id { get; set; }
        public Type BelongsTo { get; set; }
        public Type BinderType { get; set; }
    }

    /// <summary>The tag that steps of this activity carried before actions had activities.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class LegacyActivityAttribute : Attribute
    {
        public string ActionTag { get; set; }
    }
}

namespace BelveNex.Utilities.UI.Attributes
{
    /// <summary>The text an enum member is saved as in markup (<see cref="Parameter"/>) and its label.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumMarkupAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string LabelResource { get; set; }
        public string Parameter { get; set; }
    }
}
