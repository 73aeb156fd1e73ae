// Stand-in for the host program (CamBam): namespaces that the plug-in names in its using lines and takes nothing from.
namespace CamBam.Geom
{
    internal class Empty { }
}

namespace CamBam.Engraving
{
    internal class Empty { }
}

namespace CamBam.Profiling
{
    internal class Empty { }
}

namespace CamBam.Print
{
    internal class Empty { }
}
