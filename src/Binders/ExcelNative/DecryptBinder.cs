/*
 * Carries only the base session settings: Load and Save pass straight through to
 * ExcelNativeSessionBinder and add nothing.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class DecryptBinder : ExcelNativeSessionBinder
    {
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
        }
    }
}
