/*
 * Builds the step description for the decrypt activity, which its attributes bind to OPENDOCAction
 * and DecryptBinder. DescribeStep appends a fixed decrypt sentence from R and then names either
 * the workbook file or the session, depending on the binder's connection type.
 */
using System.Collections.Generic;
using System.Text;

using BelveNex.Plugins.Excel.Binders.ExcelNative;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Resources.Plugins.Excel;

using MetadataAttribute = BelveNex.Plugins.ActivityMetadataAttribute;
using ActivityAttribute = BelveNex.Plugins.ActivityAttribute;

namespace BelveNex.Plugins.Excel.Activities.ExcelNative
{
    [MetadataAttribute(LabelResource = "ActivityLabelExcelDecryptActivity",
        TitleResource = "ActivityTitleExcelDecryptActivity",
        KeywordsResource = "KeywordsExcelDecryptActivity",
        CategoryResource = "CategorySecurity",
        HelpId = 1004117, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "decrypt", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(DecryptBinder))]
    public class DecryptActivity : ActivityInfo
    {
        
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Only delegates, so the exception list is exactly what ActivityInfo puts into it.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // If args.Binder is not a DecryptBinder, the as cast gives null and reading
            // ResourceTypeConnection below throws NullReferenceException.
            DecryptBinder binder = args.Binder as DecryptBinder;
            StringBuilder builder = args.Builder;
            // The argument array is empty, so the resource text must contain no {n} placeholder or
            // string.Format throws FormatException; doubled braces in it would still be collapsed
            // to single ones.
            builder.Append(string.Format(R.ActivitySDDecrypt, new object[] {  }));
            // Only File selects the workbook clause; any other connection value falls through to
            // the session clause.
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
