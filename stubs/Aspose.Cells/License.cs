// Stand-in for the Aspose.Cells library (a paid library, not used here): its licence class.
// No licence is to be had here, so every licence is refused.
using System;

namespace Aspose.Cells
{
    /// <summary>The library's licence.</summary>
    public class License
    {
        /// <summary>Always refuses: this stand-in holds no licence and accepts none.</summary>
        public void SetLicense(string licenseName)
        {
            throw new InvalidOperationException("The licence " + licenseName + " is not valid: this stand-in of the library accepts no licence.");
        }
    }
}
