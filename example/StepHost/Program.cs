// The start: does the host's part of design time for the plug-in, and no more.
//   StepHost.exe                  lists both actions and their activities, in the actions' order
//   StepHost.exe "<AMODS ... />"  for each step: its action, activity, description and saved markup
using System;
using BelveNex.Plugins;
using BelveNex.Plugins.Excel.Actions;

namespace StepHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            PluginHost host = new PluginHost(typeof(ExcelAction).Assembly);
            if (args.Length == 0)
            {
                foreach (ActionInfo action in host.Actions)
                {
                    Console.WriteLine(action.Tag + ": " + action.Title + " (" + action.Activities.Count + " activities)");
                    foreach (ActivityInfo activity in action.Activities)
                    {
                        Console.WriteLine("  " + (activity.Id ?? string.Join(", ", activity.LegacyTags)) + ": " + activity.Label + " - " + activity.Title);
                    }
                }
                return 0;
            }
            int failed = 0;
            foreach (string markup in args)
            {
                try
                {
                    StepResult step = host.Run(markup);
                    Console.WriteLine("action:      " + step.Action.Tag + " (" + step.Action.Title + ")");
                    Console.WriteLine("activity:    " + (step.Activity.Id ?? step.Activity.Name) + " (" + step.Activity.Label + ")");
                    Console.WriteLine("description: " + step.Description);
                    Console.WriteLine("saved:       " + step.SavedMarkup);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(markup + ": " + e.Message);
                    failed++;
                }
            }
            return failed == 0 ? 0 : 1;
        }
    }
}
