// Stand-in for the BelveNex host program: the host's part of design time, and no more. It finds
// the actions of a plug-in, the action and activity of a step's markup, loads the step into its
// binder, describes it and saves it back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BelveNex.Plugins
{
    /// <summary>What the host made of one step.</summary>
    public class StepResult
    {
        public ActionInfo Action { get; set; }
        public ActivityInfo Activity { get; set; }
        public GenericBinder Binder { get; set; }
        public string Description { get; set; }
        /// <summary>The markup the binder saved into a fresh step.</summary>
        public string SavedMarkup { get; set; }
    }

    /// <summary>The actions of one plug-in assembly, as the designer loads them.</summary>
    public class PluginHost
    {
        public PluginHost(Assembly plugin)
        {
            Actions = plugin.GetTypes()
                .Where(t => typeof(ActionInfo).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<ActionAttribute>() != null)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .Select(t => (ActionInfo)Activator.CreateInstance(t)).ToArray();
        }

        public IList<ActionInfo> Actions { get; }

        /// <summary>Finds the action and activity of <paramref name="markup"/>, loads, describes and saves it.</summary>
        public StepResult Run(string markup)
        {
            string tag = AmlParam.Parse(markup).Tag;
            ActivityInfo legacy = Actions.SelectMany(a => a.Activities).FirstOrDefault(a => a.LegacyTags.Contains(tag, StringComparer.OrdinalIgnoreCase));
            ActionInfo action = legacy?.Action ?? Actions.FirstOrDefault(a => string.Equals(a.Tag, tag, StringComparison.OrdinalIgnoreCase))
                ?? throw new ActionNotSupportedException();
            AmlParam p = AmlParam.Parse(action.UpgradeAML(markup, 0, 0, 0));
            ActivityInfo activity = legacy ?? Find(action, p.GetString("ACTIVITY"));
            return Run(activity, p);
        }

        /// <summary>Loads <paramref name="p"/> into the binder of <paramref name="activity"/>, describes and saves it.</summary>
        public StepResult Run(ActivityInfo activity, AmlParam p)
        {
            StepContext context = new StepContext(activity);
            GenericBinder binder = activity.CreateBinder();
            binder.Load(p, context);
            AmlParam saved = new AmlParam(activity.Id == null ? p.Tag : activity.Action.Tag.ToUpperInvariant());
            if (activity.Id != null) saved.Set("ACTIVITY", activity.Id);
            binder.Save(saved, context);
            return new StepResult { Action = activity.Action, Activity = activity, Binder = binder, Description = activity.GetStepDescription(p), SavedMarkup = saved.Markup };
        }

        /// <summary>The activity whose id is <paramref name="id"/> (any case); none given: the action's default.</summary>
        public static ActivityInfo Find(ActionInfo action, string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                Type defaultActivity = action.GetType().GetCustomAttribute<ActionAttribute>().DefaultActivity;
                return action.Activities.First(a => a.GetType() == defaultActivity);
            }
            return action.Activities.FirstOrDefault(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase))
                ?? throw new ActionNotSupportedException();
        }
    }
}
