/*
 * Drives the plug-in's two actions through PluginHost the way the designer does: it lists actions
 * and activities, resolves a step's markup to an action and an activity, loads the step into a
 * binder, describes it and saves it. One host is built from the plug-in assembly and shared by
 * every test, so the action objects and their cached activity lists are the same in each. The
 * round-trip theory runs a step's markup through Run and then runs the saved markup through Run
 * again, so load, save and upgrade must agree with one another. Other tests call UpgradeAML,
 * DeclareExceptions and the installation check directly. The installation test creates and deletes
 * a registry key under the classes root around its calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.Excel;
using BelveNex.Plugins.Excel.Binders.ExcelNative;
using Microsoft.Win32;
using Xunit;

namespace BelveNex.Plugins.Excel.Tests
{
    /// <summary>The design-time jobs, through the host stand-in as the designer joins the plug-in.</summary>
    public class DesignTimeTests
    {
        /// <summary>
        /// Built once for the class and shared by every test, theory rows included. PluginHost
        /// keeps the non-abstract ActionInfo types that carry [Action] from the assembly holding
        /// ExcelAction, sorts them by full name and creates each one once. ActionInfo.Activities
        /// caches its array on first use, so the activity objects are shared as well, and any
        /// change one test made to them would be seen by later tests.
        /// </summary>
        private static readonly PluginHost Host = new PluginHost(typeof(ExcelAction).Assembly);

        /// <summary>
        /// Checks the catalogue the designer shows: both actions found by tag, their titles read
        /// from resources, and each action's activities in the order its GetActivityOrder gives.
        /// </summary>
        [Fact]
        public void LoadingThePluginListsBothActionsWithTheirActivitiesInOrder()
        {
            // Tag reads [Action].Tag, and == is an ordinal, case-sensitive comparison, so the
            // attribute must spell the tag in lower case exactly. Single fails when no action or
            // more than one carries the tag. Host.Run, by contrast, matches markup tags in any
            // case, which is how AMEXCEL steps reach this action.
            ActionInfo excel = Host.Actions.Single(a => a.Tag == "amexcel");
            // The same lookup for the second action, whose steps in the theory below are written
            // as AMODS and found by the case-insensitive tag match in Host.Run.
            ActionInfo native = Host.Actions.Single(a => a.Tag == "amods");

            // Title goes through ActionInfo.Resource, which uses reflection to read the static
            // string property named by TitleResource from the action's resource class. A key with
            // no such property throws MissingManifestResourceException instead of giving null, so
            // a renamed resource fails here.
            Assert.Equal("Excel", excel.Title);
            // The second action's title is read from its own metadata, so the two titles are
            // checked independently.
            Assert.Equal("Spreadsheet Files", native.Title);
            // Compared by Name, the type name less its Activity ending, and not by Id: Id is null
            // for an activity reached only by its legacy tag, while every activity has a name.
            // Assert.Equal on sequences checks both count and order, so these 14 names must come
            // in exactly this order, and adding, dropping or reordering an activity in
            // GetActivityOrder fails here.
            Assert.Equal(new[] { "ConnectWorkbook", "OpenWorkbook", "CloseWorkbook", "CreateWorkbook", "AddWorksheet", "ActivateWorksheet", "GetActiveWorksheet",
                "ActivateCell", "GetActiveCell", "GetCell", "SetCell", "CellsToDataset", "DatasetToCells", "RunMacro" }, excel.Activities.Select(a => a.Name));
            // The second action is compared by ACTIVITY id. These 25 ids are the values steps
            // write in ACTIVITY, and PluginHost.Find resolves them in any case. Order matters as
            // above. Find takes the first match, so a duplicate id would always resolve to the
            // earlier activity.
            Assert.Equal(new[] { "connect_workbook", "close_workbook", "add_worksheet", "rename_worksheet", "move_worksheet", "copy_worksheet", "remove_worksheet",
                "hide_unhide_worksheet", "activate_worksheet", "get_worksheet", "search", "list_worksheet", "activate_cell", "active_cell", "get_cell", "set_cell",
                "insert_cell", "delete_cell", "format", "get_cell_reference", "encrypt", "decrypt", "insert_row_column", "delete_row_column", "autofit_row_column" },
                native.Activities.Select(a => a.Id));
            // Only activities that carry [ActivityMetadata] are checked; one without it has null
            // Metadata, and Resource then returns null for every key.
            Assert.All(excel.Activities.Concat(native.Activities).Where(a => a.Metadata != null), a =>
            {
                // Label and Title fall back to Name when the resource is null, so these two checks
                // pass even for an empty resource key; they fail only on a resource whose text is
                // blank.
                Assert.False(string.IsNullOrWhiteSpace(a.Label));
                Assert.False(string.IsNullOrWhiteSpace(a.Title));
                // Keywords and Category have no fallback, because Resource returns null when the
                // key is null or empty. These two checks are what require every activity with
                // metadata to name both resources.
                Assert.False(string.IsNullOrWhiteSpace(a.Keywords));
                // A Category resource that exists but holds only spaces also fails, because
                // IsNullOrWhiteSpace is used and not IsNullOrEmpty.
                Assert.False(string.IsNullOrWhiteSpace(a.Category));
            });
            // Spot check that Label reads the resource text and does not fall back to the
            // activity's Name.
            Assert.Equal("Set cells", native.Activities.Single(a => a.Id == "set_cell").Label);
            // Category comes from the resource named by CategoryResource; the encrypt activity
            // must carry this exact text.
            Assert.Equal("Security", native.Activities.Single(a => a.Id == "encrypt").Category);
        }

        /// <summary>
        /// Each row gives a step's markup and the exact description expected for it. Run finds the
        /// activity in one of three ways, and all three appear here. A legacy tag such as
        /// AMEXCELOPENWORKBOOK is matched through LegacyTags. An ACTIVITY attribute is matched by
        /// Id in any case. A step with neither, like the AMODS row with only WORKBOOK, gets the
        /// action's DefaultActivity. Attribute names are written in mixed case (LASTCell,
        /// TraversBy, delimiter), and AmlParam finds attributes in any case.
        /// </summary>
        [Theory]
        [InlineData("<AMEXCEL ACTIVITY=\"connect_workbook\" WORKBOOK=\"/d/a.xlsx\" SESSION=\"S1\" OpenPassword=\"c2VjcmV0\" VISIBLE=\"NO\" />",
            "Open workbook \"/d/a.xlsx\" and start session \"S1\" without showing it")]
        [InlineData("<AMEXCEL ACTIVITY=\"connect_workbook\" CONNECTBY=\"create_workbook\" WORKBOOK=\"/d/n.xlsx\" SESSION=\"S1\" TEMPLATE=\"YES\" TEMPLATENAME=\"/d/t.xltx\" OVERWRITE=\"YES\" INVISIBLE=\"YES\" />",
            "Create workbook \"/d/n.xlsx\" and start session \"S1\" from template \"/d/t.xltx\" without showing it, overwriting an existing file")]
        [InlineData("<AMEXCELOPENWORKBOOK WORKBOOK=\"/d/a.xlsx\" INVISIBLE=\"YES\" />",
            "Open workbook \"/d/a.xlsx\" and start session \"ExcelSess1\" without showing it")]
        [InlineData("<AMEXCELCREATEWORKBOOK SESSION=\"S2\" WORKBOOK=\"/d/n.xlsx\" TEMPLATENAME=\"/d/t.xltx\" OVERWRITE=\"YES\" />",
            "Create workbook \"/d/n.xlsx\" and start session \"S2\" from template \"/d/t.xltx\", overwriting an existing file")]
        [InlineData("<AMEXCEL ACTIVITY=\"close_workbook\" SESSION=\"S1\" />",
            "Close the workbook of session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"close_workbook\" SESSION=\"S1\" SAVETYPE=\"save_as\" DESTINATION=\"/d/b.xlsx\" OVERWRITEDESTINATION=\"YES\" />",
            "Close the workbook of session \"S1\" and save it as \"/d/b.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"close_workbook\" SESSION=\"S1\" SAVE=\"NO\" />",
            "Close the workbook of session \"S1\" without saving changes")]
        [InlineData("<AMEXCEL ACTIVITY=\"close_workbook\" SESSION=\"S1\" SAVE=\"YES\" />",
            "Close the workbook of session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" SESSION=\"S1\" WORKSHEETNAME=\"Data\" LASTWORKSHEET=\"YES\" />",
            "Add worksheet \"Data\" at the end in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" WORKBOOK=\"/d/a.xlsx\" WORKSHEETNAME=\"C1\" SHEETTYPE=\"chart\" />",
            "Add chart sheet \"C1\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" SESSION=\"S1\" WORKSHEETNAME=\"M1\" SHEETTYPE=\"macro\" />",
            "Add macro sheet \"M1\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" SESSION=\"S1\" WORKSHEETNAME=\"D1\" SHEETTYPE=\"dialog\" />",
            "Add dialog sheet \"D1\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" SESSION=\"S1\" WORKSHEETNAME=\"T\" SHEETTYPE=\"specific_template\" TEMPLATENAME=\"/d/t.xltx\" />",
            "Add worksheet \"T\" from template \"/d/t.xltx\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"activate_worksheet\" SESSION=\"S1\" WORKSHEET=\"Data\" />",
            "Activate worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"activate_worksheet\" WORKBOOK=\"/d/a.xlsx\" BYINDEX=\"YES\" WORKSHEET=\"2\" />",
            "Activate worksheet number 2 in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"get_worksheet\" SESSION=\"S1\" WORKSHEETNAMEVARIABLE=\"name\" WORKSHEETINDEXVARIABLE=\"idx\" />",
            "Get the active worksheet in session \"S1\" and store its name in name and store its number in idx")]
        [InlineData("<AMEXCEL ACTIVITY=\"get_worksheet\" WORKBOOK=\"/d/a.xlsx\" WORKSHEETINDEXVARIABLE=\"idx\" />",
            "Get the active worksheet of workbook \"/d/a.xlsx\" and store its number in idx")]
        [InlineData("<AMEXCEL ACTIVITY=\"activate_cell\" SESSION=\"S1\" CELLREF=\"B2\" />",
            "Activate cell B2 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"activate_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"cellbyposition\" CELLROW=\"2\" CELLCOLUMN=\"3\" />",
            "Activate the cell at row 2, column 3 in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"activate_cell\" SESSION=\"S1\" ACTION=\"rangebyreference\" UPPERLEFTREF=\"A1\" LOWERRIGHTREF=\"C3\" />",
            "Select the range A1:C3 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"activate_cell\" SESSION=\"S1\" ACTION=\"rangebyposition\" UPPERLEFTROW=\"1\" UPPERLEFTCOLUMN=\"2\" LOWERRIGHTROW=\"3\" LOWERRIGHTCOLUMN=\"4\" />",
            "Select the range from row 1, column 2 to row 3, column 4 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"active_cell\" SESSION=\"S1\" CELLREFVARIABLE=\"ref\" />",
            "Get the active cell in session \"S1\" and store its reference in ref")]
        [InlineData("<AMEXCEL ACTIVITY=\"active_cell\" SESSION=\"S1\" ACTION=\"cellbyposition\" CELLROWVARIABLE=\"r\" CELLCOLUMNVARIABLE=\"c\" />",
            "Get the active cell in session \"S1\" and store its row in r and column in c")]
        [InlineData("<AMEXCEL ACTIVITY=\"active_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"rangebyreference\" UPPERLEFTREFVARIABLE=\"ul\" LOWERRIGHTREFVARIABLE=\"lr\" />",
            "Get the active cell of workbook \"/d/a.xlsx\" and store the selection's upper left cell in ul and lower right cell in lr")]
        [InlineData("<AMEXCEL ACTIVITY=\"active_cell\" SESSION=\"S1\" ACTION=\"rangebyposition\" UPPERLEFTROWVARIABLE=\"r1\" UPPERLEFTCOLUMNVARIABLE=\"c1\" LOWERRIGHTROWVARIABLE=\"r2\" LOWERRIGHTCOLUMNVARIABLE=\"c2\" />",
            "Get the active cell in session \"S1\" and store the selection's rows and columns in r1, c1 to r2, c2")]
        [InlineData("<AMEXCEL ACTIVITY=\"get_cell\" SESSION=\"S1\" CELLREF=\"C3\" RESULTVARIABLE=\"v\" WORKSHEET=\"Data\" FORMATTEDVALUE=\"YES\" />",
            "Get cell C3 into v on worksheet \"Data\" as formatted text in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"get_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"cellbyposition\" CELLROW=\"4\" CELLCOLUMN=\"2\" RESULTVARIABLE=\"v\" />",
            "Get the cell at row 4, column 2 into v in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"get_cell\" SESSION=\"S1\" ACTION=\"rangebyreference\" STARTCELLREF=\"A1\" ENDCELLREF=\"C9\" RESULTDATASET=\"ds\" />",
            "Get cells A1 to C9 into dataset \"ds\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"get_cell\" SESSION=\"S1\" ACTION=\"rangebyreference\" STARTCELLREF=\"A1\" LASTCell=\"YES\" RESULTDATASET=\"ds\" />",
            "Get the cells up to the last used cell into dataset \"ds\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"cells_to_dataset\" SESSION=\"S1\" STARTCELLROW=\"1\" STARTCELLCOLUMN=\"1\" ENDCELLROW=\"5\" ENDCELLCOLUMN=\"3\" RESULTDATASET=\"ds\" />",
            "Get the cells from row 1, column 1 to row 5, column 3 into dataset \"ds\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" SESSION=\"S1\" CELLREF=\"A1\" NEWVALUE=\"hello\" />",
            "Set cell A1 to \"hello\" in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"5\" NEWVALUE=\"7\" WORKSHEET=\"Data\" />",
            "Set the cell at row 2, column 5 to \"7\" on worksheet \"Data\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"dataset_to_cells\" SESSION=\"S1\" DATASET=\"ds\" CELLREF=\"B2\" />",
            "Write dataset \"ds\" into the cells from B2 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"dataset\" DATASET=\"ds\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" />",
            "Write dataset \"ds\" into the cells from row 2, column 2 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"1,2,3\" CELLREF=\"A1\" />",
            "Write the list \"1,2,3\" horizontally from cell A1 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"1,2,3\" CELLREF=\"A1\" TraversBy=\"vertical\" />",
            "Write the list \"1,2,3\" vertically from cell A1 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"1 2\" delimiter=\"space\" ACTION=\"cell_position\" CELLROW=\"3\" CELLCOLUMN=\"1\" />",
            "Write the list \"1 2\" horizontally from row 3, column 1 in session \"S1\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"1|2\" delimiter=\"custom\" customdelimiter=\"|\" ACTION=\"cell_position\" CELLROW=\"3\" CELLCOLUMN=\"1\" TraversBy=\"vertical\" />",
            "Write the list \"1|2\" vertically from row 3, column 1 in session \"S1\"")]
        [InlineData("<AMEXCELCELLSTODATASET SESSION=\"S1\" STARTCELLREF=\"A1\" ENDCELLREF=\"B5\" RESULTDATASET=\"ds\" />",
            "Get cells A1 to B5 into dataset \"ds\" in session \"S1\"")]
        [InlineData("<AMEXCELCELLSTODATASET WORKBOOK=\"/d/a.xlsx\" ACTION=\"cell_position\" STARTCELLROW=\"1\" STARTCELLCOLUMN=\"1\" ENDCELLROW=\"5\" ENDCELLCOLUMN=\"2\" RESULTDATASET=\"ds\" WORKSHEET=\"Data\" />",
            "Get the cells from row 1, column 1 to row 5, column 2 into dataset \"ds\" on worksheet \"Data\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCELDATASETTOCELLS SESSION=\"S1\" DATASET=\"ds\" CELLREF=\"B2\" />",
            "Write dataset \"ds\" into the cells from B2 in session \"S1\"")]
        [InlineData("<AMEXCELDATASETTOCELLS WORKBOOK=\"/d/a.xlsx\" DATASET=\"ds\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" WORKSHEET=\"Data\" />",
            "Write dataset \"ds\" into the cells from row 2, column 2 on worksheet \"Data\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"run_macro\" SOURCE=\"/d/m.xlsm\" MACRO=\"Go\" DESTINATION=\"/d/out.xlsm\" />",
            "Open workbook \"/d/m.xlsm\", run macro \"Go\" and save the workbook as \"/d/out.xlsm\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"run_macro\" SOURCE=\"/d/m.xlsm\" WORKSHEET=\"Data\" TYPE=\"specific_worksheet\" CELLREF=\"B2\" MACRO=\"Go\" DESTINATION=\"/d/out.xlsm\" />",
            "Open workbook \"/d/m.xlsm\" on worksheet \"Data\"Activate cell B2, run macro \"Go\" and save the workbook as \"/d/out.xlsm\"")]
        [InlineData("<AMODS ACTIVITY=\"connect_workbook\" WORKBOOK=\"/d/a.xlsx\" SESSION=\"S1\" OpenPassword=\"c2VjcmV0\" />",
            "Open workbook \"/d/a.xlsx\" and start session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"connect_workbook\" CONNECTBY=\"create_workbook\" WORKBOOK=\"/d/n.ods\" SESSION=\"S1\" TEMPLATENAME=\"/d/t.xlsx\" TemplatePassword=\"cHc=\" OVERWRITE=\"YES\" INVISIBLE=\"YES\" />",
            "Create workbook \"/d/n.ods\" and start session \"S1\" from template \"/d/t.xlsx\" without showing it, overwriting an existing file")]
        [InlineData("<AMODS WORKBOOK=\"/d/x.xlsx\" />",
            "Open workbook \"/d/x.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"close_workbook\" SESSION=\"S1\" />",
            "Close the workbook of session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"close_workbook\" SESSION=\"S1\" SAVETYPE=\"do_not_save\" />",
            "Close the workbook of session \"S1\" without saving changes")]
        [InlineData("<AMODS ACTIVITY=\"close_workbook\" SESSION=\"S1\" SAVE=\"YES\" />",
            "Close the workbook of session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"close_workbook\" SESSION=\"S1\" SAVETYPE=\"save_as\" DESTINATION=\"/d/b.ods\" />",
            "Close the workbook of session \"S1\" and save it as \"/d/b.ods\"")]
        [InlineData("<AMODS ACTIVITY=\"add_worksheet\" SESSION=\"S1\" WORKSHEETNAME=\"Data\" LASTWORKSHEET=\"YES\" />",
            "Add worksheet \"Data\" at the end in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"add_worksheet\" WORKBOOK=\"/d/a.xlsx\" WORKSHEETNAME=\"T\" SHEETTYPE=\"specific_template\" TEMPLATENAME=\"/d/t.xlsx\" LASTWORKSHEET=\"before_active\" />",
            "Add worksheet \"T\" from template \"/d/t.xlsx\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"rename_worksheet\" SESSION=\"S1\" WORKSHEETNAME=\"Old\" WORKSHEETNEWNAME=\"New\" />",
            "Rename worksheet \"Old\" to \"New\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"move_worksheet\" SESSION=\"S1\" SOURCEWORKSHEET=\"A\" MOVETO=\"after\" DESTINATIONWORKSHEET=\"B\" />",
            "Move worksheet \"A\" after worksheet \"B\"")]
        [InlineData("<AMODS ACTIVITY=\"move_worksheet\" SESSION=\"S1\" SOURCEWORKSHEET=\"A\" />",
            "Move worksheet \"A\" to the beginning")]
        [InlineData("<AMODS ACTIVITY=\"move_worksheet\" SESSION=\"S1\" SOURCEWORKSHEET=\"A\" MOVETO=\"end\" />",
            "Move worksheet \"A\" to the end")]
        [InlineData("<AMODS ACTIVITY=\"copy_worksheet\" SESSION=\"S1\" SOURCEWORKSHEET=\"A\" DESTINATIONWORKSHEET=\"A2\" />",
            "Copy worksheet \"A\" to \"A2\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"copy_worksheet\" WORKBOOK=\"/d/a.xlsx\" COPYTO=\"specific\" SOURCEWORKBOOK=\"/d/src.xlsx\" SOURCEWORKSHEET=\"A\" DESTINATIONWORKSHEET=\"A2\" />",
            "Copy worksheet \"A\" to \"A2\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"remove_worksheet\" SESSION=\"S1\" WORKSHEET=\"A\" />",
            "Remove worksheet \"A\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"hide_unhide_worksheet\" WORKBOOK=\"/d/a.xlsx\" WORKSHEET=\"A\" />",
            "Hide worksheet \"A\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"hide_unhide_worksheet\" SESSION=\"S1\" WORKSHEET=\"A\" ACTIONTYPE=\"unhide\" />",
            "Unhide worksheet \"A\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"activate_worksheet\" SESSION=\"S1\" WORKSHEET=\"Data\" />",
            "Activate worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"activate_worksheet\" SESSION=\"S1\" BYINDEX=\"YES\" WORKSHEET=\"3\" />",
            "Activate worksheet number 3 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_worksheet\" WORKBOOK=\"/d/a.xlsx\" WORKSHEETNAMEVARIABLE=\"n\" />",
            "Get the active worksheet of workbook \"/d/a.xlsx\" and store its name in n")]
        [InlineData("<AMODS ACTIVITY=\"get_worksheet\" SESSION=\"S1\" WORKSHEETNAMEVARIABLE=\"n\" WORKSHEETINDEXVARIABLE=\"i\" />",
            "Get the active worksheet in session \"S1\" and store its name in n and store its number in i")]
        [InlineData("<AMODS ACTIVITY=\"search\" SESSION=\"S1\" SEARCH=\"total\" RESULTDATASET=\"hits\" />",
            "Search for \"total\" on all worksheets in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"search\" SESSION=\"S1\" SEARCH=\"total\" SEARCHTO=\"active\" RESULTDATASET=\"hits\" />",
            "Search for \"total\" on the active worksheet in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"search\" WORKBOOK=\"/d/a.xlsx\" SEARCH=\"total\" SEARCHTO=\"specific\" WORKSHEET=\"Data\" RESULTDATASET=\"hits\" />",
            "Search for \"total\" on worksheet \"Data\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"list_worksheet\" SESSION=\"S1\" RESULTDATASET=\"sheets\" />",
            "List the worksheets into dataset \"sheets\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"activate_cell\" SESSION=\"S1\" CELLREF=\"B2\" />",
            "Activate cell B2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"activate_cell\" SESSION=\"S1\" ACTION=\"cellbyposition\" CELLROW=\"2\" CELLCOLUMN=\"3\" />",
            "Activate the cell at row 2, column 3 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"activate_cell\" SESSION=\"S1\" ACTION=\"rangebyreference\" UPPERLEFTREF=\"A1\" LOWERRIGHTREF=\"C3\" WORKSHEET=\"Data\" />",
            "Select the range A1:C3 on worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"activate_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"rangebyposition\" UPPERLEFTROW=\"1\" UPPERLEFTCOLUMN=\"1\" LOWERRIGHTROW=\"2\" LOWERRIGHTCOLUMN=\"2\" />",
            "Select the range from row 1, column 1 to row 2, column 2 in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"active_cell\" WORKBOOK=\"/d/a.xlsx\" CELLREFVARIABLE=\"ref\" />",
            "Get the active cell of workbook \"/d/a.xlsx\" and store its reference in ref")]
        [InlineData("<AMODS ACTIVITY=\"active_cell\" SESSION=\"S1\" ACTION=\"cellbyposition\" CELLROWVARIABLE=\"r\" CELLCOLUMNVARIABLE=\"c\" WORKSHEET=\"Data\" />",
            "Get the active cell in session \"S1\" and store its row in r and column in c on worksheet \"Data\"")]
        [InlineData("<AMODS ACTIVITY=\"active_cell\" SESSION=\"S1\" ACTION=\"rangebyreference\" UPPERLEFTREFVARIABLE=\"ul\" LOWERRIGHTREFVARIABLE=\"lr\" />",
            "Get the active cell in session \"S1\" and store the selection's upper left cell in ul and lower right cell in lr")]
        [InlineData("<AMODS ACTIVITY=\"active_cell\" SESSION=\"S1\" ACTION=\"rangebyposition\" UPPERLEFTROWVARIABLE=\"r1\" UPPERLEFTCOLUMNVARIABLE=\"c1\" LOWERRIGHTROWVARIABLE=\"r2\" LOWERRIGHTCOLUMNVARIABLE=\"c2\" />",
            "Get the active cell in session \"S1\" and store the selection's rows and columns in r1, c1 to r2, c2")]
        [InlineData("<AMODS ACTIVITY=\"get_cell\" SESSION=\"S1\" CELLREF=\"B2\" RESULTVARIABLE=\"v\" />",
            "Get cell B2 into v in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell\" SESSION=\"S1\" CELLREF=\"B2\" RESULTVARIABLE=\"v\" VALUETYPE=\"formatted_value\" />",
            "Get cell B2 into v as formatted text in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell\" SESSION=\"S1\" ACTION=\"cellbyposition\" CELLROW=\"2\" CELLCOLUMN=\"2\" RESULTVARIABLE=\"v\" VALUETYPE=\"formula\" WORKSHEET=\"Data\" />",
            "Get the cell at row 2, column 2 into v on worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell\" SESSION=\"S1\" ACTION=\"rangebyreference\" STARTCELLREF=\"A1\" ENDCELLREF=\"C9\" RESULTDATASET=\"ds\" FIRSTROWCOLUMN=\"YES\" />",
            "Get cells A1 to C9 into dataset \"ds\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell\" SESSION=\"S1\" ACTION=\"rangebyreference\" STARTCELLREF=\"A1\" LASTCell=\"YES\" RESULTDATASET=\"ds\" />",
            "Get the cells from the start cell to the last used cell into dataset \"ds\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell\" SESSION=\"S1\" ACTION=\"rangebyposition\" STARTCELLROW=\"1\" STARTCELLCOLUMN=\"1\" ENDCELLROW=\"4\" ENDCELLCOLUMN=\"2\" RESULTDATASET=\"ds\" />",
            "Get the cells from row 1, column 1 to row 4, column 2 into dataset \"ds\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"rangebyposition\" STARTCELLROW=\"2\" STARTCELLCOLUMN=\"1\" LASTCell=\"YES\" RESULTDATASET=\"ds\" />",
            "Get the cells from the start position to the last used cell into dataset \"ds\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" WORKBOOK=\"/tmp/book.xlsx\" CELLREF=\"B2\" NEWVALUE=\"42\" />",
            "Set cell B2 to \"42\" in workbook \"/tmp/book.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"3\" NEWVALUE=\"x\" WORKSHEET=\"Data\" />",
            "Set the cell at row 2, column 3 to \"x\" on worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" CELLREF=\"B2\" CLEARCONTENTS=\"YES\" />",
            "Clear the contents of cell B2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"3\" />",
            "Clear the contents of the cell at row 2, column 3 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"dataset\" DATASET=\"ds\" CELLREF=\"B2\" INCLUDECOLUMNNAMES=\"YES\" />",
            "Write dataset \"ds\" into the cells from B2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"dataset\" DATASET=\"ds\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" />",
            "Write dataset \"ds\" into the cells from row 2, column 2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"a,b\" CELLREF=\"C1\" />",
            "Write the list \"a,b\" horizontally from cell C1 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"a,b\" CELLREF=\"C1\" TraversBy=\"vertical\" />",
            "Write the list \"a,b\" vertically from cell C1 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"a;b\" delimiter=\"semi_colon\" ACTION=\"cell_position\" CELLROW=\"1\" CELLCOLUMN=\"1\" />",
            "Write the list \"a;b\" horizontally from row 1, column 1 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"set_cell\" SESSION=\"S1\" SETTERTYPE=\"list\" List=\"a b\" delimiter=\"tabulation\" ACTION=\"cell_position\" CELLROW=\"1\" CELLCOLUMN=\"1\" TraversBy=\"vertical\" />",
            "Write the list \"a b\" vertically from row 1, column 1 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" SESSION=\"S1\" CELLREF=\"B2\" InsertType=\"shift_down\" />",
            "Insert a cell at B2, shifting cells down in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" SESSION=\"S1\" CELLREF=\"B2\" InsertType=\"shift_right\" />",
            "Insert a cell at B2, shifting cells right in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" SESSION=\"S1\" CELLREF=\"B2\" InsertType=\"row\" />",
            "Insert an entire row at cell B2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" SESSION=\"S1\" CELLREF=\"B2\" InsertType=\"column\" WORKSHEET=\"Data\" />",
            "Insert an entire column at cell B2 on worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" InsertType=\"shift_down\" />",
            "Insert a cell at row 2, column 2, shifting cells down in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" InsertType=\"shift_right\" />",
            "Insert a cell at row 2, column 2, shifting cells right in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" InsertType=\"row\" />",
            "Insert an entire row at the cell at row 2, column 2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" InsertType=\"column\" />",
            "Insert an entire column at the cell at row 2, column 2 in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" CELLREF=\"B2\" CONTENTTYPE=\"Delete\" />",
            "Delete cell B2, shifting cells left in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" CELLREF=\"B2\" CONTENTTYPE=\"Delete\" DeleteType=\"shift_up\" />",
            "Delete cell B2, shifting cells up in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" CELLREF=\"B2\" CONTENTTYPE=\"Delete\" DeleteType=\"row\" />",
            "Delete the entire row of cell B2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" CELLREF=\"B2\" CONTENTTYPE=\"Delete\" DeleteType=\"column\" WORKSHEET=\"Data\" />",
            "Delete the entire column of cell B2 on worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" CELLREF=\"B2\" CONTENTTYPE=\"Clear\" />",
            "Clear the contents of cell B2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" CONTENTTYPE=\"Delete\" DeleteType=\"shift_left\" />",
            "Delete the cell at row 2, column 2, shifting cells left in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" CONTENTTYPE=\"Delete\" DeleteType=\"shift_up\" />",
            "Delete the cell at row 2, column 2, shifting cells up in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" CONTENTTYPE=\"Delete\" DeleteType=\"row\" />",
            "Delete the entire row of the cell at row 2, column 2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" SESSION=\"S1\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" CONTENTTYPE=\"Delete\" DeleteType=\"column\" />",
            "Delete the entire column of the cell at row 2, column 2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_cell\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" CONTENTTYPE=\"Clear\" />",
            "Clear the contents of the cell at row 2, column 2 in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"format\" SESSION=\"S1\" CELLREF=\"B2\" URL=\"http://example.com\" TextDisplay=\"Example\" TextTooltipDisplay=\"Go there\" />",
            "Add a hyperlink to \"http://example.com\" in cell B2 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"format\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"cell_position\" CELLROW=\"2\" CELLCOLUMN=\"2\" URL=\"http://example.com\" WORKSHEET=\"Data\" />",
            "Add a hyperlink to \"http://example.com\" in the cell at row 2, column 2 on worksheet \"Data\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell_reference\" SESSION=\"S1\" CELLREF=\"C5\" CELLROWVARIABLE=\"r\" CELLCOLUMNVARIABLE=\"c\" />",
            "Get the row into r and the column into c of cell C5 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"get_cell_reference\" WORKBOOK=\"/d/a.xlsx\" ACTION=\"cell_position\" CELLROW=\"5\" CELLCOLUMN=\"3\" CELLREFVARIABLE=\"ref\" />",
            "Get into ref the reference of the cell at row 5, column 3 in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"encrypt\" WORKBOOK=\"/d/a.xlsx\" ENCRYPTIONPASSWORD=\"cHc=\" />",
            "Encrypt with a password in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"encrypt\" SESSION=\"S1\" ENCRYPTIONPASSWORD=\"cHc=\" OLDOFFICE=\"YES\" ENCRYPTIONTYPE=\"xor\" KEYLENGTH=\"40\" />",
            "Encrypt with a password in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"decrypt\" SESSION=\"S1\" />",
            "Remove the password in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"decrypt\" WORKBOOK=\"/d/a.xlsx\" OpenPassword=\"cHc=\" />",
            "Remove the password in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_row_column\" SESSION=\"S1\" INDEX=\"4\" TOTALCOUNT=\"2\" />",
            "Insert 2 row(s) at row 4 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"insert_row_column\" WORKBOOK=\"/d/a.xlsx\" ROWCOLUMNTYPE=\"Column\" INDEX=\"C\" TOTALCOUNT=\"2\" WORKSHEET=\"Data\" />",
            "Insert 2 column(s) at column C on worksheet \"Data\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_row_column\" SESSION=\"S1\" ROWCOLUMNTYPE=\"row\" INDEX=\"4\" TOTALCOUNT=\"3\" CONTENTTYPE=\"Delete\" />",
            "Delete 3 row(s) starting at row 4 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_row_column\" SESSION=\"S1\" ROWCOLUMNTYPE=\"Column\" INDEX=\"B\" TOTALCOUNT=\"1\" CONTENTTYPE=\"Delete\" />",
            "Delete 1 column(s) starting at column B in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_row_column\" SESSION=\"S1\" ROWCOLUMNTYPE=\"row\" INDEX=\"4\" TOTALCOUNT=\"3\" CONTENTTYPE=\"Clear\" />",
            "Clear the contents of 3 row(s) starting at row 4 in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"delete_row_column\" WORKBOOK=\"/d/a.xlsx\" ROWCOLUMNTYPE=\"Column\" INDEX=\"2\" TOTALCOUNT=\"3\" CONTENTTYPE=\"Clear\" WORKSHEET=\"Data\" />",
            "Clear the contents of 3 column(s) starting at column 2 on worksheet \"Data\" in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMODS ACTIVITY=\"autofit_row_column\" SESSION=\"S1\" ROWCOLUMNTYPE=\"row\" INDEX=\"1\" TOTALCOUNT=\"5\" WORKSHEET=\"Data\" />",
            "Autofit the height of the rows from row 1 on worksheet \"Data\" in session \"S1\"")]
        [InlineData("<AMODS ACTIVITY=\"autofit_row_column\" WORKBOOK=\"/d/a.xlsx\" ROWCOLUMNTYPE=\"Column\" INDEX=\"A\" TOTALCOUNT=\"3\" />",
            "Autofit the width of the columns from column A in workbook \"/d/a.xlsx\"")]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" SESSION=\"ExcelSess1\" WORKSHEETNAME=\"Data\" />",
            "Add worksheet \"Data\" in session \"ExcelSession1\"")]
        public void AStepIsDescribedAndSavedSoThatItLoadsBackTheSame(string markup, string description)
        {
            // Parses the markup, passes it through UpgradeAML, picks the activity, loads a binder,
            // saves that binder into a fresh step and builds the description. The description
            // comes from GetStepDescription on the upgraded step, which uses a second binder of
            // its own, so it reflects what was loaded and not what was saved.
            StepResult step = Host.Run(markup);
            // Compared in full, so the wording, quoting and clause order of DescribeStep all
            // count. A legacy open step without SESSION is described with ExcelSess1, because
            // UpgradeAML adds that session before the binder loads.
            Assert.Equal(description, step.Description);

            // Feeds the saved markup back in. For an activity with an id, the saved tag is the
            // action's tag in upper case with ACTIVITY as the first attribute. For an activity
            // reached only by its legacy tag, the saved step keeps the incoming tag and resolves
            // through LegacyTags again. The saved markup also passes through UpgradeAML a second
            // time, so an upgrade must leave already upgraded steps as they are.
            StepResult again = Host.Run(step.SavedMarkup);
            // The description must be the same after the round trip. Save must therefore write
            // every setting DescribeStep depends on, under names that Load reads back.
            Assert.Equal(description, again.Description);
            // Saving the reloaded step must give identical text. AmlParam keeps attributes in the
            // order they are set, so Save must set them in a fixed order, with the same values,
            // whether the binder came from the original markup or from saved markup.
            Assert.Equal(step.SavedMarkup, again.SavedMarkup);
        }

        /// <summary>
        /// Rows cover the add_worksheet steps of both actions with VISIBLE set to YES and to NO;
        /// the bool says whether the loaded binder must be invisible.
        /// </summary>
        [Theory]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" WORKBOOK=\"/d/a.xlsx\" VISIBLE=\"YES\" />", false)]
        [InlineData("<AMEXCEL ACTIVITY=\"add_worksheet\" WORKBOOK=\"/d/a.xlsx\" VISIBLE=\"NO\" />", true)]
        [InlineData("<AMODS ACTIVITY=\"add_worksheet\" WORKBOOK=\"/d/a.xlsx\" VISIBLE=\"YES\" />", false)]
        [InlineData("<AMODS ACTIVITY=\"add_worksheet\" WORKBOOK=\"/d/a.xlsx\" VISIBLE=\"NO\" />", true)]
        public void AnOpenedWorkbookIsInvisibleOnlyForVisibleNoAndStaysSoWhenSaved(string markup, bool invisible)
        {
            // Run loads the step, so step.Binder holds the markup as read after UpgradeAML.
            StepResult step = Host.Run(markup);
            // Invisible must be true only for VISIBLE="NO"; VISIBLE="YES" must leave it false.
            Assert.Equal(invisible, Invisible(step.Binder));
            // Contains is case-sensitive, so the binder must write exactly VISIBLE="NO" when it is
            // invisible and must not write it otherwise. AmlParam.Set turns a bool into YES or NO,
            // which gives this spelling when the binder saves a bool.
            Assert.Equal(invisible, step.SavedMarkup.Contains("VISIBLE=\"NO\""));
            // Reloading the saved markup must restore the same flag, so Save and Load must agree
            // on this attribute.
            Assert.Equal(invisible, Invisible(Host.Run(step.SavedMarkup).Binder));
        }

        /// <summary>
        /// Checks that FORMATTEDVALUE on a native get_cell step survives one save and reload.
        /// </summary>
        [Fact]
        public void TheFormattedFlagOfAGetCellStepStaysWhenSaved()
        {
            // The step uses FORMATTEDVALUE and not the VALUETYPE attribute seen in the theory
            // rows. The binder must accept FORMATTEDVALUE on load and keep the setting on save, in
            // whatever attribute it writes.
            StepResult step = Host.Run("<AMODS ACTIVITY=\"get_cell\" SESSION=\"S1\" CELLREF=\"B2\" RESULTVARIABLE=\"v\" FORMATTEDVALUE=\"YES\" />");
            // Only the reloaded binder is checked. The cast fails the test if the get_cell
            // activity's binder is not a GetCellNativeBinder.
            Assert.True(((GetCellNativeBinder)Host.Run(step.SavedMarkup).Binder).Fomatted);
        }

        /// <summary>
        /// Reads the flag from the binder of either action. The as cast gives null for a binder
        /// that is not a SessionBinder, ?. then yields null, and ?? falls through to the cast to
        /// ExcelNativeSessionBinder, which throws InvalidCastException when the binder is neither
        /// type.
        /// </summary>
        private static bool Invisible(GenericBinder binder) => (binder as SessionBinder)?.Invisible ?? ((ExcelNativeSessionBinder)binder).Invisible;

        /// <summary>
        /// Checks that password attributes pass through IContext: Load decrypts the stored text and
        /// Save encrypts it again.
        /// </summary>
        [Fact]
        public void PasswordsAreStoredThroughTheContextAndLoadBack()
        {
            // No SESSION here, so the binder loads only the workbook and the stored password.
            StepResult step = Host.Run("<AMODS ACTIVITY=\"connect_workbook\" WORKBOOK=\"/d/a.xlsx\" OpenPassword=\"c2VjcmV0\" />");
            // StepContext.Decrypt base64-decodes the stored text as UTF-8, so the binder holds the
            // plain password the assertion expects and not the markup text.
            Assert.Equal("secret", ((ConnectWorkbookNativeBinder)step.Binder).OpenPassword);
            // StepContext.Encrypt exactly reverses Decrypt, so the saved attribute carries the
            // same stored text. The saved step is a fresh AmlParam whose attribute names come from
            // Save, and Contains is case-sensitive, so Save must spell the name OpenPassword
            // exactly.
            Assert.Contains("OpenPassword=\"c2VjcmV0\"", step.SavedMarkup);
        }

        /// <summary>
        /// Each row pairs an old step with the exact text ExcelAction.UpgradeAML returns for it,
        /// attribute order and spacing included. The last two rows are already current and must
        /// come back unchanged. Run relies on this, because it upgrades saved markup again.
        /// </summary>
        [Theory]
        [InlineData("<AMEXCEL ACTIVITY=\"cells_to_dataset\" STARTCELLREF=\"A1\" ENDCELLREF=\"B2\" />",
            "<AMEXCEL ACTIVITY=\"get_Cell\" ACTION=\"rangebyreference\" STARTCELLREF=\"A1\" ENDCELLREF=\"B2\" />")]
        [InlineData("<AMEXCEL ACTIVITY=\"cells_to_dataset\" STARTCELLROW=\"1\" ENDCELLROW=\"2\" />",
            "<AMEXCEL ACTIVITY=\"get_Cell\" ACTION=\"rangebyposition\" STARTCELLROW=\"1\" ENDCELLROW=\"2\" />")]
        [InlineData("<AMEXCEL ACTIVITY=\"dataset_to_cells\" DATASET=\"ds\" />",
            "<AMEXCEL ACTIVITY=\"set_cell\" SETTERTYPE=\"dataset\" DATASET=\"ds\" />")]
        [InlineData("<AMEXCELOPENWORKBOOK WORKBOOK=\"a.xlsx\" />", "<AMEXCELOPENWORKBOOK SESSION=\"ExcelSess1\" WORKBOOK=\"a.xlsx\" />")]
        [InlineData("<AMEXCELCREATEWORKBOOK WORKBOOK=\"a.xlsx\" />", "<AMEXCELCREATEWORKBOOK SESSION=\"ExcelSess1\" WORKBOOK=\"a.xlsx\" />")]
        [InlineData("<AMEXCELCLOSEWORKBOOK />", "<AMEXCELCLOSEWORKBOOK SESSION=\"ExcelSess1\" />")]
        [InlineData("<AMEXCELOPENWORKBOOK SESSION=\"S1\" WORKBOOK=\"a.xlsx\" />", "<AMEXCELOPENWORKBOOK SESSION=\"S1\" WORKBOOK=\"a.xlsx\" />")]
        [InlineData("<AMEXCEL ACTIVITY=\"set_cell\" CELLREF=\"A1\" />", "<AMEXCEL ACTIVITY=\"set_cell\" CELLREF=\"A1\" />")]
        public void UpgradeAmlRewritesOldSteps(string old, string upgraded)
        {
            // Called with version 0.0.0, the same numbers Host.Run passes. cells_to_dataset
            // becomes get_Cell, with ACTION rangebyreference when STARTCELLREF is given and
            // rangebyposition when STARTCELLROW is. dataset_to_cells becomes set_cell with
            // SETTERTYPE dataset. Legacy open, create and close tags without SESSION gain
            // SESSION="ExcelSess1" as their first attribute. The mixed-case get_Cell still
            // resolves later, because PluginHost.Find compares ids in any case.
            Assert.Equal(upgraded, new ExcelAction().UpgradeAML(old, 0, 0, 0));
        }

        /// <summary>
        /// Both actions must declare the same error codes in the same order, each with the wording
        /// of its own action.
        /// </summary>
        [Fact]
        public void BothActionsDeclareTheirErrorsWithTheirOwnWording()
        {
            // Each action gets an empty list of its own, so the counts below reflect that one
            // action only.
            List<BelveNexException> excel = new List<BelveNexException>();
            List<BelveNexException> native = new List<BelveNexException>();
            new ExcelAction().DeclareExceptions(excel);
            new OPENDOCAction().DeclareExceptions(native);

            // The first action declares exactly 10 errors, and the next check makes the second
            // match it code for code.
            Assert.Equal(10, excel.Count);
            // Sequence equality on Code checks the count, the codes and their order. The Code of
            // an ActivityException is Convert.ToInt32 of its enum member, which the int casts
            // below compare against.
            Assert.Equal(excel.Select(e => e.Code), native.Select(e => e.Code));
            // The lookup matches code and message together. Under this code the first action words
            // ExcelnotCreated as a failure to start the program.
            Assert.Contains(excel, e => e.Code == (int)ExcelError.ExcelnotCreated && e.Message == "The spreadsheet program could not be started.");
            // The second action gives the same code its own wording, about a workbook that could
            // not be created.
            Assert.Contains(native, e => e.Code == (int)ExcelError.ExcelnotCreated && e.Message == "The workbook could not be created.");
            // Further codes are checked only in the second action's wording.
            Assert.Contains(native, e => e.Code == (int)ExcelError.OpenReadMode && e.Message == "The workbook file is read-only.");
            Assert.Contains(native, e => e.Code == (int)ExcelError.SessionnameUsed && e.Message == "The session name is already in use.");
        }

        /// <summary>
        /// Removes and then adds the Excel.Application key under HKEY_CLASSES_ROOT around calls to
        /// CheckForExcelInstallation. Tests in this assembly run one at a time, so no other test
        /// runs while the key is being changed.
        /// </summary>
        [Fact]
        public void CheckForExcelInstallationFailsWithoutTheProgramKeyAndPassesWithIt()
        {
            // The false argument means no exception when the key is already absent, so the test
            // starts from a known state whatever an earlier run left behind.
            Registry.ClassesRoot.DeleteSubKeyTree("Excel.Application", false);
            // With the key gone, the check must throw an ActivityException, not return and not
            // throw any other type.
            ActivityException missing = Assert.Throws<ActivityException>(() => ExcelAction.CheckForExcelInstallation());
            // Its Code is the ExcelNotExist member, converted to int by the ActivityException
            // constructor.
            Assert.Equal((int)ExcelError.ExcelNotExist, missing.Code);

            // CreateSubKey returns an open RegistryKey; disposing it at once closes the handle,
            // and the key stays in the registry.
            Registry.ClassesRoot.CreateSubKey("Excel.Application").Dispose();
            // The try/finally removes the key even when the check throws and the test fails.
            try
            {
                // With the key present, the check must return without throwing; nothing else is
                // asserted.
                ExcelAction.CheckForExcelInstallation();
            }
            finally
            {
                // Leaves the key absent again, the state the first half of the test set up.
                Registry.ClassesRoot.DeleteSubKeyTree("Excel.Application", false);
            }
        }
    }
}
