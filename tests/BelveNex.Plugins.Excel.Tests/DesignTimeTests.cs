using System.Linq;
using BelveNex.Plugins;
using BelveNex.Plugins.Excel.Actions;
using Xunit;

namespace BelveNex.Plugins.Excel.Tests
{
    /// <summary>The design-time jobs, through the host stand-in as the designer joins the plug-in.</summary>
    public class DesignTimeTests
    {
        private static readonly PluginHost Host = new PluginHost(typeof(ExcelAction).Assembly);

        [Fact]
        public void LoadingThePluginListsBothActionsWithTheirActivitiesInOrder()
        {
            ActionInfo excel = Host.Actions.Single(a => a.Tag == "amexcel");
            ActionInfo native = Host.Actions.Single(a => a.Tag == "amods");

            Assert.Equal(14, excel.Activities.Count);
            Assert.Equal(25, native.Activities.Count);
            Assert.Equal("Excel", excel.Title);
            Assert.Equal(new[] { "connect_workbook", "close_workbook", "add_worksheet" }, native.Activities.Take(3).Select(a => a.Id));
            Assert.Equal("Set cells", native.Activities.Single(a => a.Id == "set_cell").Label);
            Assert.Equal("Cell", native.Activities.Single(a => a.Id == "set_cell").Category);
        }

        [Theory]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" WORKBOOK=\"/tmp/book.xlsx\" CELLREF=\"B2\" NEWVALUE=\"42\" />",
            "Set cell B2 to \"42\" in workbook \"/tmp/book.xlsx\"")]
        public void AStepIsDescribedAndSavedSoThatItLoadsBackTheSame(string markup, string description)
        {
            StepResult step = Host.Run(markup);
            Assert.Equal(description, step.Description);

            StepResult again = Host.Run(step.SavedMarkup);
            Assert.Equal(description, again.Description);
            Assert.Equal(step.SavedMarkup, again.SavedMarkup);
        }
    }
}
