// Stand-in for Aspose.Cells (a paid library that can't be had here): only the licence class that
// AddinModule calls. SetLicense always refuses; no key exists for it.
using System;
using System.IO;

namespace Aspose.Cells
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Cells stand-in: the licence is refused.");
        }
    }
}
