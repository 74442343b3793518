using System;
using System.Collections.Generic;

namespace PrepareFilesForProcessing
{
    public static partial class PrepareFiles
    {
        // Writes one metadata row for a saved attachment (values from GetVariables); true when it changed
        // the profile file (the backup flag cleared).
        internal static bool WriteMetadata(ProcessingSettings settings, Dictionary<string, string> values)
        {
            return false;
        }
    }
}
