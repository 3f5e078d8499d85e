/*
 * Builds the step description for the encrypt activity, which its attributes attach to
 * OPENDOCAction and EncryptBinder. DescribeStep appends a fixed encrypt sentence from R and then
 * either the workbook-file clause or the session clause, chosen by the binder's connection type.
 */
using System.Collections.Generic;
using System.Text;

using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.ExcelNative;
using BelveNex.Resources.Plugins.Excel;

using MetadataAttribute = BelveNex.Plugins.ActivityMetadataAttribute;
using ActivityAttribute = BelveNex.Plugins.ActivityAttribute;

namespace BelveNex.Plugins.Excel.Activities.ExcelNative
{
    [MetadataAttribute(LabelResource = "ActivityLabelExcelEncryptActivity",
        TitleResource = "ActivityTitleExcelEncryptActivity",
        KeywordsResource = "KeywordsExcelEncryptActivity",
        CategoryResource = "CategorySecurity",
        HelpId = 1004120, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "encrypt", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(EncryptBinder))]
    public class EncryptActivity : ActivityInfo
    {
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Only passes the list to ActivityInfo, so no activity-specific exception is declared
            // here.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // args.Binder has to be an EncryptBinder; otherwise binder is null and the next
            // property access throws NullReferenceException.
            EncryptBinder binder = args.Binder as EncryptBinder;
            StringBuilder builder = args.Builder;
            // No format arguments are supplied, so any {n} placeholder in the resource text makes
            // string.Format throw FormatException.
            builder.Append(string.Format(R.ActivitySDEncrypt, new object[] {  }));
            // Values other than File all lead to the session clause built from SessionName.
            if (binder.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                builder.Append(string.Format(R.ActivityODSFile, binder.Workbook));
            }
            else
            {
                builder.Append(string.Format(R.ActivityExcelSession, binder.SessionName));
            }
        }
    }
}
